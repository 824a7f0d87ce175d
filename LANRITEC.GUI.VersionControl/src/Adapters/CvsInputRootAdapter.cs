/*
 * Serves as the hidden root of the repository browser tree, whose children are one CvsRemoteFolder
 * per known repository string stored in RepositorySettings. RetrieveChildren discards and rebuilds
 * the list and the lookup table on each call, so the tree reflects the settings at that moment.
 * Apart from the child list the adapter carries no repository data, so its lookups, tag,
 * connection string and parent come back null or empty.
 */
using System.Collections.Generic;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Model;
using LANRITEC.GUI.VersionControl.Views;

namespace LANRITEC.GUI.VersionControl.Adapters {
	internal class CvsInputRootAdapter : ICvsRemoteFolder {
		#region Private Variables
		List<ICvsRemoteEntry> children = new List<ICvsRemoteEntry>();
		/// <summary>
		/// Keys each root folder by its connection string's ToString(), so two stored strings that
		/// yield the same text produce only one folder.
		/// </summary>
		private Dictionary<string, ICvsRemoteFolder> hash = new Dictionary<string, ICvsRemoteFolder>();
		#endregion

		public CvsInputRootAdapter() {
		}

		#region Private Methods
		private void Add(CvsConnectionString conn) {
			if (conn != null) {
				if (hash.ContainsKey(conn.ToString()))
					return;
				ICvsRemoteFolder root = new CvsRemoteFolder(this, conn);
				children.Add(root);
				hash[conn.ToString()] = root;
			}
		}
		private void Remove(ICvsRemoteFolder folder) {
			// Ignores folders that belong to another parent, so only roots created by Add are
			// dropped from both collections.
			if (folder == null || folder.Parent != this) {
				return;
			}
			CvsConnectionString conn = folder.ConnectionString;
			hash.Remove(conn.ToString());
			children.Remove(folder);
		}

		#endregion Private Methods

		public ICvsRemoteFile GetFile(string name) {
			return null;
		}
		public ICvsRemoteEntry[] RetrieveChildren(IProgressMonitor monitor) {
			children = new List<ICvsRemoteEntry>();
			hash = new Dictionary<string, ICvsRemoteFolder>();
			string[] strings = RepositorySettings.KnownRepositories;
			for (int i = 0, cnt = strings.Length; i < cnt; i++) {
				CvsConnectionString conn = CvsConnectionString.Create(strings[i]);
				// A stored string that CvsConnectionString.Create cannot parse is deleted from the
				// settings; Add then receives null and skips it.
				if (conn == null)
					RepositorySettings.RemoveKnownRepository(strings[i]);
				Add(conn);
			}
			return children.ToArray();
		}

		public CvsTag Tag {
			get {
				return null;
			}
		}
		public ICvsRemoteEntry GetChild(string path) {
			return null;
		}
		public ICvsRemoteFolder GetFolder(string name) {
			return null;
		}
		public bool IsCvsRoot {
			get {
				return false;
			}
		}
		public bool Expandable {
			get {
				return true;
			}
		}
		public bool IsProjectFolder {
			get {
				return false;
			}
		}
		public virtual void RemoveAllChildren() {
		}

		/// <summary>
		/// Reflects the last RetrieveChildren call, so it stays false until the first retrieval.
		/// </summary>
		public bool HasChildren {
			get {
				return children.Count > 0;
			}
		}
		public string RepositoryRelativePath {
			get {
				return string.Empty;
			}
		}
		public bool IsFolder {
			get {
				return true;
			}
		}
		public CvsConnectionString ConnectionString {
			get {
				return null;
			}
		}
		public IWorkspaceNode WorkspaceNode {
			get {
				return null;
			}
		}
		public string Name {
			get {
				return string.Empty;
			}
		}
		public bool Exists {
			get {
				return false;
			}
		}
		public ICvsRemoteEntry Parent {
			get {
				return null;
			}
		}
		public LANRITEC.Core.VersionControl.CvsCore.ICvsEntry BaseEntry {
			get {
				return null;
			}
		}
		public object GetAdapter(System.Type adapterType) {
			return Platform.AdapterManager.GetAdapter(this, adapterType);
		}


	}
}
