using System;
using System.ComponentModel;
using System.IO;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// A folder kept by its path relative to the project folder (empty for the root folder).
	/// </summary>
	public class RelativeFolder : AbstractFolder
	{
		private XmlProject project;
		private string relativePath;

		public RelativeFolder(XmlProject project, IWorkspaceNode parent, string relativePath) : base(parent)
		{
			this.project = project;
			this.relativePath = relativePath;
		}

		public override string URI
		{
			get { return ResourcePaths.Absolute(project.Location, relativePath); }
		}

		/// <summary>
		/// The folder's name; setting it renames the folder on disk.
		/// </summary>
		public override string Name
		{
			get { return relativePath.Length == 0 ? project.Name : System.IO.Path.GetFileName(relativePath); }
			set
			{
				string old = Name;
				if (relativePath.Length == 0 || value == old)
					return;
				string oldUri = URI;
				string newPath = RelativeFile.Rename(relativePath, value);
				string newUri = ResourcePaths.Absolute(project.Location, newPath);
				if (Directory.Exists(oldUri))
					Directory.Move(oldUri, newUri);
				Move(newPath);
				OnPropertyChanged("Name", old, value);
				project.OnResourceChange(this, WorkspaceEventFlags.FolderChanged);
			}
		}

		public override IProject Project
		{
			get { return project; }
		}

		internal string RelativePath
		{
			get { return relativePath; }
		}

		/// <summary>
		/// Gives the folder and everything below it a new relative path.
		/// </summary>
		internal void Move(string newPath)
		{
			string oldPath = relativePath;
			relativePath = newPath;
			foreach (WorkspaceNode child in Children)
			{
				string childPath = child is RelativeFile ? ((RelativeFile)child).RelativePath : ((RelativeFolder)child).RelativePath;
				string moved = newPath + childPath.Substring(oldPath.Length);
				if (child is RelativeFile)
					((RelativeFile)child).Move(moved);
				else
					((RelativeFolder)child).Move(moved);
			}
		}
	}
}
