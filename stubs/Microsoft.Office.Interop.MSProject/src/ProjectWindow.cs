// Stand-in for the Microsoft Project object model (Microsoft.Office.Interop.MSProject): the application's window, a
// plain list of the active project's tasks (ID, WBS, name indented by its outline level, level, duration,
// milestone, predecessors).
using System.Windows.Forms;

namespace Microsoft.Office.Interop.MSProject
{
	internal class ProjectWindow : Form
	{
		private readonly ListView list = new ListView();

		public ProjectWindow()
		{
			Width = 760;
			Height = 480;
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.FullRowSelect = true;
			list.GridLines = true;
			list.Columns.Add("ID", 40);
			list.Columns.Add("WBS", 130);
			list.Columns.Add("Task name", 260);
			list.Columns.Add("Level", 50);
			list.Columns.Add("Duration", 90);
			list.Columns.Add("Milestone", 70);
			list.Columns.Add("Predecessors", 100);
			Controls.Add(list);
		}

		public void ShowProject(Project project)
		{
			Text = "Microsoft Project" + (project == null ? "" : " - " + project.Name);
			list.BeginUpdate();
			list.Items.Clear();
			if (project != null)
			{
				foreach (Task task in project.Tasks)
				{
					list.Items.Add(new ListViewItem(new string[] {
						task.ID.ToString(), task.WBS, new string(' ', 4 * (task.OutlineLevel - 1)) + task.Name,
						task.OutlineLevel.ToString(), task.Duration + " min", task.Milestone ? "Yes" : "No", task.Predecessors }));
				}
			}
			list.EndUpdate();
		}
	}
}
