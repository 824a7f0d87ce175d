/*
 * Backs a preference page that shows startup plugins as a checkbox list and holds a default
 * projects folder path. UpdateUI fills the list from a list of StartupDescriptor entries.
 * UpdateFromUI later writes the check states back into the descriptors of a list, matching them by
 * ID, so it relies on UpdateUI having run for those IDs. The folder path is read and written as
 * plain text, and the browse button can replace it.
 */
namespace LANRITEC.GUI.PreferencePages
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using LANRITEC.GUI.Plugin;
	
	/// <summary>
	/// Summary description for WorkbenchGeneralPreferencePageControl.
	/// </summary>
	internal class WorkbenchGeneralPreferencePageControl : System.Windows.Forms.UserControl
	{
		private Label labelDescription;
		private ListView pluginListView;
		private GroupBox groupBox1;
		private TextBox textProjectsLocation;
		private System.Windows.Forms.Button buttonBrowse;
		/// <summary>
		/// Maps a descriptor ID to its ListViewItem. The list view sorts its items by name, so item
		/// positions do not match the input order.
		/// </summary>
		private System.Collections.Hashtable hash = new Hashtable();
		private System.ComponentModel.Container components = null;

		public WorkbenchGeneralPreferencePageControl()
		{
			InitializeComponent();
		}

		#region Methods

		public void UpdateUI(ArrayList plugins)
		{
			// Both are cleared together so items from an earlier call cannot be read back.
			pluginListView.Items.Clear();
			hash.Clear();

			foreach (object obj in plugins)
			{
				StartupDescriptor descr = obj as StartupDescriptor;
				if (descr == null)
					continue;

				ListViewItem item = pluginListView.Items.Add(descr.Name);
				item.Tag     = descr.ID;
				item.Checked = descr.IsChecked;

				// If two descriptors share an ID, both appear in the list, but only the last one's
				// check state is read back.
				hash[descr.ID] = item;
			}
		}

		public void UpdateFromUI(ArrayList plugins)
		{
			foreach (object obj in plugins)
			{
				StartupDescriptor descr = obj as StartupDescriptor;
				if (descr == null)
					continue;

				ListViewItem item = hash[descr.ID] as ListViewItem;
				// Descriptors with no item in the list keep their current IsChecked value.
				if (item != null)
					descr.IsChecked = item.Checked;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkbenchGeneralPreferencePageControl));
			this.labelDescription = new System.Windows.Forms.Label();
			this.pluginListView = new System.Windows.Forms.ListView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textProjectsLocation = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelDescription
			// 
			this.labelDescription.AccessibleDescription = null;
			this.labelDescription.AccessibleName = null;
			resources.ApplyResources(this.labelDescription, "labelDescription");
			this.labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDescription.Font = null;
			this.labelDescription.Name = "labelDescription";
			// 
			// pluginListView
			// 
			this.pluginListView.AccessibleDescription = null;
			this.pluginListView.AccessibleName = null;
			resources.ApplyResources(this.pluginListView, "pluginListView");
			this.pluginListView.BackgroundImage = null;
			this.pluginListView.CheckBoxes = true;
			this.pluginListView.Font = null;
			this.pluginListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.pluginListView.Name = "pluginListView";
			this.pluginListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.pluginListView.UseCompatibleStateImageBehavior = false;
			this.pluginListView.View = System.Windows.Forms.View.List;
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.buttonBrowse);
			this.groupBox1.Controls.Add(this.textProjectsLocation);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = null;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.AccessibleDescription = null;
			this.buttonBrowse.AccessibleName = null;
			resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
			this.buttonBrowse.BackgroundImage = null;
			this.buttonBrowse.Font = null;
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// textProjectsLocation
			// 
			this.textProjectsLocation.AccessibleDescription = null;
			this.textProjectsLocation.AccessibleName = null;
			resources.ApplyResources(this.textProjectsLocation, "textProjectsLocation");
			this.textProjectsLocation.BackgroundImage = null;
			this.textProjectsLocation.Font = null;
			this.textProjectsLocation.Name = "textProjectsLocation";
			// 
			// WorkbenchGeneralPreferencePageControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pluginListView);
			this.Controls.Add(this.labelDescription);
			this.Font = null;
			this.Name = "WorkbenchGeneralPreferencePageControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Properties

		public string ProjectsLocation
		{
			get
			{
				return textProjectsLocation.Text;
			}
			set
			{
				textProjectsLocation.Text = value;
			}
		}

		#endregion

		#region Event Handlers

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			string path = ProjectsLocation;
			// The folder is created first so the dialog can open on it; an empty or invalid path
			// that cannot be created leaves the dialog at its default folder.
			if (!Directory.Exists(path))
			{
				try
				{
					Directory.CreateDirectory(path);
				}
				catch (Exception)
				{
					path = string.Empty;
				}
			}
			
			FolderBrowserDialog folderDialog = new FolderBrowserDialog()
				   {
					   Description  = "Please select a default location for new projects.",
				       SelectedPath = path
				   };
			// A cancelled dialog leaves the typed path unchanged, including any folder created
			// above.
			if (folderDialog.ShowDialog(GUIPlugin.Workbench) == DialogResult.OK)
				ProjectsLocation = folderDialog.SelectedPath;
		}

		#endregion
	}
}
