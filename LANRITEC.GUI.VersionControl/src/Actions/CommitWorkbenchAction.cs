/*
 * Workbench-level commit: commits the first selected workspace node. When
 * CommitAction.PerformCommit hands back a project because the commit must cover it, it runs
 * PerformCommit a second time on that project.
 */
#region Using Directives

using System.Windows.Forms;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.VersionControl.Dialogs.Actions;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.VersionControl.Dialogs;
using LANRITEC.GUI.VersionControl.Util;

using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.Core.VersionControl.Commands;

#endregion

namespace LANRITEC.GUI.VersionControl.Actions {
	public class CommitWorkbenchAction : WorkbenchActionDelegate {

		public override void Run (IAction action) {
			IProject project = CommitAction.PerformCommit ((Selection as StructuredSelection).FirstElement as IWorkspaceNode);
			if (project != null) CommitAction.PerformCommit (project);
		}
	}
}
