using System;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// The hidden editor of a project (one a project, opened by <see cref="ProjectEditorManager"/>).
	/// It shows nothing; it is dirty while the project has changes that its project file or its
	/// files lack, and saving writes the project's changed files and the project file.
	/// </summary>
	public class ProjectEditor : Editor
	{
		public ProjectEditor()
		{
		}

		/// <summary>
		/// The edited project.
		/// </summary>
		public IProject Project
		{
			get { return EditorInput == null ? null : (EditorInput as ObjectEditorInput).TargetObject as IProject; }
		}

		public override Control Control
		{
			get { return null; }
		}

		public override void DoSave(IProgressMonitor monitor)
		{
			XmlProject project = Project as XmlProject;
			if (project != null && project.IsOpen)
			{
				project.SaveFiles(monitor);
				project.Save(monitor);
			}
			IsDirty = false;
		}
	}
}
