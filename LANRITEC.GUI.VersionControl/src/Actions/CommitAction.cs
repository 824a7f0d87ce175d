/*
 * Runs a CVS commit on a selected workspace node. PerformCommit checks settings, sharing and
 * unsaved editors, asks for commit options, and then uses IsCommitNeeded and
 * IsCommitOnProjectNeeded to decide whether to commit at all or to widen the commit to the whole
 * project. When it widens the commit, it returns the project instead of committing, and the caller
 * runs PerformCommit again on that project. Otherwise the nested CommitHelper runs the update
 * check and the commit inside a progress dialog. It stores status, entries, files needing update
 * and results in fields that PerformCommit reads after the dialog returns.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.VersionControl.Dialogs.Actions;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Progress;
using LANRITEC.GUI.VersionControl.Util;
using LANRITEC.GUI.VersionControl.Dialogs;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Runtime;

using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.Runtime.ProgressMonitors;

#endregion

namespace LANRITEC.GUI.VersionControl.Actions {
	[Obsolete]
	public class CommitAction : ObjectActionDelegate {
		
		/// <summary>
		/// Returns true when a file or project has CVS info whose state is neither UpToDate nor
		/// Conflicting. It also returns true when a folder, or a project's root folder, has a name
		/// that differs from its CVS name, has removed nodes, or holds any child that needs a
		/// commit. A file without CVS info counts as unchanged. For example, a folder holding an
		/// UpToDate file and then an Added file yields true on the second iteration, and the loop
		/// ends there.
		/// </summary>
		protected static bool IsCommitNeeded (IWorkspaceNode node, bool recursive) {
			
			bool result = false;
			
			if (node is IFile || node is IProject) {
				
				CvsFileInfo info = CvsManager.Instance.GetInfo (node);
				if (info != null) {
					result = (info.state != CvsFileInfo.State.UpToDate)
						&& (info.state != CvsFileInfo.State.Conflicting);
				}
			}
			
			// Projects reach this branch through their root folder unless their own state
			// already demands a commit; plain files never do.
			if (!result && (node is IFolder || node is IProject)) {
				
				IFolder folder = (node is IProject) ? ((IProject) node).RootFolder : (IFolder) node;
				string cvsName = CvsManager.GetCvsName(folder);
				
				// A folder whose name differs from its CVS name needs a commit without its
				// children being examined.
				result = folder.Name != cvsName;
				if (!result) {
					List<IWorkspaceNode> nodes = new List<IWorkspaceNode>();
					nodes.AddRange (folder.Files);
					// Without recursive, subfolders are skipped, but the folder's own files are
					// still checked.
					if (recursive) nodes.AddRange (folder.Folders);
					
					// This check runs before the children are examined; when it finds removed
					// nodes, the loop below never starts.
					result = CvsManager.GetRemovedWorkspaceNodes(folder, recursive).Length > 0;
					
					for (int i = 0, N = nodes.Count; i < N && !result; i++) {
						result = IsCommitNeeded (nodes[i], recursive);
					}
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Decides whether the commit must be widened to the whole project. A project always
		/// qualifies. A file qualifies when it has CVS info in any state other than Added or
		/// Conflicting. A folder qualifies through the same name, removed-node and child checks as
		/// IsCommitNeeded.
		/// </summary>
		protected static bool IsCommitOnProjectNeeded (IWorkspaceNode node, bool recursive) {
			
			bool result = (node is IProject);

			if (!result && (node is IFile)) {
				
				CvsFileInfo info = CvsManager.Instance.GetInfo (node);
				if (info != null) {
					result = (info.state != CvsFileInfo.State.Added)
						&& (info.state != CvsFileInfo.State.Conflicting);
				}
			}
			
			if (!result && (node is IFolder)) {
				
				IFolder folder = ((IFolder) node);
				string cvsName = CvsManager.GetCvsName(folder);
				
				result = folder.Name != cvsName;
				if (!result) {
					List<IWorkspaceNode> nodes = new List<IWorkspaceNode>();
					nodes.AddRange (folder.Files);
					if (recursive) nodes.AddRange (folder.Folders);
					
					result = CvsManager.GetRemovedWorkspaceNodes(folder, recursive).Length > 0;
					
					for (int i = 0, N = nodes.Count; i < N && !result; i++) {
						result = IsCommitOnProjectNeeded (nodes[i], recursive);
					}
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Builds a new list holding only the entries not marked deleted and leaves the input
		/// untouched; an empty input gives an empty result.
		/// </summary>
		public static CheckForUpdateList FilterDeletedFiles (CheckForUpdateList listToUpdate) {
			
			CheckForUpdateList result = new CheckForUpdateList();
			
			foreach (WorkspaceNodeStatus state in listToUpdate) {
				if (!state.IsDeleted) result.Add (state);
			}
			
			return result;
		}
		
		/// <summary>
		/// Acts only when every entry is deleted: it removes each entry's CVS record by URI and
		/// then empties the list in place. A single entry that is not deleted leaves the list as it
		/// was.
		/// </summary>
		public static void TestForDeletedFiles (CheckForUpdateList listToUpdate) {
			
			bool result = true;
			int i = 0, C = listToUpdate.Count;
			// The loop stops at the first entry that is not deleted.
			for (i = 0; i < C && result; i++) {
				result = result && listToUpdate[i].IsDeleted;
			}
			
			if (result) {
				// All files are really deleted
				// Delete from Cvs/Entries
				for (i = 0; i < C; i++) {
					CvsManager.RemoveCvsEntry (listToUpdate[i].TheWorkspaceNode.URI);
				}
				listToUpdate.Clear();
			}
		}
		
		[ObsoleteAttribute]
		internal static IProject PerformCommit (IWorkspaceNode node) {
			
			if (node == null) return null;
			
			IWorkspaceNode nodeToCommit = node;
			if (!SettingsHelper.DefaultSettings(true) && !SettingsHelper.CanWorkInTrial(nodeToCommit, true)) return null;
			
			// Try to get the cvs settings for this node
			CvsConnectionString cstr = CvsManager.GetCvsString (nodeToCommit);

			if (!CvsActionUtil.IsShared (nodeToCommit, cstr)) return null;
			
			// Save all Editors
			bool edResult = DialogHelper.SaveAndCloseEditors (nodeToCommit);
			if (!edResult) return null;
			
			// Open Commit Options
			CvsCommitOptionsDialog optionsDialog = new CvsCommitOptionsDialog (nodeToCommit);
			if (optionsDialog.ShowDialog(DialogHelper.WorkbenchWindow) != DialogResult.OK) return null;

			// Marks the node as being in CVS before the need check below reads its state.
			CvsManager.ForceIsInCvs (node);
			
			DialogHelper.CloseEditors (node);

			CvsDefaults.FillLogMessage (optionsDialog.LogMessage);
			bool recurse = !optionsDialog.DoNotRecurse;
			bool force = optionsDialog.ForceCommit;

			// Force skips the need check, so a forced commit of an unchanged node still runs.
			if (!force && !IsCommitNeeded(nodeToCommit, recurse)) {
				string msg = CvsGuiPlugin.Message.Format("Message.Actions.Commit.NoCommitNeeded", nodeToCommit.Name);
				MessageBox.Show (DialogHelper.WorkbenchWindow, msg, DialogHelper.WorkbenchTitle);
				return null;
			}
			
			// The commit has to run on the whole project; ask the user and
			// hand the project back to the caller if confirmed.
			if (!(nodeToCommit is IProject) && IsCommitOnProjectNeeded(nodeToCommit, recurse)) {
				nodeToCommit = (nodeToCommit is IProjectNode) ? ((IProjectNode) nodeToCommit).Project : null;
				recurse = true;
				string msg = CvsGuiPlugin.Message.Format("Message.Actions.Commit.CommitOnProjectNeeded", nodeToCommit.Name);
				bool pjResult = (MessageBox.Show (DialogHelper.WorkbenchWindow, msg, DialogHelper.WorkbenchTitle, MessageBoxButtons.OKCancel) == DialogResult.OK);
				if (pjResult) return nodeToCommit as IProject;
				else return null;
			}
			
			CommitAction.CommitHelper runnable = new CommitAction.CommitHelper (cstr, nodeToCommit, force, recurse);

			CvsProgressDialog progressDialog = new CvsProgressDialog();
			progressDialog.Text = CvsGuiPlugin.Message.Format("Message.Actions.Commit.ProgressTitle", node.Name);
			progressDialog.Run(true, false, runnable);
			
			// These helper fields are filled during the progress dialog's run and are read only
			// after it returns.
			IStatus result = runnable.ResultStatus;
			
			// A failed status does not end the method; the update-list and conflict handling below
			// still run on whatever the helper collected.
			if (!result.IsOK) {
				string msg = CvsGuiPlugin.Message.Format ("Message.Actions.All.ConnectionError", result.Message);
				MessageBox.Show (DialogHelper.WorkbenchWindow, msg, DialogHelper.WorkbenchTitle + CvsGuiPlugin.Message.GetString("Message.Actions.Commit.ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				CvsGuiPlugin.Instance.Log (result);
			} else {
				
				
				StringBuilder sb = new StringBuilder();
				foreach (CvsCommitAction entry in runnable.Entries) {
					sb.AppendFormat ("{0}" + Environment.NewLine, entry);
					switch (entry.ActionType) {
						case CvsCommitActionType.AddFile:
							break;
						case CvsCommitActionType.CommitFile:
							break;
						case CvsCommitActionType.RemoveFile:
							break;
					}
				}
			}

			// Locally deleted files are dropped, so the dialog lists only files that still exist.
			CheckForUpdateList listToUpdate = FilterDeletedFiles (runnable.NeedUpdateFiles);

			if (listToUpdate.Count > 0) {
				CvsCommitDialog commitDialog = new CvsCommitDialog (listToUpdate);
				commitDialog.ShowDialog (DialogHelper.WorkbenchWindow);
			}
			
			// The conflict lookup needs a project, which is taken from the committed node or from
			// the project the node belongs to.
			ApplyCommitResults ((nodeToCommit is IProject) ? nodeToCommit as IProject : ((nodeToCommit as IProjectNode).Project), runnable.Results);
			
			CvsActionUtil.EndCvsAction (nodeToCommit);
			
			return null;
		}
		
		/// <summary>
		/// Collects each distinct file reported as Conflict or NeedsMerge, looked up through
		/// project.FindFile, and shows them all in one dialog. Results whose file is not found are
		/// skipped. Two results for the same file add it only once. Null or empty input shows
		/// nothing.
		/// </summary>
		protected static void ApplyCommitResults (IProject project, CvsCommitResult[] results) {
			
			if (project == null || results == null || results.Length == 0) return;
			
			List<IFile> filesWithConflicts = new List<IFile>();
			foreach (CvsCommitResult result in results) {
				switch (result.ResultType) {
					case CvsCommitResultType.Conflict:
					case CvsCommitResultType.NeedsMerge:
						IFile file = project.FindFile (result.File);
						if (file != null && !filesWithConflicts.Contains(file)) {
							filesWithConflicts.Add (file);
						}
						break;
				}
			}
			
			if (filesWithConflicts.Count > 0) {
				FileConflictsDialog dlg = new FileConflictsDialog (filesWithConflicts);
				dlg.ShowDialog (DialogHelper.WorkbenchWindow);
			}
		}

		/// <summary>
		/// Commits the first selected node. PerformCommit never widens a commit on a project, so
		/// there are at most two calls.
		/// </summary>
		public override void Run (IAction action) {
			IProject project = PerformCommit ((Selection as StructuredSelection).FirstElement as IWorkspaceNode);
			if (project != null) PerformCommit (project);
		}
		
		internal class CommitHelper : IRunnableWithProgress {
			
			private IWorkspaceNode node = null;
			private CvsConnectionString cstr = null;
			/// <summary>
			/// The helper starts with an OK status and empty arrays, so its getters return non-null
			/// values even when Execute never runs.
			/// </summary>
			private IStatus status = LANRITEC.Core.Runtime.Status.OK;
			private bool force = false;
			private bool recurse = false;
			private CvsCommitAction[] entries = new CvsCommitAction[] {};
			private string[] needsUpdateFiles = new string[]{};
			private CheckForUpdateList listToUpdate = new CheckForUpdateList();
			private CvsCommitResult[] results = new CvsCommitResult[]{};
			
			public CommitHelper (CvsConnectionString cstr, IWorkspaceNode node, bool force, bool recurse) {
				this.node = node;
				this.cstr = cstr;
				this.force = force;
				this.recurse = recurse;
			}
			
			public void Run (LANRITEC.Core.Runtime.IProgressMonitor monitor) {
				
				// The task's 100 units are split between the update check (25) and the commit
				// (75).
				using (DisposableTask task = new DisposableTask (monitor, CvsCorePlugin.Message.Format ("Command.Commit.Progress", node.Name) , 100)) {
					CommitCommand command = new CommitCommand (cstr, node, force, recurse);
					
					// Check if file can be committed
					status = command.CheckForUpdate (new InfiniteSubProgressMonitor(monitor, 25), listToUpdate);
					
					// If all files are locally deleted, remove their entries.
					CommitAction.TestForDeletedFiles (listToUpdate);
					
					// Execute runs only when the check succeeded and no file is left needing an
					// update; otherwise listToUpdate carries those files back to PerformCommit.
					if (status.IsOK && listToUpdate.Count == 0) {
						// all is right, run the command.
						status = command.Execute (new InfiniteSubProgressMonitor(monitor, 75));

						entries = command.Entries;
						// The list is empty at this point, so afterwards it holds only the files
						// the commit command reported.
						listToUpdate.AddRange (command.NeedUpdateFiles);
						results = command.Results;
					}
				}
			}

			public IStatus ResultStatus {
				get { return status; }
			}
			
			public CvsCommitAction[] Entries {
				get { return entries; }
			}
			
			public CheckForUpdateList NeedUpdateFiles {
				get { return listToUpdate; }
			}
			
			public CvsCommitResult[] Results {
				get { return results; }
			}
		}
	}
}
