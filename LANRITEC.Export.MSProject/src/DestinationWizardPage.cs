using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.MSProject;
using LANRITEC.GUI.Dialogs.Wizard;

namespace LANRITEC.Export.MSProject
{
	/// <summary>
	/// Wizard page of the export: the Microsoft Project plan the tasks go to, a new one or one that
	/// is open in Microsoft Project. The chosen plan is kept under <see cref="Exporter.TargetProject"/>
	/// (none for a new one, which the export creates).
	/// </summary>
	public class DestinationWizardPage : AbstractWizardPage
	{
		private RadioButton radioNew = new RadioButton();
		private RadioButton radioOpen = new RadioButton();
		private ListBox listProjects = new ListBox();

		public DestinationWizardPage()
		{
			this.Title = MSProjectPlugin.Message.GetString("DestinationWizardPage.Title");
			this.Description = MSProjectPlugin.Message.GetString("DestinationWizardPage.Description");
			radioNew.Text = MSProjectPlugin.Message.GetString("DestinationWizardPage.NewProject");
			radioNew.SetBounds(16, 16, 400, 20);
			radioNew.Checked = true;
			radioOpen.Text = MSProjectPlugin.Message.GetString("DestinationWizardPage.OpenProject");
			radioOpen.SetBounds(16, 44, 400, 20);
			radioOpen.CheckedChanged += new EventHandler(this.radioOpen_CheckedChanged);
			listProjects.SetBounds(36, 70, 380, 150);
			listProjects.DisplayMember = "Name";
			listProjects.Enabled = false;
			this.Controls.AddRange(new Control[] { radioNew, radioOpen, listProjects });
			this.IsFinished = true;
		}

		private void radioOpen_CheckedChanged(object sender, EventArgs e)
		{
			listProjects.Enabled = radioOpen.Checked;
		}

		/// <summary>
		/// Lists the projects open in Microsoft Project; without any, only a new one can be chosen.
		/// </summary>
		public override bool LoadContents()
		{
			ApplicationClass msProject = StateObject.GetSessionProperty(Exporter.Application) as ApplicationClass;
			listProjects.Items.Clear();
			if (msProject != null)
				foreach (Project project in msProject.Projects)
					listProjects.Items.Add(project);
			radioOpen.Enabled = listProjects.Items.Count > 0;
			if (listProjects.Items.Count > 0)
				listProjects.SelectedIndex = 0;
			return true;
		}

		/// <summary>
		/// Keeps the chosen plan; an open one must be picked in the list.
		/// </summary>
		public override bool SaveContents()
		{
			if (radioOpen.Checked && listProjects.SelectedItem == null)
				return false;
			StateObject.SetSessionProperty(Exporter.TargetProject, radioOpen.Checked ? listProjects.SelectedItem : null);
			return true;
		}
	}
}
