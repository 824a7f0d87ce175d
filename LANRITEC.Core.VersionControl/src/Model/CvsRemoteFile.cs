/*
 * A file entry in the remote CVS tree: a leaf that takes its name and revision from a listing
 * entry, and its connection settings and path from its parent folder. It has no children and no
 * workspace node, and the log queries return null.
 */
using System;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Util;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.VersionControl.Model
{
	public class CvsRemoteFile : CvsRemoteEntry, ICvsRemoteFile
	{
		#region --------- 								Members						-------
		private string revision = string.Empty;
		#endregion -------- 								Members	end					-------
		
		public CvsRemoteFile(ICvsRemoteFolder parent, ICvsEntry entry) : base(parent, entry.Name, entry)
		{
			this.revision = entry.Version;
		}

		/// <summary>
		/// Changes this object's revision and returns the same instance, so every holder of it sees
		/// the new revision.
		/// </summary>
		public CvsRemoteFile ToRevision(string revision)
		{
			this.revision = revision;
			return this;
		}

		public virtual string Revision
		{
			get
			{
				return revision;
			}
		}
		
		public virtual ICvsLogEntry GetLogEntry(IProgressMonitor monitor)
		{
			return null;
		}
		
		public virtual ICvsLogEntry[] GetLogEntries(IProgressMonitor monitor)
		{
			return null;
		}
		
		public override bool IsFolder
		{
			get
			{
				return false;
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
		/// Parent path and name joined with "/", so parent "src" and name "a.txt" give "src/a.txt".
		/// </summary>
		public override string RepositoryRelativePath
		{
			get
			{
				string parentPath = Parent.RepositoryRelativePath;
				return parentPath + "/" + Name;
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
				return Parent.ConnectionString;
			}
		}
		
		public override bool HasChildren
		{
			get
			{
				return false;
			}
		}
	}
}
