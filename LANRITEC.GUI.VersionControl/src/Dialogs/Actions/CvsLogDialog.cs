/*
 * Shows one file's name and its CVS log message in a read-only text box; the Close button returns
 * DialogResult.OK and is also the accept button, so Enter closes the dialog too.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs.Actions {
	/// <summary>
	/// Summary description for CvsLogDialog.
	/// </summary>
	public class CvsLogDialog : System.Windows.Forms.Form {
		private TextBox textLogMessage;
		private Label labelFileName;
		private Button buttonClose;
		private string fileName;
		private string logMessage; 

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CvsLogDialog(string fileName, string logMessage) {
			this.fileName = fileName;
			this.logMessage = logMessage;
			// InitializeComponent sets Icon to null and creates the label and text box, so the
			// workbench icon and both text values must be assigned after it runs.
			InitializeComponent();
			this.Icon = DialogHelper.WorkbenchForm.Icon;
			this.labelFileName.Text = this.fileName;
			this.textLogMessage.Text = this.logMessage;
		}

		/// <summary>
		/// The log opens unselected with the Close button focused (the read-only text took the
		/// first focus and showed all of its text selected).
		/// </summary>
		protected override void OnShown(EventArgs e) {
			base.OnShown(e);
			this.textLogMessage.Select(0, 0);
			this.buttonClose.Focus();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Releases the designer container, when one exists, only on an explicit Dispose and
			// not from the finalizer, then lets the base Form release the rest.
			if( disposing ) {
				if(components != null) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CvsLogDialog));
			this.textLogMessage = new System.Windows.Forms.TextBox();
			this.labelFileName = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textLogMessage
			// 
			this.textLogMessage.AccessibleDescription = null;
			this.textLogMessage.AccessibleName = null;
			resources.ApplyResources(this.textLogMessage, "textLogMessage");
			this.textLogMessage.BackgroundImage = null;
			this.textLogMessage.Font = null;
			this.textLogMessage.Name = "textLogMessage";
			this.textLogMessage.ReadOnly = true;
			// 
			// labelFileName
			// 
			this.labelFileName.AccessibleDescription = null;
			this.labelFileName.AccessibleName = null;
			resources.ApplyResources(this.labelFileName, "labelFileName");
			this.labelFileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFileName.Font = null;
			this.labelFileName.Name = "labelFileName";
			// 
			// buttonClose
			// 
			this.buttonClose.AccessibleDescription = null;
			this.buttonClose.AccessibleName = null;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.BackgroundImage = null;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Font = null;
			this.buttonClose.Name = "buttonClose";
			// 
			// CvsLogDialog
			// 
			this.AcceptButton = this.buttonClose;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.textLogMessage);
			this.Font = null;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CvsLogDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
