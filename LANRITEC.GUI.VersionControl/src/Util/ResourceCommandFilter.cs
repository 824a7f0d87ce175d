using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime.Command;
using System;

namespace LANRITEC.GUI.VersionControl.Util
{
	/// <summary>
	/// Filter to clear nodes in selected project.
	/// </summary>
	internal class ResourceCommandFilter : ICommandFilter
	{
		/// <summary>
		/// The URI of the files to be accepted.
		/// </summary>
		private string uri = null;

		/// <summary>
		/// Initializes a new instance of <c>ResourceCommandFilter</c>.
		/// </summary>
		/// <param name="uri">The URI of the files to be accepted.</param>
		private ResourceCommandFilter( string uri )
		{
			// The value is stored as given. A null or empty uri makes Accept reject every command.
			this.uri = uri;
		}

		/// <summary>
		/// Initializes a new instance of <c>ResourceCommandFilter</c>.
		/// </summary>
		/// <param name="node">The resource node of the project to be accepted.</param>
		private ResourceCommandFilter( IWorkspaceNode node )
		{
			// A project is matched through its root folder URI. Any other node kind leaves uri
			// null, so nothing is accepted.
			uri = node is IFile || node is IFolder ? node.URI : ( node is IProject ? ( node as IProject ).RootFolder.URI : null );
		}

		/// <summary>
		/// Decides whether a command is accepted or not.
		/// </summary>
		/// <param name="cmd">The command to decide.</param>
		/// <returns>True if <paramref name="cmd"/> is accepted, otherwise false.</returns>
		public bool Accept( ICommand cmd )
		{
			// if not is valid uri
			if( string.IsNullOrEmpty(uri) ) return false;

			// cast into AbstractWorkspaceNodeTransaction
			AbstractWorkspaceNodeTransaction transaction = cmd as AbstractWorkspaceNodeTransaction;
			// cast into WorkspacePropertyCommand
			WorkspacePropertyCommand propertyCommand = cmd as WorkspacePropertyCommand;
			// if is a AbstractWorkspaceNodeTransaction
			if( null != transaction && null != transaction.WorkspaceNode )
				return transaction.WorkspaceNode.URI.StartsWith(uri, StringComparison.OrdinalIgnoreCase) ;
			// if is a WorkspacePropertyCommand
			if( null != propertyCommand && propertyCommand.TargetObject is IWorkspaceNode )
				return ( propertyCommand.TargetObject as IWorkspaceNode ).URI.StartsWith(uri, StringComparison.OrdinalIgnoreCase) ;

			// Commands of any other type, or with no workspace node target, are never cleared.
			return false;
		}


		/// <summary>
		/// Clears workspace nodes in a project.
		/// </summary>
		/// <param name="node">The node of the project which to be cleared.</param>
		public static void ClearCommandStack( IWorkspaceNode node )
		{
			// Only undo entries whose node URI starts with this node's URI, ignoring case, are
			// removed.
			UndoStackUtility.Instance.ClearAll( new ResourceCommandFilter(node) );
		}
	}
}
