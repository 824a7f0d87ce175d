/*
 * A folder in the remote CVS tree, either a root holding its own connection settings or a child
 * inheriting them from its parent. RetrieveChildren runs one ListCommand from this folder, turns
 * each listed entry into a remote folder or file placed under the right parent, marks every folder
 * it creates as loaded, and then prunes empty folders. Lookups such as FindChild, GetFolder and
 * IsProjectFolder work only on children already cached, without contacting the server. The root
 * also owns a mutex that descendants reach through SyncRoot.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.Core.VersionControl.Util;
using LANRITEC.Core.Runtime.ProgressMonitors;

namespace LANRITEC.Core.VersionControl.Model
{
	public class CvsRemoteFolder : CvsRemoteEntry, ICvsRemoteFolder
	{
		#region --------- 							Members					-------
		
		/// <summary>
		/// Null means never loaded, while an empty list means loaded and empty; HasChildren and
		/// RemoveEmptyFolders treat the two differently.
		/// </summary>
		private	List<ICvsRemoteEntry>	children				= null;
		private CvsConnectionString		connectionString		= null;
		private	bool					isRoot					= false;
		private	bool					hasCachedChildren		= false;

		private	Mutex					mutex					= null;
		
		private	IStatus					status					= Status.OK;
		#endregion ------ 							Members end				-------		
		
		#region 	-------						Constructors 				-------
		
		/// <summary>
		/// Root constructor: the display form of the connection string becomes the folder's name,
		/// and only a root gets a mutex.
		/// </summary>
		public CvsRemoteFolder(ICvsRemoteFolder parent, CvsConnectionString connectionString) : base(parent, connectionString.DisplayString(), null)
		{
			this.connectionString = connectionString;
			isRoot = true;
			mutex = new Mutex();
		}
		
		public CvsRemoteFolder(ICvsRemoteFolder parent, ICvsEntry cvsEntry) : base(parent, cvsEntry.Name, cvsEntry)
		{
			
		}
		
		/// <summary>
		/// Adds itself to the parent's children, creating the parent's list if needed.
		/// </summary>
		public CvsRemoteFolder(CvsRemoteFolder parent, string name) : base(parent, name, null)
		{
			if(parent != null)
			{
				if(parent.children == null)
					parent.children = new List<ICvsRemoteEntry>();
					
				parent.children.Add(this);
			}
		}
		
		#endregion -------					Constructors end			-------
		#region 	-------					Properties			 		-------
		
		public virtual CvsTag Tag
		{
			get
			{
				return null;
			}
		}
		
		public virtual bool Expandable
		{
			get
			{
				return true;
			}
		}
		
		public IStatus LastStatus
		{
			get
			{
				return status;
			}
		}

		#endregion ----					Properties			 		-------
		#region <<<-------					Methods						-------
		/// <summary>
		/// Progress is split evenly between the listing and the conversion. If the listing fails,
		/// children stays an empty list and the failure is kept in LastStatus.
		/// </summary>
		internal ICvsRemoteEntry[] RetrieveChildren(IProgressMonitor monitor, int recurseLevel)
		{
			// remove all children
			children = new List<ICvsRemoteEntry>();
			
			using(DisposableTask task = new DisposableTask(monitor, CvsCorePlugin.Message.Format("RemoteFolder.Retrieve"), 100))
			{
				// Round-trips through the storage form so the command works on its own copy of the
				// settings.
				CvsConnectionString connectionString = CvsConnectionString.Create(ConnectionString.ToString());
				ListCommand listCommand = new ListCommand(connectionString, this.RepositoryRelativePath, true);
				status = listCommand.Execute(new InfiniteSubProgressMonitor(monitor, 50));
	
				if(status.IsOK)
				{			
					// Convert CVS entries into ICvsRemoteEntry ( CvsRemote[Folders | Files] )
					ICvsEntry[] entries = listCommand.Entries;
					int entriesLength = entries.Length;
					string remoteDir = "";
					
					CvsRemoteFolder currentFolder = this;
					
					currentFolder.children = new List<ICvsRemoteEntry>();	
					currentFolder.hasCachedChildren = true;
					
					Dictionary<string, CvsRemoteFolder> remoteFolders	= new Dictionary<string, CvsRemoteFolder>();
					remoteFolders[remoteDir] = currentFolder;
				
					IProgressMonitor subTask = ProgressMonitor.SubMonitorFor(monitor, 50);
					
					using(DisposableTask initializationTask = new DisposableTask(subTask, "", entriesLength))	
					{
						for(int i=0; i<entriesLength; i++)
						{
							ICvsEntry entry = entries[i];
							
							string newRemoteDir = entry.RelativePath;
							
							// For a non-root folder, paths are made relative to it: with Name
							// "src", "src" becomes "" and "src/util" becomes "util"; other paths
							// are kept as they are.
							if(!IsCvsRoot)
								newRemoteDir = newRemoteDir == Name ? String.Empty : 
									entry.RelativePath.StartsWith(Name) ? entry.RelativePath.Substring(Name.Length + 1) : entry.RelativePath;
							
							if(newRemoteDir != remoteDir)
							{
								remoteDir = newRemoteDir;
								// The directory must already have been registered when its folder
								// entry was processed, so the listing has to report a directory
								// before the entries inside it; otherwise the dictionary lookup
								// throws.
								currentFolder = remoteFolders[remoteDir];
							}
							
							ICvsRemoteEntry remoteEntry = entry.IsDirectory ? new CvsRemoteFolder(currentFolder, entry) : (ICvsRemoteEntry) new CvsRemoteFile(currentFolder, entry);
						
							if(remoteEntry.IsFolder)
							{
								CvsRemoteFolder remoteFolder = remoteEntry as CvsRemoteFolder;
								string remoteEntryPath = (remoteDir == null || remoteDir.Length == 0) ? entry.Name : remoteDir + "/" + entry.Name;
								
								remoteFolders[remoteEntryPath] = remoteFolder;
								
								// New folders start with an empty, cached list so they count as
								// loaded and RemoveEmptyFolders can prune them if nothing is
								// added.
								remoteFolder.children = new List<ICvsRemoteEntry>();
								remoteFolder.hasCachedChildren = true;
							}
							
							currentFolder.children.Add(remoteEntry);
							
							subTask.AddWorked(1);
						}	
					}
				}
			}
			
			RemoveEmptyFolders(this);
			
			return children.ToArray();
		}

		/// <summary>
		/// Works post-order: children are pruned first, so a folder holding only empty folders
		/// becomes empty and is removed too. Folders with a null list, never loaded, are kept.
		/// Iterates over a copy because it removes from folder.children.
		/// </summary>
		public void RemoveEmptyFolders(CvsRemoteFolder folder)
		{
			if(folder == null || folder.children == null)
				return;
				
			List<ICvsRemoteEntry> list = new List<ICvsRemoteEntry>();
			
			list.AddRange(folder.children);
			
			foreach(ICvsRemoteEntry child in list)
			{
				if(child is CvsRemoteFolder)
				{
					CvsRemoteFolder childFolder = (CvsRemoteFolder) child;
					RemoveEmptyFolders(childFolder);
					
					if(childFolder.children != null && childFolder.children.Count == 0)
						folder.children.Remove(childFolder);	
				}
			}
		}
		
		public virtual ICvsRemoteEntry[] RetrieveChildren(IProgressMonitor monitor)
		{
			RetrieveChildren(monitor, 2);
			hasCachedChildren = true;
			return children.ToArray();
		}
		
		/// <summary>
		/// Only the first child with the name is checked; if it is a file, null is returned even
		/// when a later child is a folder of that name.
		/// </summary>
		public virtual ICvsRemoteFolder GetFolder(string name)
		{
			if(children == null) return null;
			
			int i,
				size = children.Count;
				
			for (i = 0; i < size; i++)
			{
				if (name == children[i].Name)
				{
					break;
				}
			}
			
			return i < size ? children[i] as ICvsRemoteFolder : null;
		}		
		
		public virtual ICvsRemoteFile GetFile(string name)
		{
			if(children == null) return null;
			
			int i,
				size = children.Count;
				
			for (i = 0; i < size; i++)
			{
				if (name == children[i].Name)
				{
					break;
				}
			}
			
			return i < size ? children[i] as ICvsRemoteFile : null;
		}

		/// <summary>
		/// Compares against each child's full repository-relative path, not its name.
		/// </summary>
		public virtual ICvsRemoteEntry GetChild(string path)
		{
			if(children == null) return null;
			
			int i,
				size = children.Count;
				
			for (i = 0; i < size; i++)
			{
				if (path == children[i].RepositoryRelativePath)
				{
					break;
				}
			}
			
			return i < size ? children[i] : null;
		}
		
		/// <summary>
		/// Follows parents up to the folder built with a connection string; null if the chain
		/// reaches a non-CvsRemoteFolder parent or ends first.
		/// </summary>
		public virtual CvsRemoteFolder CvsRoot
		{
			get
			{
				if(this.IsCvsRoot)
					return this;
					
				CvsRemoteFolder remoteParent = Parent as CvsRemoteFolder;
				
				return remoteParent == null ? null : remoteParent.CvsRoot;
			}
		}
		
		/// <summary>
		/// Walks down from the CVS root, not from this folder, one "/"-separated segment at a time
		/// through cached children only: "a/b" finds child "a" of the root, then "b" inside it. A
		/// missing segment, an empty segment such as one from a leading or doubled "/", or an
		/// unloaded folder yields null.
		/// </summary>
		public ICvsRemoteEntry FindChild(string path)
		{
			CvsRemoteFolder root = this.CvsRoot;
			
			if(root == null || String.IsNullOrEmpty(path))
				return null;
				
			string[] sPath = path.Split('/');
			
			int end = sPath.Length;
			
			ICvsRemoteEntry[] children = null;
			ICvsRemoteEntry remoteEntry = root;
			
			for(int x = 0; x < end; x++)
			{
				children = remoteEntry is CvsRemoteFolder ? (remoteEntry as CvsRemoteFolder).CachedChildren : null;
				remoteEntry = null;
				
				if(children == null || String.IsNullOrEmpty(sPath[x])) 
					break;
				
				int i		= 0,
					length	= children.Length;
				
				while(i < length && remoteEntry == null)
				{
					
					if(children[i].Name == sPath[x])
						remoteEntry = children[i];
					
					i++;	
				}
			}
			
			return remoteEntry;
		}
		
		/// <summary>
		/// Builds the repository path of the node's folder, appends the file name with extension or
		/// the project's last URI segment, then resolves it with FindChild.
		/// </summary>
		public ICvsRemoteEntry GetRemoteEntry(IWorkspaceNode node)
		{
			if(node == null)
				return null;
			
			IFolder realFolder	= node is IProject ? (node as IProject).RootFolder : node is IFile ? (node as IFile).ParentFolder : node as IFolder;
			string relativeRemotePath = CvsManager.GetCvsPath(realFolder);
			
			if(node is IFile)
				relativeRemotePath += "/" + (node as IFile).Name + (node as IFile).FileExtension;
			else if(node is IProject)
				relativeRemotePath += '/' + new Path((node as IProject).URI).LastSegment;
			
			return FindChild(relativeRemotePath);
		}
		
		/// <summary>
		/// True when a directly cached file child has the same extension as ".amproject", compared
		/// case-insensitively; false if the children are not loaded.
		/// </summary>
		public virtual bool IsProjectFolder
		{
			get
			{
				if(children == null) return false;
				
				int i,
					size = children.Count;
					
				for (i = 0; i < size; i++)
				{
					CvsRemoteFile file = children[i] as CvsRemoteFile;
					
					if(file == null || file.Name == null || file.Name.Length == 0)
						continue;
				
					Path	path = new Path(file.Name);
					string	fileExtension = path.FileExtension != null ? path.FileExtension.ToUpperInvariant() : string.Empty;
					string	projectFileExtension = new Path(".amproject").FileExtension.ToUpperInvariant();
					
					if(projectFileExtension == fileExtension)
						break;
				}
				
				return i < size;
			}
		}
		
		public virtual bool IsCvsRoot
		{
			get
			{
				return isRoot;
			}
		}
		
		public virtual void RemoveAllChildren()
		{
			this.children = null;
			this.hasCachedChildren = false;
		}
		
		public override bool IsFolder
		{
			get
			{
				return true;
			}
		}
		
		public override IWorkspaceNode WorkspaceNode
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// The root has an empty path; otherwise parent path and name are joined with exactly one
		/// "/", and a parent path that is empty or "." yields just the name. Parent "a/" and name
		/// "/b" give "a/b".
		/// </summary>
		public override string RepositoryRelativePath
		{
			get
			{
				if(IsCvsRoot)
					return string.Empty;
				
				string	parentPath = Parent == null ? string.Empty : Parent.RepositoryRelativePath;
				string	name = Name;
				
				if(parentPath.Length == 0 || parentPath.Equals("."))
					return name;
				else if(parentPath.EndsWith("/"))
				{
					if(name.StartsWith("/"))
						return parentPath + name.Substring(1);
					else 
						return parentPath + name;
				}
				else if (name.StartsWith("/"))
						return parentPath + name;
				else return parentPath + "/" + name;
			}
		}
		
		public override bool Exists
		{
			get
			{
				return true;
			}
		}
		
		public override CvsConnectionString ConnectionString
		{
			get
			{
				return connectionString != null ? connectionString : Parent.ConnectionString;
			}
		}
		
		/// <summary>
		/// Unloaded folders report true so they can be offered for expansion; loaded ones report
		/// true only when non-empty.
		/// </summary>
		public override bool HasChildren
		{
			get
			{
				return children == null || children.Count > 0;
			}
		}
		
		public virtual ICvsRemoteEntry[] CachedChildren
		{
			get
			{
				return children == null ? new ICvsRemoteEntry[] {} : children.ToArray();
			}
		}
		
		public virtual bool HasCachedChildren
		{
			get
			{
				return this.hasCachedChildren;
			}
		}
		
		/// <summary>
		/// Only the root creates a mutex, so other folders climb the parent chain to reach the
		/// root's one.
		/// </summary>
		protected Mutex SyncRoot
		{
			get
			{
				return mutex == null ? (Parent as CvsRemoteFolder).SyncRoot : mutex;
			}
		}
		#endregion
	}
}
