using System;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace.Transactions
{
	/// <summary>
	/// Takes a project out of the workspace, or a folder or file out of its project. The files on
	/// disk stay; undo puts the node back at its place.
	/// </summary>
	public class DeleteWorkspaceNodeTransaction : AbstractWorkspaceNodeTransaction
	{
		private IWorkspaceNode parent;
		private int index = -1;

		public DeleteWorkspaceNodeTransaction(string name, IWorkspaceNode node) : base(name)
		{
			this.workspaceNode = node;
		}

		public override bool Execute()
		{
			parent = workspaceNode.Parent;
			index = Detach((WorkspaceNode)workspaceNode);
			if (index < 0)
				return false;
			return base.Execute();
		}

		public override bool Unexecute()
		{
			Attach((WorkspaceNode)workspaceNode, parent, index);
			return base.Unexecute();
		}
	}
}
