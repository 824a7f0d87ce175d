using System;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.Workspace
{
	/// <summary>
	/// The project whose default file changed.
	/// </summary>
	public class ProjectDefaultFileChangedArgs : EventArgs
	{
		private IProject project;

		public ProjectDefaultFileChangedArgs(IProject project)
		{
			this.project = project;
		}

		public IProject Project
		{
			get { return project; }
		}
	}

	public delegate void ProjectDefaultFileChangedHandler(object sender, ProjectDefaultFileChangedArgs args);

	/// <summary>
	/// Keeps one default file per project for one file extension (the categories or the organization
	/// structure of a project). The choice is a persistent property of the project that holds the
	/// file's path relative to the project folder.
	/// </summary>
	public class ProjectDefaultFileManager
	{
		/// <summary>
		/// Prefix of the persistent property; the extension follows it.
		/// </summary>
		public const string PropertyPrefix = "ProjectDefaultFile";

		private string extension;

		/// <param name="extension">The extension of the files, with its dot (".categories").</param>
		public ProjectDefaultFileManager(string extension)
		{
			this.extension = extension;
		}

		/// <summary>
		/// Raised after the default file of a project was set or removed.
		/// </summary>
		public event ProjectDefaultFileChangedHandler Changed;

		protected string PropertyName
		{
			get { return PropertyPrefix + extension; }
		}

		/// <summary>
		/// The default file of the project, or null when none is set or the file is no longer in the
		/// project.
		/// </summary>
		public IFile GetDefault(IProject project)
		{
			if (project == null)
				return null;
			string path = project.GetPersistentProperty(PropertyName, (string)null);
			return string.IsNullOrEmpty(path) ? null : project.FindFile(path);
		}

		/// <summary>
		/// Makes the file the default of the project; null removes the default.
		/// </summary>
		public void SetDefault(IProject project, IFile file)
		{
			if (project == null)
				return;
			string path = null;
			if (file != null)
			{
				if (!IsManaged(file))
					return;
				path = LANRITEC.Core.Resources.Impl.Workspace.ResourcePaths.Relative(project.RootFolder.URI, file.URI);
			}
			project.SetPersistentProperty(PropertyName, path);
			ProjectDefaultFileChangedHandler handler = Changed;
			if (handler != null)
				handler(this, new ProjectDefaultFileChangedArgs(project));
		}

		public bool IsDefault(IProject project, IFile file)
		{
			return file != null && GetDefault(project) == file;
		}

		/// <summary>
		/// True for a file with this manager's extension.
		/// </summary>
		private bool IsManaged(IFile file)
		{
			return file != null && string.Equals(file.FileExtension, extension, StringComparison.OrdinalIgnoreCase);
		}
	}
}
