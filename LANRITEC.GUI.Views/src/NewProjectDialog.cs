using System;
using System.IO;
using System.Windows.Forms;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Asks for the name and the location of a new project. The name must be a valid folder name
	/// that no project of the workspace has yet; the project's folder is the location plus the name.
	/// </summary>
	public class NewProjectDialog : Form
	{
		/// <summary>
		/// The names to pass when the workspace has no project.
		/// </summary>
		public static readonly string[] EmptyProjectNames = new string[0];

		private string[] existingProjectNames = EmptyProjectNames;

		private Label labelName;
		private TextBox textBoxName;
		private Label labelLocation;
		private TextBox textBoxLocation;
		private Button buttonBrowse;
		private Button buttonOK;
		private Button buttonCancel;

		public NewProjectDialog()
		{
			InitializeComponent();
		}

		#region Properties

		/// <summary>
		/// The folder the project's folder is made in.
		/// </summary>
		public string ProjectLocation
		{
			get { return textBoxLocation.Text; }
			set { textBoxLocation.Text = value; }
		}

		/// <summary>
		/// The names of the projects in the workspace; the new name must differ from each.
		/// </summary>
		public string[] ExistingProjectNames
		{
			get { return existingProjectNames; }
			set { existingProjectNames = value == null ? EmptyProjectNames : value; }
		}

		/// <summary>
		/// The name typed for the project.
		/// </summary>
		public string ProjectName
		{
			get { return textBoxName.Text.Trim(); }
			set { textBoxName.Text = value; }
		}

		/// <summary>
		/// The project's folder: the location plus the name.
		/// </summary>
		public string ProjectPath
		{
			get { return System.IO.Path.Combine(ProjectLocation, ProjectName); }
		}

		#endregion

		#region Validation

		/// <summary>
		/// The reason the name can't be taken, or null when it can.
		/// </summary>
		public string ValidateName(string name)
		{
			if (name.Length == 0)
				return ViewsPlugin.Message.GetString("NewProjectDialog.NoName");
			if (name.IndexOfAny(ResourceNavigator.InvalidFileNameChars) >= 0)
				return ViewsPlugin.Message.Format("NewProjectDialog.InvalidName", name);
			foreach (string existing in existingProjectNames)
			{
				if (string.Equals(existing, name, StringComparison.OrdinalIgnoreCase))
					return ViewsPlugin.Message.Format("NewProjectDialog.NameExists", name);
			}
			if (ProjectLocation.Trim().Length == 0)
				return ViewsPlugin.Message.GetString("NewProjectDialog.NoLocation");
			return null;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string error = ValidateName(ProjectName);
			if (error == null)
				return;
			MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			DialogResult = DialogResult.None;
			textBoxName.Focus();
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog browser = new FolderBrowserDialog())
			{
				browser.SelectedPath = ProjectLocation;
				if (browser.ShowDialog(this) == DialogResult.OK)
					ProjectLocation = browser.SelectedPath;
			}
		}

		#endregion

		private void InitializeComponent()
		{
			labelName = new Label();
			textBoxName = new TextBox();
			labelLocation = new Label();
			textBoxLocation = new TextBox();
			buttonBrowse = new Button();
			buttonOK = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			labelName.Text = ViewsPlugin.Message.GetString("NewProjectDialog.Name");
			labelName.SetBounds(12, 15, 90, 20);
			textBoxName.Name = "textBoxName";
			textBoxName.SetBounds(105, 12, 300, 20);
			textBoxName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			labelLocation.Text = ViewsPlugin.Message.GetString("NewProjectDialog.Location");
			labelLocation.SetBounds(12, 45, 90, 20);
			textBoxLocation.Name = "textBoxLocation";
			textBoxLocation.SetBounds(105, 42, 220, 20);
			textBoxLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			buttonBrowse.Text = ViewsPlugin.Message.GetString("NewProjectDialog.Browse");
			buttonBrowse.SetBounds(330, 40, 75, 24);
			buttonBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			buttonBrowse.Click += new EventHandler(buttonBrowse_Click);

			buttonOK.Text = ViewsPlugin.Message.GetString("Dialog.OK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(249, 80, 75, 24);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = ViewsPlugin.Message.GetString("Dialog.Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(330, 80, 75, 24);
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(417, 116);
			Controls.AddRange(new Control[] { labelName, textBoxName, labelLocation, textBoxLocation, buttonBrowse, buttonOK, buttonCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = ViewsPlugin.Message.GetString("NewProjectDialog.Title");
			ResumeLayout(false);
		}
	}
}
