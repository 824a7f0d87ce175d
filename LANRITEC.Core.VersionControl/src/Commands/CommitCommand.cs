using System;
using System.Collections.Generic;
using System.IO;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl.CvsCore;
using Path = LANRITEC.Core.Runtime.Path;

namespace LANRITEC.Core.VersionControl.Commands
{
	/// <summary>
	/// Commits a file, folder or project with the message of CvsDefaults: files and folders new
	/// in the workspace are added first, files gone from it removed.
	/// </summary>
	public class CommitCommand : CvsCommandBase
	{
		private bool force;
		private bool recurse;
		private string commitPath;
		private List<CvsCommitAction> entries = new List<CvsCommitAction>();
		private List<CvsCommitResult> results = new List<CvsCommitResult>();
		private CheckForUpdateList needUpdateFiles = new CheckForUpdateList();

		public CommitCommand(CvsConnectionString connectionString, IWorkspaceNode node, bool force, bool recurse)
			: base(connectionString, node)
		{
			this.force = force;
			this.recurse = recurse;
			commitPath = CurrentFolder.URI;
		}

		/// <summary>
		/// Adds to <paramref name="list"/> the changed or deleted files of the node whose working
		/// revision is not the repository's newest one.
		/// </summary>
		public IStatus CheckForUpdate(IProgressMonitor monitor, CheckForUpdateList list)
		{
			IStatus status = CheckConnection();
			if (status != null)
				return status;
			using (new DisposableTask(monitor, CvsCorePlugin.Message.Format("Command.Commit.Progress", TheWorkspaceNode.Name), -1))
			{
				List<CvsLogEntry> heads = new List<CvsLogEntry>();
				LogEntryEventHandler logEntry = delegate (CvsLogEntry entry) { heads.Add(entry); };
				Cvs.LogEntry += logEntry;
				try
				{
					status = RunClient(delegate { Cvs.Log(commitPath, recurse, true, Files); });
				}
				finally
				{
					Cvs.LogEntry -= logEntry;
				}
				foreach (CvsLogEntry head in heads)
				{
					string fullPath = System.IO.Path.Combine(commitPath, head.File);
					IWorkspaceNode node = Project.FindResource(fullPath);
					FileEntry fileEntry = CvsManager.ForceIsInCvs(node);
					if (node == null || fileEntry == null || fileEntry.Version == head.Revision)
						continue;
					if (File.Exists(fullPath) && CvsManager.Instance.GetInfo(node).state != CvsFileInfo.State.Modified)
						continue;
					list.Add(new WorkspaceNodeStatus(node, fileEntry.Version, head.IsDeleted ? WorkspaceNodeStatus.DeletedRevision : head.Revision));
				}
			}
			return status;
		}

		public override IStatus Execute(IProgressMonitor monitor)
		{
			UpdateMonitor(monitor);
			IStatus status = CheckConnection();
			if (status != null)
				return status;
			using (new DisposableTask(monitor, CvsCorePlugin.Message.Format("Command.Commit.Progress", TheWorkspaceNode.Name), -1))
			{
				entries.Clear();
				results.Clear();
				needUpdateFiles.Clear();
				CommitActionEventHandler action = delegate (CvsCommitAction commitAction)
				{
					entries.Add(commitAction);
					AddWorked(10);
				};
				CommitResultEventHandler result = delegate (CvsCommitResult commitResult)
				{
					commitResult.PrependPath(commitPath);
					results.Add(commitResult);
				};
				NeedUpdateEventHandler needUpdate = delegate (string file)
				{
					IWorkspaceNode node = Project.FindResource(System.IO.Path.Combine(commitPath, file));
					FileEntry fileEntry = CvsManager.GetCurrentEntry(node);
					if (node != null)
						needUpdateFiles.Add(new WorkspaceNodeStatus(node, fileEntry == null ? string.Empty : fileEntry.Version, string.Empty));
				};
				Cvs.CommitAction += action;
				Cvs.CommitResult += result;
				Cvs.NeedUpdate += needUpdate;
				try
				{
					return RunClient(delegate
					{
						if (TheWorkspaceNode is IFile)
							AddNewFile((IFile)TheWorkspaceNode);
						else
							AddAndRemove(CurrentFolder);
						Cvs.Commit(commitPath, CvsDefaults.LOG_FILE_PATH, recurse, force, Files);
					});
				}
				finally
				{
					Cvs.CommitAction -= action;
					Cvs.CommitResult -= result;
					Cvs.NeedUpdate -= needUpdate;
				}
			}
		}

		/// <summary>
		/// The files given to the client: the file of a file node, none (all) for a folder.
		/// </summary>
		private string[] Files
		{
			get { return TheWorkspaceNode is IFile ? new string[] { System.IO.Path.GetFileName(TheWorkspaceNode.URI) } : new string[0]; }
		}

		private void AddNewFile(IFile file)
		{
			if (CvsManager.GetNewWorkspaceNodes(file.ParentFolder, false).Length > 0 && CvsManager.ForceIsInCvs(file) == null)
				Add(new IWorkspaceNode[] { file });
		}

		/// <summary>
		/// Adds the new folders and files of <paramref name="folder"/> and removes its files gone
		/// from the workspace, then does the same in its folders when the commit recurses.
		/// </summary>
		private void AddAndRemove(IFolder folder)
		{
			Add(CvsManager.GetNewWorkspaceNodes(folder, recurse));
			string[] removed = CvsManager.GetRemovedWorkspaceNodes(folder, false);
			if (removed.Length > 0)
				Cvs.Remove(commitPath, Relative(removed), true);
			if (recurse)
				foreach (IFolder child in folder.Folders)
					AddAndRemove(child);
		}

		/// <summary>
		/// Adds nodes, folders first; files are added by their kind of the FileTypes registry.
		/// </summary>
		protected void Add(IWorkspaceNode[] nodes)
		{
			List<string> folders = new List<string>();
			List<string> files = new List<string>();
			foreach (IWorkspaceNode node in nodes)
				(node is IFolder ? folders : files).Add(node.URI);
			if (folders.Count > 0)
				Cvs.Add(commitPath, Relative(folders.ToArray()), Cvs.FileType.Text);
			foreach (Cvs.FileType fileType in new Cvs.FileType[] { Cvs.FileType.Binary, Cvs.FileType.Text, Cvs.FileType.TextUnicode })
			{
				string[] typed = CvsManager.GetFilteredFiles(Relative(files.ToArray()), fileType);
				if (typed.Length > 0)
					Cvs.Add(commitPath, typed, fileType);
			}
		}

		private string[] Relative(string[] fullPaths)
		{
			Path root = new Path(commitPath);
			return Array.ConvertAll(fullPaths, delegate (string fullPath) { return new Path(fullPath).RelativeTo(root).ToString(); });
		}

		public CvsCommitAction[] Entries
		{
			get { return entries.ToArray(); }
		}

		/// <summary>
		/// The files the client refused because the repository has a newer revision.
		/// </summary>
		public IEnumerable<WorkspaceNodeStatus> NeedUpdateFiles
		{
			get { return needUpdateFiles; }
		}

		/// <summary>
		/// The files the client warned about or left alone for their conflicts (full paths).
		/// </summary>
		public CvsCommitResult[] Results
		{
			get { return results.ToArray(); }
		}
	}
}
