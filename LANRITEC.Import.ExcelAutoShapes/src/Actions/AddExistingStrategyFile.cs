/*
 * Offers a workspace action that adds an already existing strategy file. The base add-file action
 * gets its file-dialog filter and error text from the plugin's message resources.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Import.ExcelAutoShapes.Actions
{
	public class AddExistingStrategyFile : AddExistingFile
    {
        public AddExistingStrategyFile() : base(ExcelFlowReaderPlugin.Message.GetString("AddExistingStrategyFile.FileFilter"),
            ExcelFlowReaderPlugin.Message.GetString("AddExistingStrategyFile.ErrorMessage"))
        { }
    }
}
