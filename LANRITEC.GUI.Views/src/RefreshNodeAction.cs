/*
 * Navigator action acting on the first selected element: a file is closed through ActionUtil
 * against the navigator's viewer, and any other non-null element causes a full navigator refresh.
 */
using System;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Action to refresh the selected node of the navigator
	/// </summary>
    public class RefreshNodeAction : LANRITEC.GUI.Actions.ViewActionDelegate
    {
        object obj = null;
        public override void SelectionChanged(IAction action, ISelection selection)
        {
            IStructuredSelection sel = selection as IStructuredSelection;
            if (sel != null) obj = sel.FirstElement;
        }

        public override void Run(IAction action)
        {
            // Does nothing unless the active workbench part is a ResourceNavigator.
            ResourceNavigator nav = GUIPlugin.Workbench.WorkbenchLayout.ActivePart as ResourceNavigator;
            if (nav == null) return;

            // Reads the selection from the navigator's own selection provider.
            IStructuredSelection sel = nav.ViewSite.SelectionProvider.Selection as IStructuredSelection;
            if (sel != null)
            {
                object o = sel.FirstElement;
                if (o != null)
                {
                    // Returns after closing a file, so the refresh below runs only for non-file
                    // elements.
                    if (o is IFile)
                    {
                        ActionUtil.CloseStructuredFile((IFile)o, nav.Viewer);
                        return;
                    }
                    nav.Refresh();
                }
            }
        }
    }
}
