/*
 * Pastes as a transaction that can be undone and redone. Execute finds the source once, copies or
 * moves its data on disk, builds the new node once and attaches it under parent; a cut also
 * detaches the source. The source and the built node are kept, so a redo repeats only the disk
 * work and the attaching. Unexecute detaches the new node, moves the data back or deletes the
 * copy, and reattaches the source at its old index.
 */
using System;
using System.IO;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace.Transactions
{
	/// <summary>
	/// Pastes a copied or cut project, folder or file at a new location: the data is copied (moved for
	/// a cut) on disk and the new node is added; a cut also takes the old node out. Undo reverses both.
	/// </summary>
	public class PasteWorkspaceNodeTransaction : AbstractWorkspaceNodeTransaction
	{
		private IWorkspaceNode parent;
		private WorkspaceClipboardData data;
		private string newURI;
		/// <summary>
		/// Found on the first Execute and kept, together with its old parent and index, for undo
		/// and redo.
		/// </summary>
		private WorkspaceNode source;
		private IWorkspaceNode sourceParent;
		/// <summary>
		/// Stays -1 until a source is detached; Unexecute reattaches the source only when it is 0
		/// or more.
		/// </summary>
		private int sourceIndex = -1;
		/// <summary>
		/// Position under parent: -1 appends on the first Execute, and later runs reuse the index
		/// that Attach returned.
		/// </summary>
		private int index = -1;

		/// <param name="parent">The workspace, project or folder that takes the node.</param>
		/// <param name="newURI">The new location (the new .amproject file for a project).</param>
		public PasteWorkspaceNodeTransaction(string name, IWorkspaceNode parent, WorkspaceClipboardData data, string newURI) : base(name)
		{
			this.parent = parent;
			this.data = data;
			this.newURI = ResourcePaths.Full(newURI);
		}

		private bool IsCut
		{
			// Every operation other than clipboardCopy counts as a cut.
			get { return data.ClipboardOperation != ClipboardOperation.clipboardCopy; }
		}

		public override bool Execute()
		{
			if (source == null)
			{
				source = FindSource();
				if (source == null)
					return false;
			}
			// A project's location is copied into the directory of the new project file; other
			// nodes go straight to newURI.
			bool isProject = source is XmlProject;
			string from = isProject ? ((XmlProject)source).Location : source.URI;
			string to = isProject ? System.IO.Path.GetDirectoryName(newURI) : newURI;
			// A cut folder or file is detached before its data moves. A cut project is copied
			// instead, and its old node is detached only after the new project is attached, so its
			// old files stay on disk.
			if (IsCut && !isProject)
			{
				sourceParent = source.Parent;
				sourceIndex = Detach(source);
				Move(from, to, source is IFolder);
			}
			else
				Copy(from, to);

			// Built only on the first run; a redo attaches the same node again.
			if (workspaceNode == null)
				workspaceNode = CreateNode(isProject);
			index = Attach((WorkspaceNode)workspaceNode, parent, index);
			if (IsCut && isProject)
			{
				sourceParent = source.Parent;
				sourceIndex = Detach(source);
			}
			return base.Execute();
		}

		public override bool Unexecute()
		{
			Detach((WorkspaceNode)workspaceNode);
			bool isProject = source is XmlProject;
			string from = isProject ? ((XmlProject)source).Location : source.URI;
			string to = isProject ? System.IO.Path.GetDirectoryName(newURI) : newURI;
			// A moved folder or file goes back to its old place; otherwise the pasted copy is
			// deleted, a directory with everything under it.
			if (IsCut && !isProject)
				Move(to, from, source is IFolder);
			else if (Directory.Exists(to))
				Directory.Delete(to, true);
			else if (File.Exists(to))
				File.Delete(to);
			if (sourceIndex >= 0)
				Attach(source, sourceParent, sourceIndex);
			return base.Unexecute();
		}

		private WorkspaceNode FindSource()
		{
			// A project is found by its own URI, any other node inside the project named by
			// ParentProjectURI; null from either makes Execute return false.
			XmlWorkspace workspace = TheWorkspace;
			if (data.Type == typeof(IProject).FullName)
				return workspace.FindProject(data.URI) as XmlProject;
			XmlProject project = workspace.FindProject(data.ParentProjectURI) as XmlProject;
			return project == null ? null : project.FindNode(data.URI) as WorkspaceNode;
		}

		/// <summary>
		/// The pasted node; a folder gets copies of the source's listed folders and files with their
		/// persistent properties.
		/// </summary>
		private WorkspaceNode CreateNode(bool isProject)
		{
			if (isProject)
			{
				// Opened from the new file, named after the last part of its location and saved at
				// once.
				XmlProject project = TheWorkspace.OpenProject(newURI, null);
				project.Name = System.IO.Path.GetFileName(project.Location);
				project.Save(null);
				return project;
			}
			AbstractFolder folder = ParentFolder(parent);
			XmlProject owner = (XmlProject)folder.Project;
			// An empty relative path means newURI lies outside the owning project, which is raised
			// as an error and no node is built.
			string path = ResourcePaths.Relative(owner.Location, newURI);
			if (string.IsNullOrEmpty(path))
				throw new CoreException(ResourcesPlugin.CreateError(5, ResourcesPlugin.Message.Format("Transaction.OutsideProject", newURI, owner.Name), null));
			return Clone(source, owner, folder, path);
		}

		private static WorkspaceNode Clone(WorkspaceNode node, XmlProject owner, AbstractFolder parent, string path)
		{
			WorkspaceNode copy;
			if (node is AbstractFolder)
			{
				// Every folder becomes a RelativeFolder and every other node a RelativeFile.
				RelativeFolder folder = new RelativeFolder(owner, parent, path);
				foreach (WorkspaceNode child in ((AbstractFolder)node).Children)
				{
					string name = System.IO.Path.GetFileName(child.URI);
					// Child paths add the child's file name: path docs and a child URI ending in
					// a.txt give docs/a.txt.
					folder.AddChild(Clone(child, owner, folder, path + "/" + name), -1);
				}
				copy = folder;
			}
			else
				copy = new RelativeFile(owner, parent, path);
			foreach (string name in node.PersistentPropertyNames)
				copy.SetPersistentProperty(name, node.GetPersistentProperty(name));
			return copy;
		}

		private static void Move(string from, string to, bool isFolder)
		{
			if (isFolder)
				Directory.Move(from, to);
			else
				File.Move(from, to);
		}

		private static void Copy(string from, string to)
		{
			if (File.Exists(from))
			{
				File.Copy(from, to, true);
				return;
			}
			// A directory is merged into the target: it is created if missing, same-named files
			// are overwritten and subdirectories are copied recursively.
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, System.IO.Path.Combine(to, System.IO.Path.GetFileName(file)), true);
			foreach (string dir in Directory.GetDirectories(from))
				Copy(dir, System.IO.Path.Combine(to, System.IO.Path.GetFileName(dir)));
		}
	}
}
