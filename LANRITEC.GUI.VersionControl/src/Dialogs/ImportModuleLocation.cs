/*
 * Wizard page where the user picks the local folder name for a module and the folder it goes
 * under. The LoadContents message shows the module alias from the wizard's connection string and
 * remembers it. On Next or Finish, SaveContents writes the chosen alias and the location back into
 * the connection string. ValidateData then creates the module folder, and any failure shows an
 * error and keeps the wizard on this page. The radio and text handlers keep IsFinished true only
 * while a usable name is chosen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Forms;
using System.Xml.XPath;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs
{
	public class ImportModuleLocation : AbstractWizardPage
	{
		private System.Windows.Forms.RadioButton radioUseSpecified;
		private System.Windows.Forms.TextBox textModuleName;
		private System.Windows.Forms.RadioButton radioUseProject;
		private System.Windows.Forms.GroupBox groupBoxProjectLocation;
		private System.Windows.Forms.CheckBox checkDefaultProjectLocation;
		private System.Windows.Forms.TextBox textBoxProjectLocation;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Label labelLocation;
		private System.Windows.Forms.TextBox textProjectName;
		private System.Windows.Forms.GroupBox groupBoxProjectName;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The alias as it stood at the last LoadContents message; SaveContents writes it back
		/// whenever the project-name radio is checked, so a name typed and then abandoned is not
		/// kept.
		/// </summary>
		private string prevModuleAlias = string.Empty;

		public ImportModuleLocation()
		{
			InitializeComponent();
			
			textBoxProjectLocation.Text = DialogHelper.DefaultProjectLocation;
			// Both handlers below recompute state; because the designer checks radioUseProject,
			// OnRadioChanged turns IsFinished back to true right away.
			this.IsFinished = false;

			// Brings the location controls in line with the check box, which the designer checks,
			// so they start disabled.
			OnCheckedChanged(null, null);
			OnRadioChanged(null, null);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportModuleLocation));
			this.radioUseSpecified = new System.Windows.Forms.RadioButton();
			this.textModuleName = new System.Windows.Forms.TextBox();
			this.radioUseProject = new System.Windows.Forms.RadioButton();
			this.groupBoxProjectLocation = new System.Windows.Forms.GroupBox();
			this.labelLocation = new System.Windows.Forms.Label();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textBoxProjectLocation = new System.Windows.Forms.TextBox();
			this.checkDefaultProjectLocation = new System.Windows.Forms.CheckBox();
			this.groupBoxProjectName = new System.Windows.Forms.GroupBox();
			this.textProjectName = new System.Windows.Forms.TextBox();
			this.groupBoxProjectLocation.SuspendLayout();
			this.groupBoxProjectName.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioUseSpecified
			// 
			this.radioUseSpecified.AccessibleDescription = null;
			this.radioUseSpecified.AccessibleName = null;
			resources.ApplyResources(this.radioUseSpecified, "radioUseSpecified");
			this.radioUseSpecified.BackgroundImage = null;
			this.radioUseSpecified.Font = null;
			this.radioUseSpecified.Name = "radioUseSpecified";
			this.radioUseSpecified.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// textModuleName
			// 
			this.textModuleName.AccessibleDescription = null;
			this.textModuleName.AccessibleName = null;
			resources.ApplyResources(this.textModuleName, "textModuleName");
			this.textModuleName.BackgroundImage = null;
			this.textModuleName.Font = null;
			this.textModuleName.Name = "textModuleName";
			this.textModuleName.TextChanged += new System.EventHandler(this.TextModuleName_TextChanged);
			// 
			// radioUseProject
			// 
			this.radioUseProject.AccessibleDescription = null;
			this.radioUseProject.AccessibleName = null;
			resources.ApplyResources(this.radioUseProject, "radioUseProject");
			this.radioUseProject.BackgroundImage = null;
			this.radioUseProject.Checked = true;
			this.radioUseProject.Font = null;
			this.radioUseProject.Name = "radioUseProject";
			this.radioUseProject.TabStop = true;
			this.radioUseProject.CheckedChanged += new System.EventHandler(this.OnRadioChanged);
			// 
			// groupBoxProjectLocation
			// 
			this.groupBoxProjectLocation.AccessibleDescription = null;
			this.groupBoxProjectLocation.AccessibleName = null;
			resources.ApplyResources(this.groupBoxProjectLocation, "groupBoxProjectLocation");
			this.groupBoxProjectLocation.BackgroundImage = null;
			this.groupBoxProjectLocation.Controls.Add(this.labelLocation);
			this.groupBoxProjectLocation.Controls.Add(this.buttonBrowse);
			this.groupBoxProjectLocation.Controls.Add(this.textBoxProjectLocation);
			this.groupBoxProjectLocation.Controls.Add(this.checkDefaultProjectLocation);
			this.groupBoxProjectLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxProjectLocation.Font = null;
			this.groupBoxProjectLocation.Name = "groupBoxProjectLocation";
			this.groupBoxProjectLocation.TabStop = false;
			// 
			// labelLocation
			// 
			this.labelLocation.AccessibleDescription = null;
			this.labelLocation.AccessibleName = null;
			resources.ApplyResources(this.labelLocation, "labelLocation");
			this.labelLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLocation.Font = null;
			this.labelLocation.Name = "labelLocation";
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
			// textBoxProjectLocation
			// 
			this.textBoxProjectLocation.AccessibleDescription = null;
			this.textBoxProjectLocation.AccessibleName = null;
			resources.ApplyResources(this.textBoxProjectLocation, "textBoxProjectLocation");
			this.textBoxProjectLocation.BackgroundImage = null;
			this.textBoxProjectLocation.Font = null;
			this.textBoxProjectLocation.Name = "textBoxProjectLocation";
			// 
			// checkDefaultProjectLocation
			// 
			this.checkDefaultProjectLocation.AccessibleDescription = null;
			this.checkDefaultProjectLocation.AccessibleName = null;
			resources.ApplyResources(this.checkDefaultProjectLocation, "checkDefaultProjectLocation");
			this.checkDefaultProjectLocation.BackgroundImage = null;
			this.checkDefaultProjectLocation.Checked = true;
			this.checkDefaultProjectLocation.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkDefaultProjectLocation.Font = null;
			this.checkDefaultProjectLocation.Name = "checkDefaultProjectLocation";
			this.checkDefaultProjectLocation.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// groupBoxProjectName
			// 
			this.groupBoxProjectName.AccessibleDescription = null;
			this.groupBoxProjectName.AccessibleName = null;
			resources.ApplyResources(this.groupBoxProjectName, "groupBoxProjectName");
			this.groupBoxProjectName.BackgroundImage = null;
			this.groupBoxProjectName.Controls.Add(this.textProjectName);
			this.groupBoxProjectName.Controls.Add(this.radioUseSpecified);
			this.groupBoxProjectName.Controls.Add(this.textModuleName);
			this.groupBoxProjectName.Controls.Add(this.radioUseProject);
			this.groupBoxProjectName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxProjectName.Font = null;
			this.groupBoxProjectName.Name = "groupBoxProjectName";
			this.groupBoxProjectName.TabStop = false;
			// 
			// textProjectName
			// 
			this.textProjectName.AccessibleDescription = null;
			this.textProjectName.AccessibleName = null;
			resources.ApplyResources(this.textProjectName, "textProjectName");
			this.textProjectName.BackgroundImage = null;
			this.textProjectName.Font = null;
			this.textProjectName.Name = "textProjectName";
			this.textProjectName.ReadOnly = true;
			// 
			// ImportModuleLocation
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBoxProjectName);
			this.Controls.Add(this.groupBoxProjectLocation);
			this.Font = null;
			this.Name = "ImportModuleLocation";
			this.groupBoxProjectLocation.ResumeLayout(false);
			this.groupBoxProjectLocation.PerformLayout();
			this.groupBoxProjectName.ResumeLayout(false);
			this.groupBoxProjectName.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Override this method to process a dialog message.
		/// <p>
		/// This method is called when the dialog passes a message to the page.
		/// Subclasses may override.
		/// </p>
		/// </summary>
		/// <param name="message">the dialog message</param>
		/// <returns>whether the message was processed</returns>
		public override bool ProcessDialogMessage(DialogMessage message)
		{
			// The connection string is read from the wizard's shared StateObject on each message,
			// so it reflects what earlier pages stored.
			CvsConnectionString connectionString = CvsConnectionString.FromSessionPropertiesHolder(this.StateObject);

			switch (message)
			{
				case DialogMessage.LoadContents:
					// The alias is shown read-only and kept in prevModuleAlias, which SaveContents
					// falls back to.
					textProjectName.Text = connectionString.ModuleAlias;
					prevModuleAlias = connectionString.ModuleAlias;
					UpdateIsFinished();
					break;
				// The wizard heeds the answer to Finish (sent to the page shown), not to
				// WizardFinished (sent to every page as it closes).
				case DialogMessage.WizardNext:
				case DialogMessage.Finish:
					// Saving comes first because ValidateData reads the path and alias back from
					// StateObject, not from the controls.
					if (! SaveContents())
						return false;

					IStatus status = ValidateData();
					if (! status.IsOK)
					{
						// Returning false keeps the page shown; the base handler is not called for
						// a refused step.
						MessageBox.Show(this.Container as IWin32Window, status.Message, status.Severity.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					
					break;
			}

			// Every message, handled above or not, still goes to the base page.
			return base.ProcessDialogMessage(message);
		}

	
		#region Persister overrides
		/// <summary>
		/// Load the contents of the widget.
		/// </summary>
		/// <returns>whether successful</returns>
		public override bool LoadContents()
		{
			return base.LoadContents();
		}

		/// <summary>
		/// Save the contents of the widget.
		/// </summary>
		/// <returns>whether successful</returns>
		public override bool SaveContents()
		{
			CvsConnectionString connectionString = CvsConnectionString.FromSessionPropertiesHolder(this.StateObject);
			
			if (radioUseSpecified.Checked)
				connectionString.ModuleAlias = textModuleName.Text;
			else
				connectionString.ModuleAlias = prevModuleAlias;

			// The text box is stored even while it is disabled; it then holds the default location
			// set in the constructor.
			connectionString.ProjectPath = textBoxProjectLocation.Text;
			
			return base.SaveContents();
		}
		#endregion

		#region Controller event processing
		private void UpdateIsFinished()
		{
			// Example: specified radio checked with an empty name gives false; typing "abc" makes
			// it true; the project radio alone always gives true.
			this.IsFinished = radioUseProject.Checked || (radioUseSpecified.Checked && (textModuleName.Text.Length > 0));
		}

		private void OnRadioChanged(object sender, System.EventArgs e)
		{
			UpdateIsFinished();
		}

		private void Viewer_SelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			UpdateIsFinished();
		}

		private void TextModuleName_TextChanged(object sender, System.EventArgs e)
		{
			// Typing checks the specified radio on its own; clearing the text does not switch back
			// to the project radio.
			if (textModuleName.Text.Length > 0)
				radioUseSpecified.Checked = true;
			UpdateIsFinished();
		}

		private void OnCheckedChanged(object sender, System.EventArgs e)
		{
			// Disabling the controls leaves the text box text in place, and SaveContents still
			// uses it.
			bool useDefaultLocation = this.checkDefaultProjectLocation.Checked;
			labelLocation.Enabled = !useDefaultLocation;
			textBoxProjectLocation.Enabled = !useDefaultLocation;
			buttonBrowse.Enabled = !useDefaultLocation;
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			string currDir = textBoxProjectLocation.Text;
			// The folder browser opens on the current path only when that folder already
			// exists.
			FolderBrowserDialog browser = new FolderBrowserDialog();
			browser.Description = CvsGuiPlugin.Message.GetString("Message.Dialogs.ImportModuleLocation.FolderBrowserDescription");
			if (Directory.Exists(currDir))
				browser.SelectedPath = currDir;
			// On cancel the location text is left as it was.
			if (browser.ShowDialog() == DialogResult.OK)
			  textBoxProjectLocation.Text = browser.SelectedPath;
		}

	
		#endregion

		/// <summary>
		/// Creates the module folder under the project path; any failure becomes an error status
		/// that carries the exception. An existing empty folder is not an error; one with files
		/// (another project, or this module checked out before) is refused.
		/// </summary>
		private IStatus ValidateData()
		{
			CvsConnectionString connectionString = CvsConnectionString.FromSessionPropertiesHolder(this.StateObject);
			IStatus status = Status.OK;
			
			try
			{
				// Example: path "C:\Work" and alias "mod" give "C:\Work\mod"; an empty alias gives
				// "C:\Work" itself, and a null part throws, which the catch turns into an error
				// status.
				string moduleLocation = Path.Combine(connectionString.ProjectPath, connectionString.ModuleAlias);
				if (Directory.Exists(moduleLocation) && Directory.GetFileSystemEntries(moduleLocation).Length > 0)
					return new Status(StatusSeverities.Error, "LANRITEC.GUI.VersionControl", 0,
						CvsGuiPlugin.Message.Format("Message.Dialogs.ImportModuleLocation.FolderNotEmpty", moduleLocation), null);
				// If the folder already exists and is empty, CreateDirectory leaves it as it is.
				Directory.CreateDirectory(moduleLocation);
			}
			catch (Exception e)
			{
				// The exception's message is put into the user text, and the exception itself
				// rides along in the status.
				string text = CvsGuiPlugin.Message.Format("Message.Dialogs.ImportModuleLocation.ErrorText", e.Message);
				status = new Status(StatusSeverities.Error, "LANRITEC.GUI.VersionControl", 0, text, e);
			}

			return status;
		}
	}
}
