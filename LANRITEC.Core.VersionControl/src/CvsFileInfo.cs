using System;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.VersionControl
{
	/// <summary>
	/// The CVS state of a workspace node, kept by CvsManager in the node's session properties.
	/// </summary>
	public class CvsFileInfo
	{
		/// <summary>
		/// The states CvsManager works out from CVS/Entries and the file's time; the actions and the
		/// decorator read some of them under other names.
		/// </summary>
		public enum State
		{
			Unknown,
			NonCvs,
			LocalyAdded,
			UpToDate,
			Modified,
			Conflicting,

			Added = LocalyAdded,
			Unchanged = UpToDate,
			Ignored = NonCvs,
			/// <summary>A changed file, merged with the repository's version on update.</summary>
			NEEDS_MERGE = Modified
		}

		public State state = State.Unknown;
	}

	public delegate void CvsStateChangedHandler(object sender, CvsStateChangedArgs args);

	/// <summary>
	/// The CVS state of a node has changed.
	/// </summary>
	public class CvsStateChangedArgs : EventArgs
	{
		private IWorkspaceNode resource;
		private CvsFileInfo.State oldState;
		private CvsFileInfo.State newState;

		public CvsStateChangedArgs(IWorkspaceNode resource, CvsFileInfo.State oldState, CvsFileInfo.State newState)
		{
			this.resource = resource;
			this.oldState = oldState;
			this.newState = newState;
		}

		public IWorkspaceNode Resource
		{
			get { return resource; }
		}

		public CvsFileInfo.State OldState
		{
			get { return oldState; }
		}

		public CvsFileInfo.State NewState
		{
			get { return newState; }
		}
	}
}
