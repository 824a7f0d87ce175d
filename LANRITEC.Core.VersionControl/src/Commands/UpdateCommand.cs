/*
 * Runs a CVS update on a project, folder or file and collects the actions and results it reports.
 * Given merge files are first backed up and updated on their own; their backups are then switched
 * so the working files regain the local content, and that pass's results move to the merge lists.
 * A second pass then updates the node itself. Both passes run under a shared lock with event
 * handlers subscribed only for that time, and each pass waits for the Done event before going on.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl.CvsCore;
using System.Threading;

namespace LANRITEC.Core.VersionControl.Commands
{
	public class UpdateCommand : CvsCommandBase
	{
		List<CvsAction>				updateEntries	= new List<CvsAction> ();
		List<CvsUpdateResult>		updateResults	= new List<CvsUpdateResult> ();
		List<CvsAction>				mergeEntries	= new List<CvsAction> ();
		List<CvsUpdateResult>		mergeResults	= new List<CvsUpdateResult> ();
		List<MergeBackup>			mergeList		= new List<MergeBackup> ();
		List<DeleteBackup>			deleteList		= new List<DeleteBackup> ();

		/// <summary>
		/// Set by Cvs_Error and reset by Init; the status after each pass is built from it and
		/// errorString.
		/// </summary>
		bool						error			= false;
		string						errorString		= string.Empty;
		bool						recurse			= true;
		bool						cleanCopy		= false;
		string						revision		= null;
		string						date			= null;
		bool						useLastCheckInTime = false;
		/// <summary>
		/// Signalled by Cvs_Done; being auto-reset, each WaitOne consumes one Done, so the second
		/// pass waits for its own completion.
		/// </summary>
		AutoResetEvent				resetEvent		= new AutoResetEvent(false);
		string						updatePath		= string.Empty;
		string[]					updateFiles		= null;
		string[]					customMergeFiles = null;
		string						progressLabel   = string.Empty;

		public UpdateCommand(CvsConnectionString conn, IWorkspaceNode node, bool cleanCopy, string revision, string date, bool useLastCheckInTime, string[] customMergeFiles) : base(conn, node) {
			this.cleanCopy = cleanCopy;
			this.revision = revision;
			this.date = date;
			this.useLastCheckInTime = useLastCheckInTime;
			progressLabel = node.Name;
			updatePath = CurrentFolder.URI;
			// A project or folder gets an empty file list, a file gets a list holding only its
			// file name.
			if (node is IProject || node is IFolder)
				updateFiles = new string[0];
			else if (node is IFile)
				updateFiles = new string[] { System.IO.Path.GetFileName(node.URI) };
			this.customMergeFiles = customMergeFiles;
		}

		#region ICommand Members

		public override IStatus Execute(IProgressMonitor monitor) {
			UpdateMonitor(monitor);
			IStatus status = Status.OK;
			string cvsString;
			List<string> mergeFiles;
			CommitCommand commitCommand;
			CheckForUpdateList needUpdateList;
			using (new DisposableTask(monitor, CvsCorePlugin.Message.Format("Command.Update.Progress", progressLabel), 100)) {
				// Preparation Steps
				cvsString = this.ConnectionString.ToCvsString();

				if (!ConnectionString.IsValid)
					return new Status(StatusSeverities.Error, "LANRITEC.Core.VersionControl", 0, CvsCorePlugin.Message.GetString("Command.ConnectionString.Error"), null);
				mergeFiles = new List<string>();
				mergeList = new List<MergeBackup>();
				if (customMergeFiles != null) {
					foreach (string file in customMergeFiles) {
						mergeList.Add(new MergeBackup(file));
						// Merge files are handed to CVS relative to updatePath, in the operating
						// system's path form.
						mergeFiles.Add(new Path(file).RelativeTo(new Path(updatePath)).ToOSString());
					}
				}
				// Files deleted in the repository are backed up only for a project with merge
				// files, and callers can write them back through the Restore method of the
				// DeletedFiles items. deleteList is not reset between calls to Execute.
				if (TheWorkspaceNode is IProject && mergeFiles.Count > 0) {
					try {
						commitCommand = new CommitCommand(ConnectionString, Project, false, false);
						needUpdateList = new CheckForUpdateList();
						commitCommand.CheckForUpdate(new InfiniteSubProgressMonitor(monitor, 25), needUpdateList);
						foreach (WorkspaceNodeStatus wns in needUpdateList) {
							if (wns.CvsRevision == WorkspaceNodeStatus.DeletedRevision)
								deleteList.Add(new DeleteBackup(wns.TheWorkspaceNode.URI));
						}
					}
					catch (Exception e) {
						// A failed status check is only written to debug output; the update goes
						// ahead without delete backups.
						Debug.WriteLine(e.ToString());
					}
				}
				lock (CvsManager.CommandLockObject) {
					Init();
					Cvs.CvsRoot = cvsString;
					try {
						Cvs.UpdateDelegate update = new Cvs.UpdateDelegate(Cvs.Update);
						if (mergeFiles.Count > 0) {
							IAsyncResult asyncResult = update.BeginInvoke(updatePath, false, true, true, null, null, false, mergeFiles.ToArray(), null, null);
							// The first wait covers the return of Update, the second the Done
							// event raised through Cvs_Done.
							asyncResult.AsyncWaitHandle.WaitOne();
							update.EndInvoke(asyncResult);
							resetEvent.WaitOne();
							// Switching only after Done means each working file regains its local
							// content and its backup holds what the update wrote.
							foreach (MergeBackup mb in mergeList)
								mb.Switch();
							// Moving this pass's entries and results out leaves Entries and
							// Results for the second pass alone.
							mergeEntries.AddRange(updateEntries);
							updateEntries.Clear();
							mergeResults.AddRange(updateResults);
							updateResults.Clear();
						}
						status = new Status(error ? StatusSeverities.Error : StatusSeverities.OK, "LANRITEC.Core.VersionControl", 0, errorString, null);
						// The second pass is skipped when the node is a single file and exactly
						// one merge file was given: an IFile node with one custom merge file gives
						// counts 1 and 1, so nothing more is updated. A folder has 0 update files,
						// so it always runs unless the merge pass reported an error.
						if ((updateFiles.Length != 1 || mergeFiles.Count != 1) && status.IsOK) {
							IAsyncResult asyncResult = update.BeginInvoke(updatePath, recurse, true, cleanCopy, revision, date, useLastCheckInTime, updateFiles, null, null);
							asyncResult.AsyncWaitHandle.WaitOne();
							update.EndInvoke(asyncResult);
							resetEvent.WaitOne();
						}
						status = new Status(error ? StatusSeverities.Error : StatusSeverities.OK, "LANRITEC.Core.VersionControl", 0, errorString, null);
					}
					catch (Exception e) {
						// Exceptions are reported with Error severity and their message.
						status = new Status(StatusSeverities.Error, "LANRITEC.Core.VersionControl", 0, e.Message, e);
					}
					// Runs after a caught exception too, so events from later Cvs calls no longer
					// reach this instance.
					Clear();
				}
			}
			return status;
		}

		private void Init() {
			error = false;
			errorString = string.Empty;
			Cvs.Error += new ErrorEventHandler(Cvs_Error);
			Cvs.Action += new ActionEventHandler(Cvs_Action);
			Cvs.UpdateResult += new UpdateResultEventHandler(Cvs_UpdateResult);
			Cvs.Done += new DoneEventHandler(Cvs_Done);

			// close so the files are written 
			Project.Close (new LANRITEC.Core.Runtime.ProgressMonitors.NullProgressMonitor (), false);
		}

		private void Clear() {
			Cvs.UpdateResult -= new UpdateResultEventHandler(Cvs_UpdateResult);
			Cvs.Error -= new ErrorEventHandler(Cvs_Error);
			Cvs.Done -= new DoneEventHandler(Cvs_Done);
			Cvs.Action -= new ActionEventHandler(Cvs_Action);
		}

		private void Cvs_Error(string errorLine) {
			// Lines are joined with Environment.NewLine: errors "a" then "b" give "a", a line
			// break, then "b".
			errorString += error ? Environment.NewLine + errorLine : errorLine;
			error = true;
		}

		private void Cvs_Action(CvsAction action) {
			updateEntries.Add(action);
			// Each reported action, like each update result, adds 10 units of progress.
			AddWorked(10);
		}

		private void Cvs_UpdateResult(CvsUpdateResult updateResult) {
			// Prefixes the result's file with updatePath through Path.Combine.
			updateResult.PrependPath(updatePath);
			updateResults.Add(updateResult);
			AddWorked(10);
		}

		private void Cvs_Done(bool aborted) {
			// The aborted flag is ignored; Execute only needs to know the pass ended.
			resetEvent.Set();
		}


		/// <summary>
		/// Each of these getters returns a new array copied from its list.
		/// </summary>
		public CvsAction[] Entries {
			get { return updateEntries.ToArray(); }
		}

		public CvsUpdateResult[] Results {
			get { return updateResults.ToArray(); }
		}

        public CvsAction[] MergeEntries
		{
			get { return mergeEntries.ToArray(); }
		}

        public CvsUpdateResult[] MergeResults
		{
			get { return mergeResults.ToArray(); }
		}

		public MergeBackup[] MergeFiles {
			get { return this.mergeList.ToArray(); }
		}

		public DeleteBackup[] DeletedFiles {
			get { return this.deleteList.ToArray(); }
		}
		#endregion
	}
}
