using System;
using System.ComponentModel;
using System.IO;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// A file kept by its path relative to the project folder.
	/// </summary>
	public class RelativeFile : WorkspaceNode, IFile
	{
		private XmlProject project;
		private string relativePath;

		public RelativeFile(XmlProject project, IWorkspaceNode parent, string relativePath) : base(parent)
		{
			this.project = project;
			this.relativePath = relativePath;
		}

		public override string URI
		{
			get { return ResourcePaths.Absolute(project.Location, relativePath); }
		}

		/// <summary>
		/// The file's name without its extension; setting it renames the file on disk, keeping the
		/// extension.
		/// </summary>
		public override string Name
		{
			get { return System.IO.Path.GetFileNameWithoutExtension(relativePath); }
			set
			{
				string old = Name;
				if (value == old)
					return;
				string oldUri = URI;
				string newPath = Rename(relativePath, value + FileExtension);
				string newUri = ResourcePaths.Absolute(project.Location, newPath);
				if (File.Exists(oldUri))
					File.Move(oldUri, newUri);
				relativePath = newPath;
				OnPropertyChanged("Name", old, value);
				project.OnResourceChange(this, WorkspaceEventFlags.FileRenamed);
			}
		}

		[Browsable(false)]
		public string FileExtension
		{
			get { return System.IO.Path.GetExtension(relativePath); }
		}

		[Browsable(false)]
		public IFolder ParentFolder
		{
			get { return Parent as IFolder; }
		}

		[Browsable(false)]
		public IProject Project
		{
			get { return project; }
		}

		internal string RelativePath
		{
			get { return relativePath; }
		}

		internal void Move(string newPath)
		{
			relativePath = newPath;
		}

		/// <summary>
		/// The relative path with its last segment replaced by <paramref name="name"/>.
		/// </summary>
		internal static string Rename(string relativePath, string name)
		{
			int slash = relativePath.LastIndexOf('/');
			return slash < 0 ? name : relativePath.Substring(0, slash + 1) + name;
		}
	}
}
