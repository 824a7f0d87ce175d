/*
 * Workbench-level entry to the same disconnect flow: the first selected element, cast to IProject,
 * goes to DisconnectAction.PerformDisconnect, without the SettingsHelper.DefaultSettings call the
 * context-menu action makes first.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;

namespace LANRITEC.GUI.VersionControl.Actions {
	/// <summary>
	/// Summary description for DisconnectWorkbenchAction.
	/// </summary>
	public class DisconnectWorkbenchAction : WorkbenchActionDelegate {
		public override void Run(IAction action) {
			DisconnectAction.PerformDisconnect((Selection as IStructuredSelection).FirstElement as IProject);
		}
	}
}
