/*
 * Creates a new, empty strategy file on disk and registers it as a workspace node under the chosen
 * folder. The default name for the new file comes from the plugin's message resources.
 */
using System.IO;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Views.Navigator;

namespace LANRITEC.Import.ExcelAutoShapes.Actions
{
	public class AddStrategyFile : NewFile
    {
        public AddStrategyFile() : 
            base(ExcelFlowReaderPlugin.Message.GetString("DefaultName.NewStrategy"))
        { }

        public override object Create(IFolder parentFolder, string URI)
        {
            // The file must exist on disk before the transaction registers it; CreateText makes a
            // zero-length file, or empties one already at URI, and Close releases the handle at
            // once.
            File.CreateText(URI).Close();
            // The transaction label carries the full URI; Do applies it, and the node it created
            // is returned to the caller.
            AbstractWorkspaceNodeTransaction transaction = 
                new AddWorkspaceNodeTransaction("Add strategy file " + URI, URI, 
                typeof(IFile).FullName, parentFolder);
            if (transaction != null)
                transaction.Do();

            return transaction.WorkspaceNode;
        }
    }
}
