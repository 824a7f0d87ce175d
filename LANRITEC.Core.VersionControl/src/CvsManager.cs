using System;
using System.Collections;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Globalization;
using Microsoft.Win32;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Jobs;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.VersionControl.CvsCore;
using MyCvs = LANRITEC.Core.VersionControl.CvsCore.Cvs;
using Path = LANRITEC.Core.Runtime.Path;

namespace LANRITEC.Core.VersionControl
{
	/// <summary>
	/// Manages information about each file wrt. Cvs.
	/// </summary>
	public class CvsManager 
	{
		/// <summary>
		/// Private class providing a worker for updating resource state.
		/// </summary>
		private class UpdateResourceJob : Job
		{
			/// <summary>
			/// Fields are public so that ScheduleUpdate can read resource to dedupe and Run can
			/// fill it in once a path has been resolved.
			/// </summary>
			public CvsManager manager;
			public IWorkspaceNode resource;
			public string fullPath;

			/// <summary>
			/// Constructed for a known node; Run updates it directly and removes it from
			/// scheduledUpdates when done.
			/// </summary>
			public UpdateResourceJob(CvsManager manager, IWorkspaceNode resource) : base("UpdateResourceJob")
			{
				this.manager = manager;
				this.resource = resource;
				this.fullPath = null;
			}

			/// <summary>
			/// Constructed from a watcher path; the node is resolved in Run, so ScheduleUpdate
			/// cannot dedupe these jobs when they are queued.
			/// </summary>
			public UpdateResourceJob(CvsManager manager, string fullPath) : base("UpdateResourceJob")
			{
				this.manager = manager;
				this.resource = null;
				this.fullPath = fullPath;
			}

			/// <summary>
			/// Always returns OK; any exception from lookup or update is swallowed, so a failed
			/// update leaves the previous state in place.
			/// </summary>
			public override IStatus Run(IProgressMonitor monitor)
			{
				try
				{
					if (resource == null)
					{
						// Allow files to settle (required for renamed files as when renaming files on disk a 
						// rename followed by a change event is generated)
						Thread.Sleep(100);
						// Returns null for CVS metadata paths, directories and nodes the workspace
						// does not know; in that case nothing is updated.
						resource = CvsManager.FindResource(fullPath);
					}
					if (resource != null)
					{
						// A path-based job reaches here only after resolving its node, so it marks
						// the node as busy now; for a node-based job ScheduleUpdate has already
						// added it.
						if (fullPath != null)
						{
							manager.scheduledUpdates.Add(resource);
						}
						manager.UpdateInfo(resource);
					}
				}
				catch
				{
				}
				finally
				{
					// The node is removed from scheduledUpdates even when the update throws, so
					// later events for it can schedule a new update.
					if (resource != null)
					{
						manager.scheduledUpdates.Remove(resource);
					}
				}
				return Status.OK;
			}
		}

		// Lock used to protect the resource not found status codes
		public static object CommandLockObject = new object();
		/// <summary>
		/// Held by FindResource around every workspace lookup, so no node is looked up while
		/// another holder of this lock is running.
		/// </summary>
		public static object ActionLockObject = new object();
		// Session property caching info about it
		private const string FileSessionProperty = "CvsFileInfo";
		// Session property holding the state of IsInCvs property
		public const string IsInCvsProperty = "IsInCvs";
	    // Session property caching the cvs version
	    private const string CvsVersionProperty = "CvsVersion";
		// This is the cvs version that is reported for a newly added local file
		private const string LocalAddedVersion = "0.0";
		// Session property caching the CVS_ROOT
		private const string CvsRootProperty = "LANRITEC.VersionControl.CVSROOT";
		/// <summary>
		/// Key of the session property that caches the FileEntry found for a node by its last
		/// UpdateInfo; the value is null when there was no entry.
		/// </summary>
		public const string CVS_ENTRY_PROPERTY = "LANRITEC.VersionControl.CvsFileEntry";

		// Singleton instance
		protected static CvsManager instance = null;

		/// <summary>
		/// Created lazily by AnsiEncoding from the code page of the current UI culture, then reused
		/// for every later read and write.
		/// </summary>
		static Encoding ansiEncoding = null;

		// Information for each project being watched
		Hashtable projectWatchers;
		/// <summary>
		/// Nodes with an update queued or running; used to drop duplicate update requests. It is
		/// synchronized because watcher callbacks, workspace events and jobs all touch it.
		/// </summary>
		ArrayList scheduledUpdates;

		/// <summary>
		/// Init registers every existing project, so creating the singleton starts file watchers
		/// and rewrites the CVS registry keys.
		/// </summary>
		protected CvsManager()
		{
			projectWatchers = new Hashtable();
			scheduledUpdates = ArrayList.Synchronized(new ArrayList());
			Init();
		}

		#region Public properties

        /// <summary>
		/// Singleton instance.
		/// </summary>
		public static CvsManager Instance 
		{
			// Lazy creation has no lock, so two threads reaching here at the same moment could
			// each build an instance.
			get 
			{
				if ( instance == null ) 
				{
					instance = new CvsManager();
				}
				return instance;
			}
		}

        public static Encoding AnsiEncoding
        {
            get
            {
                if (ansiEncoding == null)
                {
                    // The Root file is read and written with this encoding in GetCvsString and
                    // SetCvsString.
                    ansiEncoding = Encoding.GetEncoding(CultureInfo.CurrentUICulture.TextInfo.ANSICodePage);
                }
                return ansiEncoding;
            }
        }

		#endregion

		#region Public events

		public event CvsStateChangedHandler StateChanged;
		protected void OnStateChanged(CvsStateChangedArgs args)
		{
			StateChanged?.Invoke(this, args);
		}

		#endregion Public events

		#region Private initialization methods

		/// <summary>
		/// Initializes the project watchers for each open project and sets up 
		/// listeners for the workspace to now watch any new projects.
		/// </summary>
		private void Init()
		{
			IWorkspace workspace = ResourcesPlugin.Workspace;
			IProject[] projects = workspace.Projects;
			for (int i = 0; i < projects.Length; i++)
			{
				try
				{
					RegisterProject(projects[i]);
				}
				catch (Exception)
				{
					// ignore:
					// assume the problem is due to the project not existing
					// on disk anymore
				}
			}
			workspace.AddEvent += new WorkspaceEventHandler(Workspace_AddEvent);
			workspace.RemoveEvent += new WorkspaceEventHandler(Workspace_RemoveEvent);
			workspace.ModifyEvent += new WorkspaceEventHandler(Workspace_ModifyEvent);

			// delete the SOFTWARE\CVS value (not the key itself) because some functions read it instead of the CVS_ROOT file.
			// if we don't do this, then cvs will write the CVS_ROOT file in the wrong directory

			// Add the Owner to the ACL ....
			RegistryKey CVSKey = null;
			RegistrySecurity CVSSecurity = new RegistrySecurity();

			try 
			{
				// Grants the current user Delete on the key so that the InstallPath value below can be
				// removed. (Where the account has no Windows name, as under Mono, this throws too.)
				CVSSecurity.AddAccessRule(new RegistryAccessRule(Environment.UserDomainName + @"\" + Environment.UserName,
					RegistryRights.Delete,
					InheritanceFlags.ObjectInherit,
					PropagationFlags.InheritOnly,
					AccessControlType.Allow));
				// The key is opened with rights to change its access list and delete values; any
				// failure here is traced and the CurrentUser key is still tried.
				CVSKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CVS", RegistryKeyPermissionCheck.ReadWriteSubTree,
					RegistryRights.ReadKey | RegistryRights.WriteKey | RegistryRights.ChangePermissions);
				if (CVSKey != null) 
				{
					CVSKey.SetAccessControl(CVSSecurity);
					CVSKey.DeleteValue("InstallPath");
				}
			}
			catch (Exception E) 
			{
				Trace.WriteLine(E.ToString());
			}

			try 
			{
				CVSKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\CVS", RegistryKeyPermissionCheck.ReadWriteSubTree,
					RegistryRights.ReadKey | RegistryRights.WriteKey | RegistryRights.ChangePermissions);
				if (CVSKey != null) 
				{
					CVSKey.SetAccessControl(CVSSecurity);
					CVSKey.DeleteValue("InstallPath");
				}
			} 
			catch 
			{}	// value may disappear 
		}

		/// <summary>
		/// Registers a project for file state reports.
		/// </summary>
		private void RegisterProject(IProject project) 
		{
			FileSystemWatcher watcher = null;
			lock(projectWatchers.SyncRoot) 
			{
				watcher = (FileSystemWatcher)projectWatchers[project];
				if (watcher != null) return;

				// A closed project watches its parent folder, one segment up from its URI, because
				// it has no root folder to watch.
				var path = ( project.IsOpen ? new Path(project.RootFolder.URI) : new Path(project.URI).RemoveLastSegments(1) ).ToOSString();
				watcher = new FileSystemWatcher(path);
				// The watcher is stored while the lock is held, so a second concurrent call
				// returns at the null check above instead of creating a duplicate.
				projectWatchers[project] = watcher;
			}

			// Created events are not handled; a new file is picked up through the Changed or
			// Renamed event that follows.
			watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
			watcher.IncludeSubdirectories = true;
			watcher.Changed += new FileSystemEventHandler(Watcher_Changed);
			watcher.Renamed += new RenamedEventHandler(Watcher_Renamed);
			watcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Unregisters a project from file state reports.
		/// </summary>
		private void UnregisterProject(IProject project) 
		{
			FileSystemWatcher watcher = null;
			lock(projectWatchers.SyncRoot) 
			{
				watcher = (FileSystemWatcher)projectWatchers[project];
				if (watcher == null) return;
				// Removed while the lock is held; disposing afterwards keeps slow watcher shutdown
				// outside the lock.
				projectWatchers.Remove(project);
			}
			watcher.EnableRaisingEvents = false;
			watcher.Dispose();
		}

		#endregion

		#region Updating information
		/// <summary>
		/// Gets the cached file information for either a project or a file.
		/// </summary>
		public CvsFileInfo GetInfo(IWorkspaceNode resource)
		{
			// find the session-based storage
			object info = resource.GetSessionProperty(FileSessionProperty);

			// if the info has not been defined, create an empty record
			if (info == null)
			{
				// The empty record starts in its default state until the scheduled job fills it
				// in, so callers can briefly see a stale state.
				info = new CvsFileInfo();
				resource.SetSessionProperty(FileSessionProperty, info);

				// and perform an update on it
				ScheduleUpdate(new UpdateResourceJob(this, resource));
			}

			return (CvsFileInfo)info;
		}

		public void ForceUpdate(IWorkspaceNode resource)
		{
			ScheduleUpdate(new UpdateResourceJob(this, resource));
		}
		public void ForceUpdate(IWorkspaceNode resource, bool recursive)
		{
			ForceUpdate(resource);

			// if we are recursive, make sure the children are also done and finish
			if (recursive)
			{
				// A folder updates its own children; a project delegates to its root folder, which
				// then recurses.
				if (resource is IFolder)
				{
					IFolder folder = (IFolder)resource;

					// do all folders
					IFolder[] folders = folder.Folders;
					int numFolders = folders.Length;
					for (int i = 0; i < numFolders; i++)
					{
                        ForceUpdate(folders[i], true /* recurse */);
					}
					// do all files in this folder;
					IFile[] files = folder.Files;
					int numFiles = files.Length;
					for (int i = 0; i < numFiles; i++)
					{
						ForceUpdate(files[i]);
					}
				}
				else if (resource is IProject)
				{
                    ForceUpdate(((IProject)resource).RootFolder, true /* recurse */);
				}
			}
		}


		/// <summary>
		/// Schedule an update for a file or project. This function only 
		/// schedules an update we do not want concurrent updates. This 
		/// can happen if we get multiple notification events but have 
		/// not yet done the processing for an update.
		/// </summary>
		/// <param name="job">The job to add to the scheduler</param>
		private void ScheduleUpdate(UpdateResourceJob job)
		{
			// Path-based jobs have no node yet and are always scheduled, so one file may be
			// updated more than once.
			if (job.resource == null || scheduledUpdates.Contains(job.resource) == false)
			{
				if (job.resource != null)
				{
					scheduledUpdates.Add(job.resource);
				}
				job.Schedule();
			}
		}

		/// <summary>
		/// Update current file information for either a project (actually its root folder) or a file.
		/// </summary>
		private void UpdateInfo(IWorkspaceNode resource)
		{
			// the state required
			CvsFileInfo.State oldState = GetInfo(resource).state;
			CvsFileInfo.State newState = CvsFileInfo.State.Unknown;
			// find the containing project to see if it is in Cvs or not
			IProject project = (resource is IProject) ? (IProject)resource : ((IProjectNode)resource).Project;

			object isIncvsProp = project.GetSessionProperty(IsInCvsProperty);
			// A project with no cached flag counts as not in CVS, so its files without entries
			// become NonCvs instead of LocalyAdded.
			bool projectInCvs = (isIncvsProp == null ? false : (bool)isIncvsProp);

			// load the Cvs file/folder registery
			DirectoryInfo rootLocation = (resource is IFolder) ? (new DirectoryInfo(resource.URI)).Parent : (new FileInfo(resource.URI)).Directory;
			FileEntries allEntries = null;
			try
			{
				// Any load failure is swallowed and the node is treated as having no entry.
				allEntries = FileEntries.Load(rootLocation);
			}
			catch(Exception e)
			{
				string m = e.StackTrace;
			}
			FileEntry entry = (allEntries == null) ? null : allEntries[resource.URI];

			resource.SetSessionProperty(CVS_ENTRY_PROPERTY, entry);

			// determine the appropriate new state
			if (entry == null)
			{
				// With no entry, a file in a CVS project is LocalyAdded, a folder in a CVS project
				// is UpToDate, and the project itself or any node outside CVS is NonCvs.
				newState = (!(resource is IProject))
					? (projectInCvs)
						? (resource is IFile)
							? CvsFileInfo.State.LocalyAdded
							: CvsFileInfo.State.UpToDate
						: CvsFileInfo.State.NonCvs
					: CvsFileInfo.State.NonCvs;

				if (newState == CvsFileInfo.State.LocalyAdded)
				{
					// set the version number in the session properties
					SetCvsVersion(resource, CvsManager.LocalAddedVersion);
				}
			}
            else
            {
                if (resource is IFolder)
                {
                    newState = CvsFileInfo.State.UpToDate;
                }
                else
                {
                    var file = new FileInfo(resource.URI);

                    var entryTimestamp = entry.TimeStamp;
                    // The file time is taken in the same kind as the entry stamp, local or UTC, so
                    // the two can be compared directly.
                    var fileTimestamp = entry.IsUtcTimeStamp ? file.LastWriteTimeUtc : file.LastWriteTime;

                    var diff1 = fileTimestamp.Subtract(entryTimestamp);
                    var diff2 = entryTimestamp.Subtract(fileTimestamp);

                    // Up to date only when the times differ by less than one second either way,
                    // for example entry 10:00:00 and file 10:00:00.6; a 1.2-second gap counts as
                    // Modified.
                    if (diff1.TotalSeconds < 1.0 && diff2.TotalSeconds < 1.0)
                    {
                        newState = CvsFileInfo.State.UpToDate;
                    }
                    else
                    {
                        newState = CvsFileInfo.State.Modified;
                    }

                    // set the version number in the session properties
                    SetCvsVersion(resource, entry.Version.Trim());
                }

            }

			if (newState != oldState)
			{
				// GetInfo is called again because the first call may have created a new record and
				// queued another update.
				GetInfo(resource).state = newState;
                // Unknown is never reached by the branches above, so the IsInCvs flag is always
                // written when the state changes.
                if (newState != CvsFileInfo.State.Unknown) // the state must be resolved elsewhere
				    resource.SetSessionProperty(CvsManager.IsInCvsProperty, newState != CvsFileInfo.State.NonCvs); 
				OnStateChanged(new CvsStateChangedArgs(resource, oldState, newState));
			}
		}
		#endregion

		#region Event handling (events generted by platform or file system)

		/// <summary>
		/// Deal with add event - either a project or a file.
		/// </summary>
		private void Workspace_AddEvent(IWorkspace sender, WorkspaceEventArgs args) 
		{
			IProject project = args.TargetNode as IProject;
			if (project != null) 
			{
				RegisterProject(project);
			}
			if (args.TargetNode != null)
			{
				ScheduleUpdate(new UpdateResourceJob(this, args.TargetNode));
			}
		}

		/// <summary>
		/// Only need to deal with projects being opened or closed.
		/// </summary>
		private void Workspace_RemoveEvent(IWorkspace sender, WorkspaceEventArgs args) 
		{
			IProject project = args.TargetNode as IProject;
			if (project != null) 
			{
				UnregisterProject(project);
			}
		}

		/// <summary>
		/// Only need to deal with projects being opened or closed.
		/// </summary>
		private void Workspace_ModifyEvent(IWorkspace sender, WorkspaceEventArgs args) 
		{
			IProject project = args.TargetNode as IProject;
			if (project != null) 
			{
				// Re-registering recomputes the watched path, because it differs for open and
				// closed projects.
				UnregisterProject(project);
				RegisterProject(project);
			}
		}

		/// <summary>
		/// Deal with a change file event
		/// </summary>
		private void Watcher_Changed(object sender, FileSystemEventArgs e) 
		{
			ScheduleUpdate(new UpdateResourceJob(this, e.FullPath));
		}

		/// <summary>
		/// Deal with a rename file event.
		/// </summary>
		private void Watcher_Renamed(object sender, RenamedEventArgs e) 
		{
			// Both paths are queued; the old path usually resolves to no node and does nothing,
			// while the new path updates the renamed file.
			ScheduleUpdate(new UpdateResourceJob(this, e.OldFullPath));
			ScheduleUpdate(new UpdateResourceJob(this, e.FullPath));
		}

		#endregion

		/// <summary>
		/// Finds a file or project resource in the Runtime Platform, if it exists.
		/// </summary>
		public static IWorkspaceNode FindResource(string resourceFullPath)
		{
			// Paths under a CVS metadata folder and directory paths are never mapped to nodes.
			if (string.IsNullOrEmpty(resourceFullPath) || resourceFullPath.IndexOf(@"\CVS\") >= 0 || Directory.Exists(resourceFullPath))
			{
				return null;
			}

			// don't even try to find a resource whilst processing an action
			lock (ActionLockObject)
			{
				// Find the resource for the given URI.
				return ResourcesPlugin.Workspace.FindResource(resourceFullPath);
			}
		}

		#region Implementaion of convenience methods for external class usage

		/// <summary>
		/// Gets the cached Cvs entry of the given file or folder.
		/// </summary>
		public static FileEntry GetCurrentEntry(IWorkspaceNode resource)
		{
		    return resource?.GetSessionProperty(CVS_ENTRY_PROPERTY) as FileEntry;
		}

		/// <summary>
		/// Removes the Cvs entry for the given path.
		/// </summary>
		public static void RemoveCvsEntry(string resourcePath)
		{
			try
			{
			    // A directory's entry and a file's entry are both removed from the parent
			    // directory's metadata.
			    DirectoryInfo folder = Directory.Exists(resourcePath)
			        ? new DirectoryInfo(resourcePath).Parent
			        : new FileInfo(resourcePath).Directory;
			    FileEntries.RemoveEntry(folder, resourcePath);
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Gets the Cvs connection string from the node's containing project root folder.
		/// </summary>
		public static CvsConnectionString GetCvsString(IWorkspaceNode node)
		{
			IProject project = (node is IProject) ? (IProject)node : ((IProjectNode)node).Project;

			CvsConnectionString cstr = CvsConnectionString.Empty;
			string rootPath = System.IO.Path.Combine(project.RootFolder.URI, @"CVS\Root");
			if (File.Exists(rootPath))
			{
				string cvsString = string.Empty;
				lock (CommandLockObject)
				{
					try
					{
						using (StreamReader cvsRootFile = new StreamReader(rootPath, CvsManager.AnsiEncoding))
						{
							cvsString = cvsRootFile.ReadToEnd();
						}
						// Strips the line break that SetCvsString writes, so the connection string
						// parses cleanly.
						cvsString = cvsString.Replace(Environment.NewLine, "");
					}
					catch (Exception)
					{
					}
				}
				// Runs even if the read failed, so in that case it parses an empty string.
				cstr = CvsConnectionString.FromCvsString(cvsString);
			}

			return cstr;
		}

		/// <summary>
		/// Sets the Cvs connection string in the project root folder.
		/// </summary>
		public static bool SetCvsString(IProject project, CvsConnectionString cstr)
		{
			if (!cstr.IsValid || project == null) return false;

			string rootPath = System.IO.Path.Combine(project.RootFolder.URI, @"CVS\Root");
			// Only an existing Root file is rewritten; a missing one is never created here.
			if (!File.Exists(rootPath)) return false;

			string cvsString = cstr.ToCvsString();
			try
			{
				lock (CommandLockObject)
				{
					using (var cvsRootFile = new StreamWriter(rootPath, append: false, encoding: AnsiEncoding))
					{
						cvsRootFile.WriteLine(cvsString);
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Gets the Cvs version for the given node - only if the node is a Cvs folder or file.
		/// </summary>
		public static string GetCvsVersion(IWorkspaceNode node)
		{
			if (node == null) return string.Empty;
			object isIncvsProp = node.GetSessionProperty(IsInCvsProperty);
			bool isInCvs = (isIncvsProp == null ? false : (bool)isIncvsProp);
			// Nodes that are not flagged as in CVS report an empty version even if a cached
			// version exists.
			if (isInCvs == false) return string.Empty;
			object versionProp = node.GetSessionProperty(CvsVersionProperty);
			if (versionProp is string) return (string)versionProp;
			return string.Empty;
		}
		/// <summary>
		/// Sets the Cvs version for the given node
		/// </summary>
		private static void SetCvsVersion(IWorkspaceNode node, string version)
		{
			string newVersion = (version == null) ? string.Empty : version;
			if (node == null) return;
			node.SetSessionProperty(CvsVersionProperty, newVersion);
		}

		/// <summary>
		/// Forces the file or folder (recrusively) to be realized in the Platform.
		/// This is required for Forms for example, where if you click on a 
		/// menu item in the solution explorer, a call to get the file's cvs entriy 
		/// causes all the children of the project to be realized (turned in to files 
		/// in the solution explorer). Unrealized files are not recognized by the 
		/// Platform and so do not have Cvs entiries.
		/// </summary>
		public static FileEntry ForceIsInCvs(IWorkspaceNode resource)
		{
			if (resource == null) return null;
			// Runs the update synchronously on the calling thread instead of scheduling a job, so
			// the entry is current on return.
			Instance.UpdateInfo(resource);
			return GetCurrentEntry(resource);
		}

		public static string GetCvsName(IFolder folder)
		{
			if (folder == null) return null;
			RepositoryEntry repEntry = RepositoryEntry.Load(new DirectoryInfo(folder.URI));
			return (repEntry == null) ? null : repEntry.ModuleName;
		}
		public static string GetCvsPath(IFolder folder)
		{
			if (folder == null) return null;
			RepositoryEntry repEntry = RepositoryEntry.Load(new DirectoryInfo(folder.URI));
			return (repEntry == null) ? null : repEntry.ModulePath;
		}

		/// <summary>
		/// Gets files or folders that have been removed from the workspace.
		/// </summary>
		public static string[] GetRemovedWorkspaceNodes(IFolder folder, bool includeFolders)
		{
			IProject project = folder.Project;
			DirectoryInfo dirInfo = new DirectoryInfo(folder.URI);
			ArrayList removed = new ArrayList();

			FileEntries allEntries = null;
			try
			{
				allEntries = LANRITEC.Core.VersionControl.CvsCore.FileEntries.Load(dirInfo);
			}
			catch(Exception e)
			{
				string m = e.StackTrace;
			}
			if (allEntries != null)
			{
				foreach (DictionaryEntry entryItem in allEntries)
				{
					FileEntry entry = entryItem.Value as FileEntry;
					if (entry == null) continue;

					if (!includeFolders && entry.IsDirectory) continue;

					// An entry counts as removed when the project cannot find it, except for the
					// entry whose path is the project itself.
					if (project.FindResource(entry.FullPath) == null && project.URI != entry.FullPath)
						removed.Add(entry.FullPath);
				}
			}
			return removed.ToArray(typeof(string)) as string[];
		}

		/// <summary>
		/// Get nodes in folder that are not in the Cvs filesystem
		/// </summary>
		public static IWorkspaceNode[] GetNewWorkspaceNodes(IFolder folder, bool includeFolders)
		{
			IProject project = folder.Project;
			DirectoryInfo dirInfo = new DirectoryInfo(folder.URI);
			ArrayList newChildren = new ArrayList();

			FileEntries allEntries = null;
			try
			{
				allEntries = FileEntries.Load(dirInfo);
			}
			catch(Exception e)
			{
				string m = e.StackTrace;
			}
			ArrayList children = new ArrayList();
			children.AddRange(folder.Files);
			if (includeFolders)
				children.AddRange(folder.Folders);

			// Without readable metadata, every child is reported as new.
			if (allEntries == null)
			{	// something new happened!
				newChildren.AddRange(children);
			}
			else
			{
				// get only those that are not in the Cvs filesystem
				int n = children.Count;
				for (int i=0; i<n; ++i)
				{
					FileEntry entry = (allEntries == null) ? null : allEntries[((IWorkspaceNode)children[i]).URI];
					if (entry == null)
						newChildren.Add(children[i]);
				}
			}
			return newChildren.ToArray(typeof(IWorkspaceNode)) as IWorkspaceNode[];
		}

		/// <summary>
		/// Determines the file type of the given file. This is performed by the 
		/// file's extension and checking the Cvs File types registry.
		/// </summary>
		public static IFileTypeDescriptor GetFileTypeDescriptor(string strFileName)
		{
			if (string.IsNullOrEmpty(strFileName)) return null;
			string fileExtension = new Path(strFileName).FileExtension;
			if (string.IsNullOrEmpty(fileExtension)) return null;	// strFileName has no extension
			return CvsCorePlugin.Instance.GetFileTypesRegistry().Find(fileExtension);
		}

		public static MyCvs.FileType GetFileType(string strFileName)
		{
			IFileTypeDescriptor fileTypeDescriptor = GetFileTypeDescriptor(strFileName);
			// Files with no extension or no registered type default to Binary.
			MyCvs.FileType fileType = MyCvs.FileType.Binary;
			if (fileTypeDescriptor != null)
			{
				switch (fileTypeDescriptor.Type)
				{
                    case FileTypeInfo.Binary:
						fileType = MyCvs.FileType.Binary;
						break;
                    case FileTypeInfo.TextUnicode:
						fileType = MyCvs.FileType.TextUnicode;
						break;
					case FileTypeInfo.Text:
						fileType = MyCvs.FileType.Text;
						break;
				}
			}
			return fileType;
		}

		/// <summary>
		/// Compares path first by the number of segments - so that the parent 
		/// paths are in the list before child paths. 
		/// 
		/// This is required because when you try to open a file when its project 
		/// is closed, it causes a project open which then realizes all files 
		/// in the project (this is the UI framework that is doing this). So 
		/// you end up with realized file's settings are not got. By getting folders 
		/// first, we can stop this.
		/// </summary>
		private static int ComparePaths(string path1, string path2) 
		{
			Path p1 = new Path(path1);
			Path p2 = new Path(path2);
			if (p1.SegmentCount < p2.SegmentCount)
				return -1;
			else if (p1.SegmentCount > p2.SegmentCount)
				return 1;
			else
				return String.Compare(path1, path2);
		}

		/// <summary>
		/// Filter out files of a given type. This method also sorts the 
		/// list by directory order - i.e. top directory first until bottom directory.
		/// </summary>
		public static string[] GetFilteredFiles(
            string[] allFiles, 
			MyCvs.FileType fileType, 
			bool recurse)
		{
			List<string> filteredList = new List<string>();
			int numFiles = allFiles.Length;
			for (int i=0; i<numFiles; ++i)
			{
				Path path = new Path(allFiles[i]);
				// Without recursion, only single-segment paths, that is names directly in the base
				// folder, are kept.
				if (!recurse && path.SegmentCount > 1)
				{	// only do non-recursive operations
					continue;
				}
				if (GetFileType(allFiles[i]) == fileType)
				{
					filteredList.Add(allFiles[i]);
				}
			}
			// sort for folders
			filteredList.Sort(new Comparison<string>(ComparePaths));
			return filteredList.ToArray();
		}

		/// <summary>
		/// Filter out files of a given type. 
		/// </summary>
		public static string[] GetFilteredFiles(
            string[] allFiles, 
			MyCvs.FileType fileType)
		{
			List<string> filteredList = new List<string>();
			int numFiles = allFiles.Length;
			for (int i=0; i<numFiles; ++i)
			{
				// The path is parsed here but not used, so this overload keeps files at every
				// depth.
				Path path = new Path(allFiles[i]);
				if (GetFileType(allFiles[i]) == fileType)
				{
					filteredList.Add(allFiles[i]);
				}
			}
			// sort for folders
			filteredList.Sort(new Comparison<string>(ComparePaths));
			return filteredList.ToArray();
		}
		#endregion
	}
}
