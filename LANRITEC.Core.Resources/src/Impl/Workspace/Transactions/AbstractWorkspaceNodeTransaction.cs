using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace.Transactions
{
	/// <summary>
	/// Base of the undoable changes of the workspace tree. After each step the project file (or the
	/// workspace's list of projects) is saved and the change is posted as a workspace event.
	/// </summary>
	public abstract class AbstractWorkspaceNodeTransaction : CommandBase
	{
		protected IWorkspaceNode workspaceNode;

		protected AbstractWorkspaceNodeTransaction(string name) : base(name)
		{
		}

		/// <summary>
		/// The node the transaction added, removed or pasted.
		/// </summary>
		public IWorkspaceNode WorkspaceNode
		{
			get { return workspaceNode; }
		}

		protected static XmlWorkspace TheWorkspace
		{
			get { return (XmlWorkspace)ResourcesPlugin.Workspace; }
		}

		/// <summary>
		/// Puts the node under its parent (the workspace for a project, else a folder) at
		/// <paramref name="index"/> (-1 for the end) and returns the index.
		/// </summary>
		protected static int Attach(WorkspaceNode node, IWorkspaceNode parent, int index)
		{
			XmlProject project = node as XmlProject;
			if (project != null)
			{
				index = ((XmlWorkspace)parent).AddProject(project, index);
				Changed(null, node, true);
			}
			else
			{
				AbstractFolder folder = ParentFolder(parent);
				folder.AddChild(node, index);
				index = folder.Children.IndexOf(node);
				Changed((XmlProject)folder.Project, node, true);
			}
			return index;
		}

		/// <summary>
		/// Takes the node from its parent and returns the index it had.
		/// </summary>
		protected static int Detach(WorkspaceNode node)
		{
			int index;
			XmlProject project = node as XmlProject;
			if (project != null)
			{
				index = ((XmlWorkspace)project.Workspace).RemoveProject(project);
				Changed(null, node, false);
			}
			else
			{
				AbstractFolder folder = (AbstractFolder)node.Parent;
				index = folder.RemoveChild(node);
				Changed((XmlProject)folder.Project, node, false);
			}
			return index;
		}

		/// <summary>
		/// The folder that takes the children of a project or folder.
		/// </summary>
		protected static AbstractFolder ParentFolder(IWorkspaceNode parent)
		{
			return (AbstractFolder)(parent is IProject ? ((IProject)parent).RootFolder : parent);
		}

		/// <summary>
		/// Saves the project (or, for null, the workspace's list) and posts the change.
		/// </summary>
		protected static void Changed(XmlProject project, IWorkspaceNode node, bool added)
		{
			XmlWorkspace workspace = TheWorkspace;
			if (project != null)
				project.Save(null);
			else
				workspace.SaveList();
			if (added)
				workspace.EnqueueAddition(node);
			else
				workspace.EnqueueRemoval(node);
			workspace.PostChanges();
		}
	}
}
