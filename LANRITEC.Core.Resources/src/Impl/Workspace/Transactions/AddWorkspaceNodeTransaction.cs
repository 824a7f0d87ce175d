using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace.Transactions
{
	/// <summary>
	/// Adds a project to the workspace, or a folder or file that is on disk to a project or folder.
	/// Nothing on disk is changed; undo takes the node out again.
	/// </summary>
	public class AddWorkspaceNodeTransaction : AbstractWorkspaceNodeTransaction
	{
		private string uri;
		private string typeName;
		private IWorkspaceNode parent;
		private int index = -1;

		/// <param name="uri">The location: a project file or folder, a folder or a file.</param>
		/// <param name="typeName">The full name of IProject, IFolder or IFile.</param>
		public AddWorkspaceNodeTransaction(string name, string uri, string typeName, IWorkspaceNode parent) : base(name)
		{
			this.uri = uri;
			this.typeName = typeName;
			this.parent = parent;
		}

		/// <summary>
		/// Adds a node made elsewhere, such as a project from <see cref="IWorkspace.CreateProject"/>.
		/// </summary>
		public AddWorkspaceNodeTransaction(string name, IWorkspaceNode node, IWorkspaceNode parent) : base(name)
		{
			this.workspaceNode = node;
			this.parent = parent;
		}

		/// <summary>
		/// Adds the node; false (and no undo step) when it is already there.
		/// </summary>
		/// <exception cref="CoreException">The location does not exist or lies outside the project.</exception>
		public override bool Execute()
		{
			if (workspaceNode == null)
			{
				IWorkspaceNode existing;
				workspaceNode = CreateNode(out existing);
				if (workspaceNode == null)
				{
					workspaceNode = existing;
					return false;
				}
			}
			else if (index < 0 && IsAttached((WorkspaceNode)workspaceNode))
				return false;
			index = Attach((WorkspaceNode)workspaceNode, parent, index);
			return base.Execute();
		}

		public override bool Unexecute()
		{
			Detach((WorkspaceNode)workspaceNode);
			return base.Unexecute();
		}

		private bool IsAttached(WorkspaceNode node)
		{
			return node is XmlProject ? Array.IndexOf(TheWorkspace.Projects, node) >= 0 : ParentFolder(parent).Children.Contains(node);
		}

		/// <summary>
		/// The new node, or null with <paramref name="existing"/> set when the location is already in
		/// the parent.
		/// </summary>
		private WorkspaceNode CreateNode(out IWorkspaceNode existing)
		{
			existing = null;
			if (typeName == typeof(IProject).FullName)
			{
				XmlProject project = TheWorkspace.OpenProject(uri, null);
				if (Array.IndexOf(TheWorkspace.Projects, project) >= 0)
				{
					existing = project;
					return null;
				}
				return project;
			}

			AbstractFolder folder = ParentFolder(parent);
			XmlProject owner = (XmlProject)folder.Project;
			existing = folder.FindResource(uri, ResourceFlags.TagFolder);
			if (existing != null)
				return null;
			bool isFolder = typeName == typeof(IFolder).FullName;
			string full = ResourcePaths.Full(uri);
			if (isFolder ? !System.IO.Directory.Exists(full) : !System.IO.File.Exists(full))
				throw new CoreException(ResourcesPlugin.CreateError(4, ResourcesPlugin.Message.Format("Transaction.NotFound", full), null));
			string path = ResourcePaths.Relative(owner.Location, full);
			if (string.IsNullOrEmpty(path))
				throw new CoreException(ResourcesPlugin.CreateError(5, ResourcesPlugin.Message.Format("Transaction.OutsideProject", full, owner.Name), null));
			return isFolder ? (WorkspaceNode)new RelativeFolder(owner, folder, path) : new RelativeFile(owner, folder, path);
		}
	}
}
