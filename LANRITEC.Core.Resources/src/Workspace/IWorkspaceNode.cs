using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;

namespace LANRITEC.Core.Resources.Workspace
{
	/// <summary>
	/// A node of the workspace tree: the workspace itself, a project, a folder or a file.
	/// </summary>
	public interface IWorkspaceNode : IAdaptable, ISessionPropertiesHolder, IPersistentPropertiesHolder, IPropertyPublisher
	{
		/// <summary>
		/// The absolute location of the node (the .amproject file for a project).
		/// </summary>
		string URI { get; }

		/// <summary>
		/// The name shown for the node.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The node above this one, or null for the workspace.
		/// </summary>
		IWorkspaceNode Parent { get; }

		/// <summary>
		/// The workspace the node belongs to.
		/// </summary>
		IWorkspace Workspace { get; }

		/// <summary>
		/// Flags of the node.
		/// </summary>
		ResourceFlags Flags { get; }

		string GetPersistableProperty(string propertyName);

		void SetPersistableProperty(string propertyName, string value);
	}

	/// <summary>
	/// A node that belongs to a project.
	/// </summary>
	public interface IProjectNode : IWorkspaceNode
	{
		/// <summary>
		/// The project holding the node (the project itself for a project).
		/// </summary>
		IProject Project { get; }
	}

	/// <summary>
	/// A node that sits in a folder of a project.
	/// </summary>
	public interface IFolderNode : IProjectNode
	{
		/// <summary>
		/// The folder holding the node, or null for a project's root folder.
		/// </summary>
		IFolder ParentFolder { get; }
	}

	/// <summary>
	/// A file of a project.
	/// </summary>
	public interface IFile : IFolderNode
	{
		/// <summary>
		/// The extension of the file with its dot (".model"), or an empty string.
		/// </summary>
		string FileExtension { get; }
	}

	/// <summary>
	/// A folder of a project.
	/// </summary>
	public interface IFolder : IFolderNode
	{
		IFolder[] Folders { get; }

		IFile[] Files { get; }

		/// <summary>
		/// The folders and files of this folder.
		/// </summary>
		IWorkspaceNode[] Resources { get; }

		IFile FindFile(string uri);

		IFile FindFile(IPath path);

		IFolder FindFolder(string uri);

		IWorkspaceNode FindResource(string uri);

		IWorkspaceNode FindResource(IPath path);

		IWorkspaceNode FindResource(IPath path, ResourceFlags flags);
	}

	/// <summary>
	/// A project: a .amproject file with the folders and files listed in it.
	/// </summary>
	public interface IProject : IProjectNode
	{
		IFolder RootFolder { get; }

		bool IsOpen { get; }

		void Open(IProgressMonitor monitor);

		/// <summary>
		/// Closes the project, saving it first when <paramref name="save"/> is true.
		/// </summary>
		void Close(IProgressMonitor monitor, bool save);

		IFile FindFile(string uri);

		IFile FindFile(IPath path);

		IWorkspaceNode FindResource(string uri);

		IWorkspaceNode FindResource(IPath path);

		/// <summary>
		/// The reference of an object of the project: "//" followed by the path of its file and the
		/// structured file manager's own reference.
		/// </summary>
		string GetXPath(object target);

		object EvaluateXPath(string xpath);
	}

	/// <summary>
	/// The workspace: the projects the user has open in the navigator.
	/// </summary>
	public interface IWorkspace : IWorkspaceNode
	{
		IProject[] Projects { get; }

		/// <summary>
		/// Writes a new project file at the given location (a folder or a .amproject file) and returns
		/// the project, not yet added to the workspace.
		/// </summary>
		IProject CreateProject(string uri);

		/// <summary>
		/// The project of a path (of the project's folder, file or anything inside it), of a workspace
		/// node or of an object inside a structured file.
		/// </summary>
		IProject FindProject(object target);

		IWorkspaceNode FindResource(string uri);

		IWorkspaceNode FindResource(IPath path);

		string GetXPath(object target);

		object EvaluateXPath(string xpath);

		void EnqueueAddition(IWorkspaceNode node);

		void EnqueueModification(IWorkspaceNode node);

		/// <summary>
		/// Raises the events of the queued changes.
		/// </summary>
		void PostChanges();

		event WorkspaceEventHandler AddEvent;

		event WorkspaceEventHandler ModifyEvent;

		event WorkspaceEventHandler RemoveEvent;

		/// <summary>
		/// Raised for changes of files and folders on disk (renames, content changes).
		/// </summary>
		event WorkspaceEventHandler ResourceChange;
	}
}
