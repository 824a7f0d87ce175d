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
		/// Whether the node's project is shared in a repository; when it is not, says so (the
		/// CVS pop-up menu offers commit, update, history and disconnect on every project, and
		/// they ended without a word on one not shared).
		/// </summary>
		public static bool IsShared(IWorkspaceNode node)
		{
			if (node == null)
				return false;
			if (CvsManager.GetCvsString(node).IsValid)
				return true;
			IProject project = node as IProject ?? (node is IProjectNode ? ((IProjectNode)node).Project : null);
			MessageBox.Show(DialogHelper.WorkbenchWindow,
				CvsGuiPlugin.Message.Format("Message.Actions.All.NotShared", project != null ? project.Name : node.Name),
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
