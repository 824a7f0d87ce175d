using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// A project, folder or file copied or cut in the navigator: its location, the interface name of
	/// its kind and the location of its project.
	/// </summary>
	[Serializable]
	public class WorkspaceClipboardData : ClipboardDataBase
	{
		/// <summary>
		/// The clipboard format of the data.
		/// </summary>
		public static readonly string FormatName = typeof(WorkspaceClipboardData).FullName;

		private string uri;
		private string type;
		private string parentProjectURI;

		public WorkspaceClipboardData(IWorkspaceNode node)
		{
			uri = node.URI;
			type = node is IProject ? typeof(IProject).FullName : node is IFolder ? typeof(IFolder).FullName : typeof(IFile).FullName;
			IProject project = node is IProjectNode ? ((IProjectNode)node).Project : null;
			parentProjectURI = project == null ? null : project.URI;
		}

		public string URI
		{
			get { return uri; }
		}

		/// <summary>
		/// The full name of IProject, IFolder or IFile.
		/// </summary>
		public string Type
		{
			get { return type; }
		}

		public string ParentProjectURI
		{
			get { return parentProjectURI; }
		}

		/// <summary>
		/// True when the data can be pasted into <paramref name="target"/>: a project into the
		/// workspace, a folder or file into a project or folder.
		/// </summary>
		public bool IsValidFor(IWorkspaceNode target)
		{
			if (type == typeof(IProject).FullName)
				return target is IWorkspace;
			return target is IProject || target is IFolder;
		}
	}
}
