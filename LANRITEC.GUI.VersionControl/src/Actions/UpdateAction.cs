namespace LANRITEC.GUI.VersionControl.Actions
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Windows.Forms;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.ProgressMonitors;
	using LANRITEC.Core.VersionControl;
	using LANRITEC.Core.VersionControl.Commands;
	using LANRITEC.Core.VersionControl.CvsCore;
	using LANRITEC.Core.VersionControl.Diff;
	using LANRITEC.Core.VersionControl.Util;
	using LANRITEC.GUI.Actions;
	using LANRITEC.GUI.Dialogs;
	using LANRITEC.GUI.Progress;
	using LANRITEC.GUI.VersionControl.Dialogs;
	using LANRITEC.GUI.VersionControl.Dialogs.Actions;
	using LANRITEC.GUI.VersionControl.Dialogs.Diff;
	using LANRITEC.GUI.VersionControl.Util;
	using LANRITEC.GUI.Viewers;

	/// <summary>
	/// Menu action for workspace window
	///	called from Project -> CVS -> Update... from menu strip.
	/// defined in plugin.xml file (module: GUI/VersionControl)
	/// </summary>
	public class UpdateAction : ObjectActionDelegate
	{

		/// <summary>
		/// Class to update items in background progress monitor
		/// </summary>
		internal class UpdateHelper : IRunnableWithProgress
		{
			// the selected resource to update
			private IWorkspaceNode		node			= null;

			// cvs connection string
			private CvsConnectionString cstr			= null;

			// to indicate to override local files
			private	bool				cleanCopy		= false;

			// update to specific revision
			private CvsLogEntry			eRevision		= null;

			// update to specific date
			private CvsLogEntry			eDate			= null;

			// to indicate use last checkin time in case file update before commit
			private bool				useLastCheckinTime = false;

			/// <summary>
			/// set custom files to update, set null to update node
			/// (used to update subfolder files)
			/// </summary>
			private string[]		customFiles			= null;

			// resulting list of update operation on local files
			private CvsAction[]		entries				= new CvsAction[0];

			// result status of the executed commands
			public IStatus			ResultStatus		= Status.OK;
			

			/// <summary>
			/// list of update operations has been requested on local files
			/// </summary>
			public CvsAction[]		Entries				= null;

			/// <summary>
			/// list of update operations for Merge
			/// </summary>
			public CvsAction[]		MergeEntries			= null;

			/// <summary>
			/// lst of update operation description
			/// </summary>
			public CvsUpdateResult[] Results				= null;

			/// <summary>
			/// lst of update operation description for Merge
			/// </summary>
			public CvsUpdateResult[] MergeResults			= null;

			/// <summary>
			/// if conflict has been occurred while update, result list contains merge ready backup file
			/// else null
			/// </summary>
			public MergeBackup[]	MergeFiles		= null;

			/// <summary>
			/// if files has been changed in the server, result list contains delete ready backup file
			/// else null
			/// </summary>
			public DeleteBackup[]	DeleteFiles		= null;

			/// <summary>
			/// if file has been deleted in the server, then it's true
			/// </summary>
			public bool				IsDeleted		= false;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="cstr"></param>
			/// <param name="node"></param>
			/// <param name="cleanCopy"></param>
			/// <param name="revision"></param>
			/// <param name="date"></param>
			/// <param name="useLastCheckinTime"></param>
			/// <param name="customFiles"></param>
			public UpdateHelper(CvsConnectionString cstr, IWorkspaceNode node, bool cleanCopy,  CvsLogEntry revision, CvsLogEntry date, bool useLastCheckinTime, string[] customFiles)
			{
				this.node		= node;
				this.cstr		= cstr;
				this.cleanCopy	= cleanCopy;
				this.eRevision	= revision;
				this.eDate		= date;
				this.useLastCheckinTime = useLastCheckinTime;
				this.customFiles		= customFiles;
			}

			/// <summary>
			/// Checks whether the node was deleted on the server, then runs the update command
			/// </summary>
			/// <param name="monitor"></param>
			public void Run(IProgressMonitor monitor)
			{
				string date		= null;
				string revision	= null;

				using ( DisposableTask task = new DisposableTask (monitor,
					CvsCorePlugin.Message.Format("Command.Update.Progress", node.Name), 100))
				{
					if (this.eDate != null)
						date = DateParser.GetCvsDateString(this.eDate.Date);

					if (this.eRevision != null)
						revision = this.eRevision.Revision;

					// For a project, a chosen revision is turned into that revision's date and the
					// revision tag is dropped, so the whole project updates to the same point in
					// time.
					if ((this.node is IProject) && this.eRevision != null)
					{
						date = DateParser.GetCvsDateString(this.eRevision.Date);
						revision = null;
					}

					// The server log is only queried for a plain update of a project or file to
					// the head, with no date, revision or last checkin time, to learn whether the
					// node was deleted on the server.
					if( (this.node is IProject ||this.node is IFile) && 
						(string.IsNullOrEmpty(date) && string.IsNullOrEmpty(revision)) && !this.useLastCheckinTime  )
					{
						String logMessage		= CvsGuiPlugin.Message.Format("Message.Actions.Log.ReceivingRevisions", this.node.Name);

						LogCommand logCommand	= new  LogCommand(this.cstr,
							this.node, logMessage, true);
						this.ResultStatus		= logCommand.Execute(new InfiniteSubProgressMonitor(
							monitor, 25));
						// Only the first log entry is checked for deletion; an empty or null entry
						// list leaves IsDeleted false and the update goes ahead.
						if( logCommand.Entries != null &&  logCommand.Entries.Length > 0 )
						{
							this.IsDeleted = logCommand.Entries[0].IsDeleted;
						}
					}
					else
						monitor.AddWorked(25);

					// A failed log query or a node deleted on the server skips the update, and the
					// result arrays keep their null values.
					if( this.ResultStatus.IsOK && !this.IsDeleted)
					{
						UpdateCommand command = new UpdateCommand(this.cstr, 
							this.node, this.cleanCopy, revision, date, this.useLastCheckinTime, this.customFiles);
						this.ResultStatus = command.Execute(
							new InfiniteSubProgressMonitor(monitor, 75));
						// Every result array may be null; the caller guards each one before use.
						this.Entries			= command.Entries;
						this.MergeEntries		= command.MergeEntries;
						this.Results			= command.Results;
						this.MergeResults		= command.MergeResults;
						this.MergeFiles			= command.MergeFiles;
						this.DeleteFiles		= command.DeletedFiles;
					}
					else
					{
						monitor.AddWorked(75);
					}
				}
			}
		}

		/// <summary>
		/// Check node need to be updated
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public static bool NeedUpdate(IWorkspaceNode node)
		{
			// Only a project or file in the needs-merge state that has a merge class in its file
			// type descriptor counts as needing an update; anything else returns false.
			bool retVal =false;

			// check selected element is project or file
			if (node is IFile || node is IProject)
			{
				CvsFileInfo		cInfo		= CvsManager.Instance.GetInfo(node);
				if( cInfo.state == CvsFileInfo.State.NEEDS_MERGE )
				{
					// check file node associated with a merge class
					IFileTypeDescriptor		ftd		= CvsManager.GetFileTypeDescriptor(node.URI);
					retVal	= ftd != null && !string.IsNullOrEmpty(ftd.MergeClass);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Walks the node and all nested folders depth first and appends the URI of each node that
		/// NeedUpdate accepts, so a parent comes before its children.
		/// </summary>
		public static void GetFilesToUpdate(IWorkspaceNode node, List<string> listToUpdate)
		{
			if (NeedUpdate(node))
				listToUpdate.Add(node.URI);

			IFolder folder = node as IFolder;
			// A project keeps its contents under its root folder, so recursion starts there
			// instead of at the project node.
			if (node is IProject)
				folder = (node as IProject).RootFolder;

			// check selected element is folder of project and contains files/subfolders
			if (folder != null)
			{
				List<IWorkspaceNode>	children	= new List<IWorkspaceNode>();
				children.AddRange(folder.Folders);
				children.AddRange(folder.Files);

				//loop on child elements
				foreach (IWorkspaceNode childNode in children)
				{
					// recursivly call the function with child element
					GetFilesToUpdate(childNode, listToUpdate);
				}
			}
		}

		/// <summary>
		/// Runs the whole update for one selected node under the shared CVS action lock: options
		/// dialog, background update, merges, restores, then conflict and blocking-file reports.
		/// </summary>
		internal static void PerformUpdate(IWorkspaceNode node)
		{
			// check selected element is valid
			if (node ==null)
				return;

			// return if plugin settings dose't exist
			if (!SettingsHelper.DefaultSettings(true) && 
				!SettingsHelper.CanWorkInTrial(node, true))
				return;

			// retrieve cvs string for manager
			CvsConnectionString		cstr		= CvsManager.GetCvsString(node);
			// A project not shared is told so, and the action ends.
			if (!CvsActionUtil.IsShared(node, cstr))
				return;

			// check if folder is not managed by CVS
			if( CvsManager.ForceIsInCvs(node) == null)
			{
				MessageBox.Show(DialogHelper.WorkbenchWindow,
					CvsGuiPlugin.Message.GetString("Message.Actions.Update.ErrorMessage"),
					DialogHelper.WorkbenchTitle
					, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Update is not implemented for folder
			if (node is IFolder)
				return;

			// obtain project node object
			IProject			project		= node is IProject
				? node as IProject
				: (node as IProjectNode).Project;

			// obtain project path identification
			string				projectId	= project.URI;

			// The lock keeps other CVS actions out while editors are closed, files are rewritten
			// and the project is reloaded.
			lock (CvsManager.ActionLockObject) 
			{
				// check opened files are saved
				if (!DialogHelper.SaveAndCloseEditors(node))
					return;

				CvsUpdateDialog		updForm		= new CvsUpdateDialog(cstr, node);

				updForm.Text =CvsGuiPlugin.Message.Format("Message.Actions.Update.DialogTitle", node.Name);

				// is user agree to continue?
				if (updForm.ShowDialog(DialogHelper.WorkbenchWindow) != DialogResult.OK)
					return;

				// check cvs reference exist 
				CvsManager.ForceIsInCvs(node);

				// close opened files
				DialogHelper.CloseEditors(node);

				// getting data used to execute update command
				bool		cleanCopy		= updForm.GetCleanCopy;
				CvsLogEntry	revision		= updForm.Revision;
				CvsLogEntry date			= updForm.Date;
				bool		useMostRecentRevision		= updForm.UseMostRecentRevision;
				bool		useLastCheckinTime = updForm.LastCheckInTime;
				// The list stays empty when a date, revision or clean copy is chosen, so only a
				// plain head update passes the merge-ready files to the command.
				List<string> files			= new List<string>();
				
				//get files needing merge if updating to most recent revision without clean copy
				if (useMostRecentRevision && !cleanCopy)
					GetFilesToUpdate(node,files);

				// execute in background job
				ProgressMonitorDialog	dlg		= new CvsProgressDialog();
				dlg.Text = CvsGuiPlugin.Message.Format("Message.Actions.Update.ProgressTitle",
					node.Name);

				UpdateHelper	op				= 
					new UpdateHelper(cstr, node, cleanCopy, revision, date, useLastCheckinTime,files.ToArray());

				// Runs the update in the progress dialog; the results are read only after it
				// returns.
				dlg.Run(true, false,op);

				// get result status
				IStatus				rstatus			= op.ResultStatus;

				// check connection status
				if (!rstatus.IsOK)
				{
					string	message = CvsGuiPlugin.Message.Format("Message.Actions.All.ConnectionError", 
						rstatus.Message);

					MessageBox.Show(DialogHelper.WorkbenchWindow,
						message,
						DialogHelper.WorkbenchTitle +
						CvsGuiPlugin.Message.GetString("Message.Actions.Update.ErrorTitle"), 
						MessageBoxButtons.OK, MessageBoxIcon.Error);

					CvsGuiPlugin.Instance.Log(rstatus);
				}

				// check the file deleted from server
				if (op.IsDeleted	)
				{
					string msg = CvsGuiPlugin.Message.Format("Message.Actions.Update.FileDeleted",node.Name);
					MessageBox.Show(DialogHelper.WorkbenchWindow,msg,
						DialogHelper.WorkbenchTitle + CvsGuiPlugin.Message.GetString("Message.Actions.Update.ErrorTitle"), 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				// collecting update results
				List<CvsUpdateResult>		allResults		= new List<CvsUpdateResult>();
				// Plain and merge results are joined so both later steps see every file the server
				// reported on.
				if (op.Results != null)
					allResults.AddRange(op.Results);
				if (op.MergeResults != null)
					allResults.AddRange(op.MergeResults);
				

				//delete project to make files updated with correct case
				RestoreProject(projectId,op.DeleteFiles);
				// The project backup is restored and the project closed before merging, so the
				// merge works on files reloaded from disk with the right case.
				project.Close(new NullProgressMonitor(), false);
				// The workspace reads a closed project again only when it is opened.
				project.Open(new NullProgressMonitor());

				//perform manual merge for merge files
				foreach(MergeBackup backup in op.MergeFiles ?? new MergeBackup[0])
				{
					//Verify that entry in update result list isnt in version list
					int		index	= 0;
					// Assumes DeleteFiles is non-null whenever MergeFiles has entries; each merge
					// backup is skipped if the same file, matched ignoring case, is also a delete
					// backup.
					int		length	= op.DeleteFiles.Length;
					bool	found	= false;

					for (index = 0; index < length && !found; index++)
						found		= op.DeleteFiles[index].CurrentUri.ToUpper() == backup.CurrentUri.ToUpper();

					if( found )
						continue;

					IWorkspaceNode	localNode		= null;

					// A backup for the project itself maps to the project node; any other backup
					// is found by its path relative to the root folder.
					if (project.URI == backup.CurrentUri)
						localNode = project;
					else
					{
						string		uri				= new Path(backup.CurrentUri).RelativeTo(
							new Path(project.RootFolder.URI)).ToOSString();
						localNode		= project.FindFile(uri);
					}

					// verify that local node is not already deleted by user
					if (localNode == null)
						continue;

					try
					{
						MergeOperation		operation		= new MergeOperation(
							localNode,backup.RepositoryUri,
							localNode.Name, backup.CurrentUri, localNode.Name);

						// Only merges that cannot be automated open the merge dialog; the merge
						// itself runs in both cases.
						if( !operation.CanBeAutomated)
						{
							MergeDialog			dialog			= new MergeDialog(operation);
							dialog.ShowDialog(DialogHelper.WorkbenchWindow);
						}

						// Wait a second
						System.Threading.Thread.Sleep(1000);

						operation.ExecuteMerge();
					}
					catch(Exception ex)
					{
						// A failed merge is logged and the loop goes on, so one file cannot stop
						// the remaining merges and restores.
						CvsGuiPlugin.Log(ex);
					}

					// dispose backup files
					backup.Dispose();

					//Update project info again (modified dates are changed)
					project.Close(new NullProgressMonitor(), false);
					project.Open(new NullProgressMonitor());

				}

				// restore deleted files
				RestoreDeletedFiles(project,op.DeleteFiles);

				// apply entries to workspace resources
				ApplyUpdateActions(project, op.Entries, allResults.ToArray());

				// apply results to workspace resources
				ApplyUpdateResults(project, allResults.ToArray());

				// Closed once more so the workspace picks up the restores and the changes to CVS
				// entries made above.
				project.Close(new NullProgressMonitor(), false);
				project.Open(new NullProgressMonitor());

			}

			// The project was closed and opened again above, so its files and their models are new
			// objects: the views take the whole project again, as after a project's update.
			CvsActionUtil.EndCvsAction(project);
		}

		/// <summary>
		/// to restore project with correct case
		/// </summary>
		/// <param name="projectPath"></param>
		/// <param name="deletedFiles"></param>
		static private void RestoreProject(string projectPath, DeleteBackup[] deletedFiles)
		{
			// Restores only the backup whose path equals the project path ignoring case and stops
			// there; other backups are left to RestoreDeletedFiles.
			if( deletedFiles == null)
				return;

			int			index		= 0;

			int			length		= deletedFiles.Length;

			for (index = 0; index < length; index++)
			{
				try
				{
					// A failed comparison or restore is only written to debug output and the
					// search goes on.
					if( projectPath.ToUpper() == deletedFiles[index].CurrentUri.ToUpper())
					{
						deletedFiles[index].Restore(false);
						return;
					}
				}
				catch(Exception e)
				{
					Debug.WriteLine(e.ToString());
				}
			}
		}
		/// <summary>
		/// to restore deleted files
		/// </summary>
		/// <param name="project"></param>
		/// <param name="deletedFiles"></param>
		static private void RestoreDeletedFiles(IProject	project, DeleteBackup[] deletedFiles)
		{
			if( deletedFiles == null)
				return;

			int			index		= 0;

			int			length		= deletedFiles.Length;
			// Each backup is restored only if its path still resolves to a resource under the root
			// folder, and every backup is disposed whether or not it was restored.
			Path		localPath	= new Path(project.RootFolder.URI);
			
			for (index = 0; index < length; index++)
			{
				try
				{
					Path	relPath		= new Path(deletedFiles[index].CurrentUri);
					IPath	backupPath	= relPath.RelativeTo(localPath);
					IWorkspaceNode node	= project.RootFolder.FindResource(backupPath,ResourceFlags.TagFolder | ResourceFlags.HandleAll);
					if( node != null)
						deletedFiles[index].Restore(false);
				}
				catch(Exception e)
				{
					Debug.WriteLine(e.ToString());
				}
				finally
				{
					deletedFiles[index].Dispose();
				}
			}
		}

		
		/// <summary>
		/// Shows the updated files that could not be cleared or merged automatically
		/// </summary>
		/// <param name="node"></param>
		/// <param name="entries"></param>
		/// <param name="results"></param>
		protected static void ApplyUpdateActions(IWorkspaceNode node, CvsAction[] entries, 
			CvsUpdateResult[] results)
		{
			// A null or empty entry list shows nothing.
			if (node == null || entries == null || entries.Length == 0)
				return;

			// get node's parent folder
			IFolder folder = node is IFile ? 
				(node as IFile).ParentFolder :
				(node is IProject ? (node as IProject).RootFolder : 
				node as IFolder);

			if (folder == null)
				return;

			// prepare a list of file conflicts that cannot be merged automatically
			List<IFile>		conflicts		= new List<IFile>();
			
			

			foreach(CvsAction entry in entries)
			{
				switch(entry.Action)
				{
						// for these four type of operations do nothing
					case CvsActionType.Add:
					case CvsActionType.Merge:
					case CvsActionType.Remove:
					case CvsActionType.Empty:
					{
						break;
						
					}

						// for update operation
					case CvsActionType.Update:
					{
						// find file 
						IFile	file	= folder.FindFile(System.IO.Path.Combine(entry.Directory,entry.FileName));
						// check if the file is already added to conflicts list
						if (file == null || conflicts.Contains(file))
							break;

						// check if the file is already cleared by Update
						bool	cleared	= false;
						// An update is cleared when a result marks the same file as UnknownDelete;
						// the result path is turned into an OS path before the exact comparison
						// with the file URI.
						if (results != null && results.Length > 0 )
						{
							foreach(CvsUpdateResult result in results)
							{
								string	osFile = new Path(result.File).ToOSString();
									
								cleared = result.ResultType == CvsUpdateResultType.UnknownDelete
									&& osFile == file.URI ;

								if (cleared)
									break;
							}
						}

						// file is not cleared OR
						// file is not an auto-merge like resource --> then add conflict
						if (!cleared && CvsManager.GetFileType(file.URI) !=
							Cvs.FileType.AutoMerge)
						{
							conflicts.Add(file);
						}
						
						break;
					}
				}
			}

			// Check if there are any conflicts?
			if (conflicts.Count > 0)
			{
				FileConflictsDialog	dialog	= new FileConflictsDialog(conflicts);
				dialog.ShowDialog(DialogHelper.WorkbenchWindow);
			}
		}

		/// <summary>
		/// this function will apply cvs result to the workspce.
		/// it will remove cvs-entry info if the result type is REMOVED
		/// or NOT_EXIST_REMOVED. use the CvsManager.RemoveCvsEntry() function
		/// for that.
		/// if result type is UNKNOWN_DELETE, it tries to delete the file or folder
		/// that is causing problems. 
		/// </summary>
		/// <param name="project">project object</param>
		/// <param name="results">cvs result file</param>
		protected static void ApplyUpdateResults(IProject project, CvsUpdateResult[] results)
		{
			// Before anything else, see if a file stopped us!!!!
			List<IWorkspaceNode>	filesInTheWay	= new List<IWorkspaceNode>();
			// Set when a file the workspace does not know was deleted straight from disk; the
			// warning below shows only if no known file is in the way.
			bool				deletedFilesInTheWay = false;
			Path				filePath		= new Path(project.RootFolder.URI);

			foreach(CvsUpdateResult result in results)
			{
				IWorkspaceNode	file		= project.FindResource(result.File);
				switch(result.ResultType)
				{
					case CvsUpdateResultType.Removed:
					case CvsUpdateResultType.NonExistentRemoved:
						CvsManager.RemoveCvsEntry(result.File);
						break;

					case CvsUpdateResultType.DisconnectUnknownFile:
						DisconnectCommand.RemoveCVSInfo(result.File,true);
						break;

					case CvsUpdateResultType.UnknownDelete:
						try
						{
							// A result with no workspace node is deleted from disk directly; a
							// known node is collected and shown to the user instead.
							if( file == null)
							{
								System.IO.File.Delete(result.File);
								deletedFilesInTheWay = true;
							}
							else
							{
								filesInTheWay.Add(file);
							}
						}
						catch
						{
						}

						break;

					case CvsUpdateResultType.NewFile:
					case CvsUpdateResultType.Modified:
						break;
				
				}
			}

			if (filesInTheWay.Count > 0 )
			{
				FilesInTheWay		dialog		= new FilesInTheWay(filesInTheWay);
				dialog.ShowDialog(DialogHelper.WorkbenchWindow);
			}
			else if (deletedFilesInTheWay)
			{
				string	message		= CvsGuiPlugin.Message.Format("Message.Actions.Update.FileInTheWayError",
					project.Name);
				MessageBox.Show(DialogHelper.WorkbenchWindow, message,
								  DialogHelper.WorkbenchTitle + 
					CvsGuiPlugin.Message.GetString("Message.Actions.Update.ErrorTitle"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// principal (abstract) function that must be implemented in the Action Window
		/// </summary>
		/// <param name="action"></param>
		public override void Run(IAction action)
		{
			// Updates the first selected element; a selection that is not a workspace node arrives
			// as null and PerformUpdate returns at once.
			UpdateAction.PerformUpdate((Selection as StructuredSelection)
				.FirstElement as IWorkspaceNode);
		}

	}
}
