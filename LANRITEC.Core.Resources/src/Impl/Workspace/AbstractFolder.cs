/*
 * Keeps a folder's child nodes in one ordered list and answers lookups over it. The typed arrays
 * filter that list again on every read. Path-based lookups turn the path into an OS string and all
 * end in FindResource(string, flags), which resolves the location against this folder's URI and
 * walks down through matching subfolders. AddChild, RemoveChild and Children let other code in
 * this assembly build and rearrange the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// A folder of a project with the folders and files listed under it.
	/// </summary>
	public abstract class AbstractFolder : WorkspaceNode, IFolder
	{
		/// <summary>
		/// Order is kept: Folders, Files and Resources return children in list order, and
		/// AddChild's index counts positions in this list.
		/// </summary>
		private List<WorkspaceNode> children = new List<WorkspaceNode>();

		protected AbstractFolder(IWorkspaceNode parent) : base(parent)
		{
		}

		[Browsable(false)]
		public abstract IProject Project { get; }

		[Browsable(false)]
		public IFolder ParentFolder
		{
			get { return Parent as IFolder; }
		}

		[Browsable(false)]
		public IFolder[] Folders
		{
			// A new array is built on every read, so changing it never changes the folder.
			get { return children.FindAll(n => n is IFolder).ConvertAll(n => (IFolder)n).ToArray(); }
		}

		[Browsable(false)]
		public IFile[] Files
		{
			get { return children.FindAll(n => n is IFile).ConvertAll(n => (IFile)n).ToArray(); }
		}

		[Browsable(false)]
		public IWorkspaceNode[] Resources
		{
			get { return children.ConvertAll(n => (IWorkspaceNode)n).ToArray(); }
		}

		public IFile FindFile(string uri)
		{
			return FindResource(uri) as IFile;
		}

		public IFile FindFile(IPath path)
		{
			// A null path gives null instead of reaching the string lookup.
			return path == null ? null : FindFile(path.ToOSString());
		}

		public IFolder FindFolder(string uri)
		{
			return FindResource(uri) as IFolder;
		}

		public IWorkspaceNode FindResource(string uri)
		{
			// By default a folder also counts as a match and the search goes through every level.
			return FindResource(uri, ResourceFlags.TagFolder | ResourceFlags.HandleAll);
		}

		public IWorkspaceNode FindResource(IPath path)
		{
			return path == null ? null : FindResource(path.ToOSString());
		}

		public IWorkspaceNode FindResource(IPath path, ResourceFlags flags)
		{
			return path == null ? null : FindResource(path.ToOSString(), flags);
		}

		/// <summary>
		/// The file (or, with <see cref="ResourceFlags.TagFolder"/>, also the folder) at a location,
		/// absolute or relative to this folder; <see cref="ResourceFlags.HandleAll"/> searches every
		/// level below, otherwise only the direct children.
		/// </summary>
		public IWorkspaceNode FindResource(string uri, ResourceFlags flags)
		{
			if (string.IsNullOrEmpty(uri))
				return null;
			// Relative locations are resolved against this folder's URI, so the comparisons below
			// all use one absolute form.
			string target = ResourcePaths.Absolute(URI, uri);
			foreach (WorkspaceNode child in children)
			{
				if (ResourcePaths.Same(child.URI, target))
				{
					// The first child whose URI equals the target ends the search; a folder found
					// without TagFolder gives null rather than a further search.
					if (child is IFile || (flags & ResourceFlags.TagFolder) != 0)
						return child;
					return null;
				}
				AbstractFolder folder = child as AbstractFolder;
				// Only the first subfolder whose URI is a prefix of the target is entered, and its
				// answer is returned even when null; for a target a/b/c.txt the search enters a/b
				// and never checks the siblings after it.
				if (folder != null && (flags & ResourceFlags.HandleAll) != 0 && ResourcePaths.IsPrefix(folder.URI, target))
					return folder.FindResource(target, flags);
			}
			return null;
		}

		internal List<WorkspaceNode> Children
		{
			get { return children; }
		}

		internal void AddChild(WorkspaceNode node, int index)
		{
			// The parent link is set before insertion; the node is not taken out of any other
			// folder here.
			node.SetParent(this);
			// An index outside 0..Count, such as -1, appends: with 3 children, index 3 also
			// appends and index 1 puts the node second.
			if (index < 0 || index > children.Count)
				children.Add(node);
			else
				children.Insert(index, node);
		}

		internal int RemoveChild(WorkspaceNode node)
		{
			int index = children.IndexOf(node);
			if (index >= 0)
				children.RemoveAt(index);
			// Returns the old position, or -1 when the node was not a child, so it can later go
			// back to the same place through AddChild.
			return index;
		}

		/// <summary>
		/// All files at every level below this folder.
		/// </summary>
		internal void CollectFiles(List<IFile> files)
		{
			// Depth first in list order: a subfolder's files come at its position, before the
			// siblings after it.
			foreach (WorkspaceNode child in children)
			{
				if (child is IFile)
					files.Add((IFile)child);
				else if (child is AbstractFolder)
					((AbstractFolder)child).CollectFiles(files);
			}
		}
	}
}
