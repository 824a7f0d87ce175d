/*
 * Starts an in-place rename: a non-empty structured selection is pushed to the navigator's tree
 * viewer, its first element is scrolled into view, then editing begins on it.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources;
using LANRITEC.GUI.Editors;

namespace LANRITEC.GUI.Views.Navigator
{
	public class WorkbenchRenameAction : LANRITEC.GUI.Actions.WorkbenchActionDelegate
	{
		public override void Run(IAction action)
		{
			IStructuredSelection selection = Selection as IStructuredSelection;
			if (selection != null && !selection.IsEmpty)
			{
				ResourceNavigator panel = ResourceNavigator.Instance;
				LANRITEC.GUI.Viewers.TreeViewer viewer = panel != null ? panel.Viewer : null;
				// Nothing happens when no navigator instance exists or it has no viewer.
				if (viewer != null)
				{
					viewer.Selection = selection;
					viewer.EnsureVisible(selection.FirstElement);
					viewer.BeginEdit(selection.FirstElement);
				}
			}
		}
	}
}
