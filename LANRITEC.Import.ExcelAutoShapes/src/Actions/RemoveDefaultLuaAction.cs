/*
 * Clears the default Lua file of a project. It acts only when the first selected element is a
 * workspace file and the plugin's default Lua manager exists, calling SetDefault with that file's
 * project and null.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Import.ExcelAutoShapes.Actions
{
	public class RemoveDefaultLuaAction: LANRITEC.GUI.Actions.ObjectActionDelegate
    {
        public override void Run(LANRITEC.GUI.Actions.IAction action)
        {
            IStructuredSelection s = Selection as IStructuredSelection;
            LANRITEC.Core.Resources.Workspace.IFile file = (s == null || s.IsEmpty ? null
                : s.FirstElement as LANRITEC.Core.Resources.Workspace.IFile);
            if (file != null && ExcelFlowReaderPlugin.DefaultLuaManager != null)
                ExcelFlowReaderPlugin.DefaultLuaManager.SetDefault(
                    file.Project, null);
        }
    }
}
