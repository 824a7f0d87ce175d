using System.Windows.Forms;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Descriptors;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.GUI.VersionControl.Dialogs;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Actions
{
	/// <summary>
	/// Helpers shared by the source-control actions.
	/// </summary>
	public sealed class CvsActionUtil
	{
		/// <summary>
		/// Whether the node's project is shared in a repository, by the connection string
		/// CvsManager.GetCvsString gave for the node; when it is not, says so (the CVS pop-up menu
		/// offers commit, update, history and disconnect on every project).
		/// </summary>
		public static bool IsShared(IWorkspaceNode node, CvsConnectionString cstr)
		{
			if (cstr.IsValid)
				return true;
			IProject project = node is IProject ? (IProject)node : ((IProjectNode)node).Project;
			MessageBox.Show(DialogHelper.WorkbenchWindow,
				CvsGuiPlugin.Message.Format("Message.Actions.All.NotShared", project.Name),
				DialogHelper.WorkbenchTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}

		/// <summary>
		/// Refreshes the cached source-control state of a node after a command and posts a
		/// workspace change. A null node is ignored.
		/// </summary>
		public static void EndCvsAction(IWorkspaceNode node)
		{
			if (node == null)
				return;
			ResourceCommandFilter.ClearCommandStack(node);

			CvsManager.ForceIsInCvs(node);
			CvsManager.Instance.ForceUpdate(node, true);
			// Projects are posted as additions, and all other nodes as modifications.
			if (node is IProject)
				ResourcesPlugin.Workspace.EnqueueAddition(node);
			else
				ResourcesPlugin.Workspace.EnqueueModification(node);

			ResourcesPlugin.Workspace.PostChanges();
		}
	}
}
