/*
 * Wizard page that names the repository module a project is shared under and takes the log
 * message. The LoadContents message copies the session's ProjectName into the connection string's
 * alias and shows it. On Finish, SaveContents builds the module name from that or a typed name,
 * prefixed by any project path, and stores the log message. ValidateData then runs DoValidate
 * under a progress dialog, which lists the module through ListCommand and leaves its result in
 * validateStatus. A failing result is shown and keeps the wizard open.
 */
using System;
using System.ComponentModel;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Forms;
using System.Drawing;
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
using LANRITEC.GUI.Progress;

namespace LANRITEC.GUI.VersionControl.Dialogs
{
	public class ShareModuleName : AbstractWizardPage
	{
		private System.Windows.Forms.RadioButton radioUseSpecified;
		private System.Windows.Forms.TextBox textModuleName;
		private System.Windows.Forms.RadioButton radioUseProject;
		private System.Windows.Forms.GroupBox groupBoxModuleName;
		private System.Windows.Forms.TextBox textBoxMessage;
		private System.Windows.Forms.TextBox textProjectName;
		private System.Windows.Forms.GroupBox groupBoxMessage;
		private System.ComponentModel.Container components = null;
		private TreeViewer viewer = new TreeViewer();
		/// <summary>
		/// Written by DoValidate and read by ValidateData; it holds the result of the last
		/// validation and starts as OK.
		/// </summary>
		private IStatus validateStatus = Status.OK;

		public ShareModuleName()
		{
			InitializeComponent();
			
			this.IsFinished = false;
			// The designer checks radioUseProject, so this makes IsFinished true before any
			// message arrives.
			OnCheckedChanged(null, null);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareModuleName));
			this.radioUseSpecified = new System.Windows.Forms.RadioButton();
			this.textModuleName = new System.Windows.Forms.TextBox();
			this.radioUseProject = new System.Windows.Forms.RadioButton();
			this.groupBoxModuleName = new System.Windows.Forms.GroupBox();
			this.textProjectName = new System.Windows.Forms.TextBox();
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.groupBoxMessage = new System.Windows.Forms.GroupBox();
			this.groupBoxModuleName.SuspendLayout();
			this.groupBoxMessage.SuspendLayout();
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
			this.textModuleName.TextChanged += new System.EventHandler(this.textModuleName_TextChanged);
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
			this.radioUseProject.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// groupBoxModuleName
			// 
			this.groupBoxModuleName.AccessibleDescription = null;
			this.groupBoxModuleName.AccessibleName = null;
			resources.ApplyResources(this.groupBoxModuleName, "groupBoxModuleName");
			this.groupBoxModuleName.BackgroundImage = null;
			this.groupBoxModuleName.Controls.Add(this.textProjectName);
			this.groupBoxModuleName.Controls.Add(this.textModuleName);
			this.groupBoxModuleName.Controls.Add(this.radioUseSpecified);
			this.groupBoxModuleName.Controls.Add(this.radioUseProject);
			this.groupBoxModuleName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxModuleName.Font = null;
			this.groupBoxModuleName.Name = "groupBoxModuleName";
			this.groupBoxModuleName.TabStop = false;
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
			// textBoxMessage
			// 
			this.textBoxMessage.AccessibleDescription = null;
			this.textBoxMessage.AccessibleName = null;
			resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
			this.textBoxMessage.BackgroundImage = null;
			this.textBoxMessage.Font = null;
			this.textBoxMessage.Name = "textBoxMessage";
			// 
			// groupBoxMessage
			// 
			this.groupBoxMessage.AccessibleDescription = null;
			this.groupBoxMessage.AccessibleName = null;
			resources.ApplyResources(this.groupBoxMessage, "groupBoxMessage");
			this.groupBoxMessage.BackgroundImage = null;
			this.groupBoxMessage.Controls.Add(this.textBoxMessage);
			this.groupBoxMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxMessage.Font = null;
			this.groupBoxMessage.Name = "groupBoxMessage";
			this.groupBoxMessage.TabStop = false;
			// 
			// ShareModuleName
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBoxMessage);
			this.Controls.Add(this.groupBoxModuleName);
			this.Font = null;
			this.Name = "ShareModuleName";
			this.groupBoxModuleName.ResumeLayout(false);
			this.groupBoxModuleName.PerformLayout();
			this.groupBoxMessage.ResumeLayout(false);
			this.groupBoxMessage.PerformLayout();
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
			CvsConnectionString connectionString = CvsConnectionString.FromSessionPropertiesHolder(this.StateObject);

			switch (message)
			{
				case DialogMessage.LoadContents:
					// The alias is reset from the session on each load; if ProjectName is absent
					// or not a string, the as-cast gives null.
					connectionString.ModuleAlias = this.StateObject.GetSessionProperty("ProjectName") as string;
					textProjectName.Text = connectionString.ModuleAlias;
					UpdateIsFinished();
					break;
				// Only Finish is validated here, because the repository check runs a remote
				// listing. The wizard heeds the answer to Finish (sent to the page shown), not to
				// WizardFinished (sent to every page as it closes).
				case DialogMessage.Finish:
					if (! SaveContents())
						return false;

					IStatus status = ValidateData();
					if (! status.IsOK)
					{
						MessageBox.Show(this.Container as IWin32Window, status.Message, status.Severity.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					// Set only after the listing succeeds.
					this.IsFinished = true;
					break;
			}

			return base.ProcessDialogMessage(message);
		}

		#region Persister overrides
		/// <summary>
		/// Save the contents of the widget.
		/// </summary>
		/// <returns>whether successful</returns>
		public override bool SaveContents()
		{
			CvsConnectionString connectionString = CvsConnectionString.FromSessionPropertiesHolder(this.StateObject);

			connectionString.ModuleAlias = this.StateObject.GetSessionProperty("ProjectName") as string;
			// The project radio reuses the alias as module name; otherwise the typed text is used.
			connectionString.ModuleName = this.radioUseProject.Checked ? connectionString.ModuleAlias : textModuleName.Text;
			if (! string.IsNullOrEmpty(connectionString.ProjectPath))
				connectionString.ModuleName = connectionString.ProjectPath.TrimEnd('/', '\\') + "/" + connectionString.ModuleName.TrimStart('/', '\\');
			// The log message is handed to CvsDefaults, not kept in the connection string.
			CvsDefaults.FillLogMessage(textBoxMessage.Text);
			
			return base.SaveContents();
		}
		#endregion

		#region Controller event processing
		private void UpdateIsFinished()
		{
			// Example: specified radio with an empty name gives false; any text, or the project
			// radio, gives true.
			this.IsFinished = radioUseProject.Checked || (radioUseSpecified.Checked && (textModuleName.Text.Length > 0));
		}

		private void OnCheckedChanged(object sender, System.EventArgs e)
		{
			UpdateIsFinished();
		}

		private void textModuleName_TextChanged(object sender, System.EventArgs e)
		{
			if (textModuleName.Text.Length > 0)
				radioUseSpecified.Checked = true;
			UpdateIsFinished();
		}

		private IStatus ValidateData()
		{
			ProgressMonitorDialog dialog = new CvsProgressDialog();
			// DoValidate runs inside the progress dialog; this method then returns validateStatus,
			// the field DoValidate writes.
			dialog.Run(true, false, new RunnableWithProgressAdapter(new RunnableWithProgressDelegate(DoValidate)));
			
			return validateStatus;
		}

		private void DoValidate(IProgressMonitor monitor)
		{
			CvsConnectionString connectionString = CvsConnectionString.Create(this.StateObject);
			
			// The task is disposed when the block ends, whether the listing succeeds or fails.
			using(DisposableTask task = new DisposableTask(monitor, CvsGuiPlugin.Message.Format("Message.Dialogs.ShareModuleName.Validate", connectionString.ModuleName), -1))
			{
				ListCommand command = new ListCommand(connectionString);
				IStatus status = command.Execute(monitor);
				if (!status.IsOK)
				{
					// Any non-OK status is replaced by a generic error naming the module, and the
					// original status is not attached.
					string text = CvsGuiPlugin.Message.Format("Message.Dialogs.ShareModuleName.ErrorText", connectionString.ModuleName);
					status = new Status(StatusSeverities.Error, "LANRITEC.GUI.VersionControl", 0, text, null);
				}
				else
				{
					status = Status.OK;
				}

				validateStatus = status;
			}
		}
		#endregion
	}
}
