// Stand-in for the Microsoft Project object model (Microsoft.Office.Interop.MSProject). Microsoft Project is a host
// program that these machines lack; this replacement holds only the members the MS Project export calls. Like the
// running Microsoft Project that every COM client reaches, there is one application a process: it keeps the projects
// and tasks it is given, in memory, and shows the active project in a plain window (AppMaximize). Nothing is saved.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.MSProject
{
	/// <summary>
	/// The application: its open projects, the active one and its window.
	/// </summary>
	public class ApplicationClass
	{
		private static readonly List<Project> projects = new List<Project>();
		private static Project activeProject;
		private static ProjectWindow window;

		public Projects Projects
		{
			get { return new Projects(projects); }
		}

		public Project ActiveProject
		{
			get { return activeProject; }
		}

		/// <summary>
		/// A new, empty project ("Project1", "Project2", ...), which becomes the active one.
		/// </summary>
		public bool FileNew()
		{
			Project project = new Project(this, "Project" + (projects.Count + 1));
			projects.Add(project);
			Activate(project);
			return true;
		}

		/// <summary>
		/// Hides the window.
		/// </summary>
		public bool AppMinimize()
		{
			if (window != null && !window.IsDisposed)
				window.Hide();
			return true;
		}

		/// <summary>
		/// Shows the window with the active project.
		/// </summary>
		public bool AppMaximize()
		{
			if (window == null || window.IsDisposed)
				window = new ProjectWindow();
			window.ShowProject(activeProject);
			window.Show();
			window.BringToFront();
			return true;
		}

		internal void Activate(Project project)
		{
			activeProject = project;
			if (window != null && !window.IsDisposed && window.Visible)
				window.ShowProject(project);
		}
	}

	/// <summary>
	/// The open projects.
	/// </summary>
	public class Projects : IEnumerable
	{
		private readonly List<Project> projects;

		internal Projects(List<Project> projects)
		{
			this.projects = projects;
		}

		public IEnumerator GetEnumerator()
		{
			return projects.GetEnumerator();
		}
	}

	/// <summary>
	/// A project: its tasks in ID order, each with its outline level.
	/// </summary>
	public class Project
	{
		private readonly ApplicationClass application;
		internal readonly List<Task> tasks = new List<Task>();

		internal Project(ApplicationClass application, string name)
		{
			this.application = application;
			Name = name;
		}

		public string Name { get; set; }

		/// <summary>
		/// All tasks, in ID order.
		/// </summary>
		public Tasks Tasks
		{
			get { return new Tasks(this, null, false); }
		}

		/// <summary>
		/// The tasks at the first outline level.
		/// </summary>
		public Tasks OutlineChildren
		{
			get { return new Tasks(this, null, true); }
		}

		/// <summary>
		/// Makes the project the active one (the window shows it).
		/// </summary>
		public void Activate()
		{
			application.Activate(this);
		}
	}
}
