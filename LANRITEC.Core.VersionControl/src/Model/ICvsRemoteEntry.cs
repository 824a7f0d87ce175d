using System;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.CvsCore;

namespace LANRITEC.Core.VersionControl.Model
{
	/// <summary>
	/// A file or folder of a repository, as the repository view and the wizards browse it.
	/// </summary>
	public interface ICvsRemoteEntry : IAdaptable
	{
		string Name { get; }
		ICvsRemoteEntry Parent { get; }
		/// <summary>The path below the repository root, '/'-separated; empty for the root.</summary>
		string RepositoryRelativePath { get; }
		bool IsFolder { get; }
		bool Exists { get; }
		CvsConnectionString ConnectionString { get; }
		bool HasChildren { get; }
		/// <summary>The workspace node checked out from the entry, or null.</summary>
		IWorkspaceNode WorkspaceNode { get; }
		/// <summary>The listing entry the remote entry was made from; null for a repository root.</summary>
		ICvsEntry BaseEntry { get; }
	}

	public interface ICvsRemoteFolder : ICvsRemoteEntry
	{
		ICvsRemoteFile GetFile(string name);
		ICvsRemoteFolder GetFolder(string name);
		ICvsRemoteEntry GetChild(string path);
		/// <summary>Lists the folder in the repository and keeps what it holds.</summary>
		ICvsRemoteEntry[] RetrieveChildren(IProgressMonitor monitor);
		CvsTag Tag { get; }
		bool IsCvsRoot { get; }
		bool Expandable { get; }
		/// <summary>True when the folder holds a project (a .amproject file).</summary>
		bool IsProjectFolder { get; }
		/// <summary>Forgets what the folder holds, so that it is listed again.</summary>
		void RemoveAllChildren();
	}

	public interface ICvsRemoteFile : ICvsRemoteEntry
	{
		string Revision { get; }
	}

	/// <summary>
	/// A tag of the repository (a named revision of a folder).
	/// </summary>
	public class CvsTag
	{
	}

	/// <summary>
	/// Name, parent and listing entry of a remote file or folder.
	/// </summary>
	public abstract class CvsRemoteEntry : ICvsRemoteEntry
	{
		private ICvsRemoteFolder parent;
		private string name;
		private ICvsEntry baseEntry;

		protected CvsRemoteEntry(ICvsRemoteFolder parent, string name, ICvsEntry baseEntry)
		{
			this.parent = parent;
			this.name = name;
			this.baseEntry = baseEntry;
		}

		public virtual string Name
		{
			get { return name; }
		}

		public ICvsRemoteEntry Parent
		{
			get { return parent; }
		}

		public ICvsEntry BaseEntry
		{
			get { return baseEntry; }
		}

		public abstract string RepositoryRelativePath { get; }
		public abstract bool IsFolder { get; }
		public abstract bool Exists { get; }
		public abstract CvsConnectionString ConnectionString { get; }
		public abstract bool HasChildren { get; }
		public abstract IWorkspaceNode WorkspaceNode { get; }

		public object GetAdapter(Type adapterType)
		{
			return Platform.AdapterManager.GetAdapter(this, adapterType);
		}

		public override string ToString()
		{
			return name;
		}
	}
}
