using System.Collections.Generic;
using System.IO;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.VersionControl.Commands
{
	/// <summary>
	/// A file whose working revision is older than the repository's, so that it cannot be
	/// committed before it is updated.
	/// </summary>
	public class WorkspaceNodeStatus
	{
		/// <summary>
		/// The repository revision of a file the repository has removed.
		/// </summary>
		public const string DeletedRevision = "deleted";

		private IWorkspaceNode node;
		private string thisRevision;
		private string cvsRevision;

		public WorkspaceNodeStatus(IWorkspaceNode node, string thisRevision, string cvsRevision)
		{
			this.node = node;
			this.thisRevision = thisRevision;
			this.cvsRevision = cvsRevision;
		}

		public IWorkspaceNode TheWorkspaceNode
		{
			get { return node; }
		}

		/// <summary>
		/// The working revision.
		/// </summary>
		public string ThisRevision
		{
			get { return thisRevision; }
		}

		/// <summary>
		/// The repository's revision, "deleted" when the repository has removed the file, empty
		/// when the client did not say.
		/// </summary>
		public string CvsRevision
		{
			get { return cvsRevision; }
		}

		/// <summary>
		/// True when the file was deleted locally.
		/// </summary>
		public bool IsDeleted
		{
			get { return !File.Exists(node.URI); }
		}
	}

	public class CheckForUpdateList : List<WorkspaceNodeStatus>
	{
	}
}
