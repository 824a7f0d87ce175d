using System;
using System.ComponentModel;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace.Transactions
{
	/// <summary>
	/// An undoable change of a property of a workspace node (a rename moves the file or folder on
	/// disk); the project is saved and the modification posted after each change.
	/// </summary>
	public class WorkspacePropertyCommand : ObjectPropertyCommand
	{
		public WorkspacePropertyCommand(IWorkspaceNode node, string propertyName, object value)
			: base(node, propertyName, value)
		{
		}

		public WorkspacePropertyCommand(IWorkspaceNode node, string propertyName, object value, bool isOldValue)
			: base(node, propertyName, value, isOldValue)
		{
		}

		public WorkspacePropertyCommand(IWorkspaceNode node, PropertyDescriptor descriptor, object oldValue)
			: base(node, descriptor, oldValue)
		{
		}

		protected override void OnChanged()
		{
			IWorkspaceNode node = (IWorkspaceNode)TargetObject;
			XmlProject project = (node is IProjectNode ? ((IProjectNode)node).Project : null) as XmlProject;
			if (project != null)
				project.Save(null);
			IWorkspace workspace = node.Workspace;
			if (workspace != null)
			{
				workspace.EnqueueModification(node);
				workspace.PostChanges();
			}
		}
	}
}
