using System;

namespace LANRITEC.Core.Resources.Workspace
{
	/// <summary>
	/// Flags of a workspace node.
	/// </summary>
	[Flags]
	public enum ResourceFlags
	{
		None = 0,
		/// <summary>Look for folders too, not only files.</summary>
		TagFolder = 1,
		/// <summary>Look at every level below, not only the direct children.</summary>
		HandleAll = 2
	}

	/// <summary>
	/// What changed, for <see cref="IWorkspace.ResourceChange"/>.
	/// </summary>
	public enum WorkspaceEventFlags
	{
		None,
		FileChanged,
		FileRenamed,
		FolderChanged
	}

	/// <summary>
	/// The node an event of the workspace is about.
	/// </summary>
	public class WorkspaceEventArgs : EventArgs
	{
		private IWorkspaceNode targetNode;
		private WorkspaceEventFlags flags;

		public WorkspaceEventArgs(IWorkspaceNode targetNode) : this(targetNode, WorkspaceEventFlags.None)
		{
		}

		public WorkspaceEventArgs(IWorkspaceNode targetNode, WorkspaceEventFlags flags)
		{
			this.targetNode = targetNode;
			this.flags = flags;
		}

		public IWorkspaceNode TargetNode
		{
			get { return targetNode; }
		}

		public WorkspaceEventFlags Flags
		{
			get { return flags; }
		}
	}

	public delegate void WorkspaceEventHandler(IWorkspace sender, WorkspaceEventArgs args);
}
