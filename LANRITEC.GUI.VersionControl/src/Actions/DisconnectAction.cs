/*
 * Disconnects a workspace project from CVS after the user confirms in a Yes/No box; the static
 * PerformDisconnect is shared with DisconnectWorkbenchAction.
 */
using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.VersionControl.Util;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.VersionControl.Actions
{
	/// <summary>
	/// Summary description for DisconnectAction.
	/// </summary>
	public class DisconnectAction : ObjectActionDelegate {
		internal static void PerformDisconnect(IProject project) {
			// Returns without a prompt for a null selection or for a project that CvsActionUtil
			// does not report as shared under its own CVS string, so the dialog appears only for
			// shared projects.
			if (project == null || !CvsActionUtil.IsShared(project, CvsManager.GetCvsString(project)))
				return;

			DialogResult result = MessageBox.Show(CvsGuiPlugin.Message.Format("Message.Actions.Disconnect.DialogText", project.Name),
				CvsGuiPlugin.Message.GetString("Message.Actions.Disconnect.DialogTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if (result == System.Windows.Forms.DialogResult.Yes) {
				DisconnectCommand command = new DisconnectCommand(CvsConnectionString.Empty, project);
				command.Execute(new NullProgressMonitor());
				CvsActionUtil.EndCvsAction(project);
			}
		}
		public override void Run(IAction action) {
			SettingsHelper.DefaultSettings(true);
			IStructuredSelection structuredSelection = Selection as IStructuredSelection;
			// Only the first selected element is used; if it is not an IProject, the null reaches
			// PerformDisconnect's guard and nothing happens.
			PerformDisconnect(structuredSelection.FirstElement as IProject);
		}
	}
}
