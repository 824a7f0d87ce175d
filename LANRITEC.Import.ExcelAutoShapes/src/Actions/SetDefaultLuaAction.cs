/*
 * Makes the first selected workspace file the default Lua file of its own project by passing it to
 * the plugin's default Lua manager. Nothing happens when no file is selected or no manager exists.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Import.ExcelAutoShapes.Actions
{
	public class SetDefaultLuaAction: LANRITEC.GUI.Actions.ObjectActionDelegate
    {
        public override void Run(LANRITEC.GUI.Actions.IAction action)
        {
            IStructuredSelection s = Selection as IStructuredSelection;
            LANRITEC.Core.Resources.Workspace.IFile file = (s == null || s.IsEmpty ? null
                : s.FirstElement as LANRITEC.Core.Resources.Workspace.IFile);
            if (file != null && ExcelFlowReaderPlugin.DefaultLuaManager != null)
                ExcelFlowReaderPlugin.DefaultLuaManager.SetDefault(
                    file.Project, file);
        }
    }
}
