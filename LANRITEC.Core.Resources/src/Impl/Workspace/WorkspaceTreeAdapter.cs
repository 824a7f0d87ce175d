using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// The tree of the workspace for the navigator: projects under the workspace, the folders and
	/// files of an open project, and the elements of a structured file.
	/// </summary>
	public class WorkspaceTreeAdapter : TreeAdapter
	{
		public override bool HasChildren(object adapted)
		{
			if (adapted is IFile)
				return StructuredFileTypeManager.Instance.GetManager((IFile)adapted) != null;
			// A closed project is expandable; expanding opens it (the navigator expands closed
			// projects off the UI thread for this).
			if (adapted is IProject && !((IProject)adapted).IsOpen)
				return true;
			return GetChildren(adapted).Length > 0;
		}

		public override object GetParent(object adapted)
		{
			IWorkspaceNode node = adapted as IWorkspaceNode;
			if (node == null)
				return null;
			// The root folder is not shown: its folders and files hang under the project.
			IFolder folder = node.Parent as IFolder;
			if (folder != null && folder.ParentFolder == null)
				return folder.Project;
			return node.Parent;
		}

		/// <summary>
		/// The elements of a file are those of its structured file manager; the file is opened for
		/// this, as a closed project is for its folders and files.
		/// </summary>
		public override object[] GetChildren(object adapted)
		{
			if (adapted is IWorkspace)
				return ((IWorkspace)adapted).Projects;
			if (adapted is IProject)
			{
				IProject project = (IProject)adapted;
				if (!project.IsOpen)
					project.Open(ProgressMonitor.Associated(project));
				return (object[])project.RootFolder.Resources;
			}
			if (adapted is IFolder)
				return ((IFolder)adapted).Resources;
			IFile file = adapted as IFile;
			IStructuredFileManager manager = file == null ? null : StructuredFileTypeManager.Instance.GetManager(file);
			if (manager == null)
				return (object[])EmptyChildren;
			if (!manager.IsOpen(file))
				manager.Open(file, ProgressMonitor.Associated(file));
			return manager.GetElements(file);
		}

		public override string GetLabel(object adapted)
		{
			IWorkspaceNode node = adapted as IWorkspaceNode;
			return node != null ? node.Name : base.GetLabel(adapted);
		}
	}
}
