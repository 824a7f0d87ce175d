/*
 * Builds a modal error report. The constructor writes the product version, UI culture, runtime and
 * OS versions, and the exception's full text into a read-only text box, then sets the window icon
 * and header picture. Clicking the continue button copies that same text to the clipboard when the
 * copy box is checked, which it is by default. Most layout and captions come from the form's
 * resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Plugin;
using LANRITEC.Util;

namespace LANRITEC.GUI.Dialogs
{
	/// <summary>
	/// Summary description for ErrorDialog.
	/// </summary>
	public class ErrorDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox checkCopyToCliboard;
		private System.Windows.Forms.Button buttonContinue;
		private System.Windows.Forms.Label labelInformation;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.PictureBox pictureObdevo;
		private System.Windows.Forms.TextBox textError;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because textError and pictureObdevo stay null until
		/// it creates them.
		/// </summary>
		public ErrorDialog(Exception e) {
			InitializeComponent();

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("ActiveModeler Obdevo {0} {1} {2}",
				RuntimePlugin.Instance.Descriptor.Version.ToString(), Platform.UICulture.DisplayName, Environment.NewLine);

			// List runtime info
			sb.Append(Environment.NewLine);
			sb.AppendFormat(".NET Version: {0}{1}", Environment.Version.ToString(), Environment.NewLine);
			sb.AppendFormat("OS Version: {0}{1}", Environment.OSVersion.ToString(), Environment.NewLine);

			// Exception thrown
			sb.Append(Environment.NewLine);
			sb.AppendFormat("Exception thrown:{0}", Environment.NewLine);
			sb.Append(e.ToString());

			textError.Text = sb.ToString();

			// Set icon and picture
			this.Icon = GUIPlugin.Plugin.GetResourceObject("Workbench.Icon") as Icon;
			pictureObdevo.Image = ResourceHelper.LoadBitmap("LANRITEC.GUI.Dialogs.Wizard.HeaderImage.png");
		}

		/// <summary>
		/// Reads the SP value under the .NET 1.1 setup key and gives false when the key or value is
		/// missing or the value is zero.
		/// </summary>
		private bool IsSP1Installed
		{
			get {
				// The using block disposes the key on every path, including the early false
				// returns.
				using (RegistryKey setupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\NET Framework Setup\NDP\v1.1.4322")) {
					if(setupKey == null)
						return false;

					object spValue = setupKey.GetValue("SP");
					if(spValue == null)
						return false;

					int sp = (int)spValue;
					if(sp == 0)
						return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ErrorDialog));
			this.buttonContinue = new System.Windows.Forms.Button();
			this.labelInformation = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.checkCopyToCliboard = new System.Windows.Forms.CheckBox();
			this.textError = new System.Windows.Forms.TextBox();
			this.pictureObdevo = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// buttonContinue
			// 
			this.buttonContinue.AccessibleDescription = resources.GetString("buttonContinue.AccessibleDescription");
			this.buttonContinue.AccessibleName = resources.GetString("buttonContinue.AccessibleName");
			this.buttonContinue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonContinue.Anchor")));
			this.buttonContinue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonContinue.BackgroundImage")));
			this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonContinue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonContinue.Dock")));
			this.buttonContinue.Enabled = ((bool)(resources.GetObject("buttonContinue.Enabled")));
			this.buttonContinue.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonContinue.FlatStyle")));
			this.buttonContinue.Font = ((System.Drawing.Font)(resources.GetObject("buttonContinue.Font")));
			this.buttonContinue.Image = ((System.Drawing.Image)(resources.GetObject("buttonContinue.Image")));
			this.buttonContinue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonContinue.ImageAlign")));
			this.buttonContinue.ImageIndex = ((int)(resources.GetObject("buttonContinue.ImageIndex")));
			this.buttonContinue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonContinue.ImeMode")));
			this.buttonContinue.Location = ((System.Drawing.Point)(resources.GetObject("buttonContinue.Location")));
			this.buttonContinue.Name = "buttonContinue";
			this.buttonContinue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonContinue.RightToLeft")));
			this.buttonContinue.Size = ((System.Drawing.Size)(resources.GetObject("buttonContinue.Size")));
			this.buttonContinue.TabIndex = ((int)(resources.GetObject("buttonContinue.TabIndex")));
			this.buttonContinue.Text = resources.GetString("buttonContinue.Text");
			this.buttonContinue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonContinue.TextAlign")));
			this.buttonContinue.Visible = ((bool)(resources.GetObject("buttonContinue.Visible")));
			this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
			// 
			// labelInformation
			// 
			this.labelInformation.AccessibleDescription = resources.GetString("labelInformation.AccessibleDescription");
			this.labelInformation.AccessibleName = resources.GetString("labelInformation.AccessibleName");
			this.labelInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInformation.Anchor")));
			this.labelInformation.AutoSize = ((bool)(resources.GetObject("labelInformation.AutoSize")));
			this.labelInformation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInformation.Dock")));
			this.labelInformation.Enabled = ((bool)(resources.GetObject("labelInformation.Enabled")));
			this.labelInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelInformation.Font = ((System.Drawing.Font)(resources.GetObject("labelInformation.Font")));
			this.labelInformation.Image = ((System.Drawing.Image)(resources.GetObject("labelInformation.Image")));
			this.labelInformation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInformation.ImageAlign")));
			this.labelInformation.ImageIndex = ((int)(resources.GetObject("labelInformation.ImageIndex")));
			this.labelInformation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInformation.ImeMode")));
			this.labelInformation.Location = ((System.Drawing.Point)(resources.GetObject("labelInformation.Location")));
			this.labelInformation.Name = "labelInformation";
			this.labelInformation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInformation.RightToLeft")));
			this.labelInformation.Size = ((System.Drawing.Size)(resources.GetObject("labelInformation.Size")));
			this.labelInformation.TabIndex = ((int)(resources.GetObject("labelInformation.TabIndex")));
			this.labelInformation.Text = resources.GetString("labelInformation.Text");
			this.labelInformation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInformation.TextAlign")));
			this.labelInformation.Visible = ((bool)(resources.GetObject("labelInformation.Visible")));
			// 
			// labelDescription
			// 
			this.labelDescription.AccessibleDescription = resources.GetString("labelDescription.AccessibleDescription");
			this.labelDescription.AccessibleName = resources.GetString("labelDescription.AccessibleName");
			this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDescription.Anchor")));
			this.labelDescription.AutoSize = ((bool)(resources.GetObject("labelDescription.AutoSize")));
			this.labelDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDescription.Dock")));
			this.labelDescription.Enabled = ((bool)(resources.GetObject("labelDescription.Enabled")));
			this.labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDescription.Font = ((System.Drawing.Font)(resources.GetObject("labelDescription.Font")));
			this.labelDescription.Image = ((System.Drawing.Image)(resources.GetObject("labelDescription.Image")));
			this.labelDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.ImageAlign")));
			this.labelDescription.ImageIndex = ((int)(resources.GetObject("labelDescription.ImageIndex")));
			this.labelDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDescription.ImeMode")));
			this.labelDescription.Location = ((System.Drawing.Point)(resources.GetObject("labelDescription.Location")));
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDescription.RightToLeft")));
			this.labelDescription.Size = ((System.Drawing.Size)(resources.GetObject("labelDescription.Size")));
			this.labelDescription.TabIndex = ((int)(resources.GetObject("labelDescription.TabIndex")));
			this.labelDescription.Text = resources.GetString("labelDescription.Text");
			this.labelDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.TextAlign")));
			this.labelDescription.Visible = ((bool)(resources.GetObject("labelDescription.Visible")));
			// 
			// checkCopyToCliboard
			// 
			this.checkCopyToCliboard.AccessibleDescription = resources.GetString("checkCopyToCliboard.AccessibleDescription");
			this.checkCopyToCliboard.AccessibleName = resources.GetString("checkCopyToCliboard.AccessibleName");
			this.checkCopyToCliboard.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkCopyToCliboard.Anchor")));
			this.checkCopyToCliboard.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkCopyToCliboard.Appearance")));
			this.checkCopyToCliboard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkCopyToCliboard.BackgroundImage")));
			this.checkCopyToCliboard.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCopyToCliboard.CheckAlign")));
			this.checkCopyToCliboard.Checked = true;
			this.checkCopyToCliboard.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkCopyToCliboard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkCopyToCliboard.Dock")));
			this.checkCopyToCliboard.Enabled = ((bool)(resources.GetObject("checkCopyToCliboard.Enabled")));
			this.checkCopyToCliboard.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkCopyToCliboard.FlatStyle")));
			this.checkCopyToCliboard.Font = ((System.Drawing.Font)(resources.GetObject("checkCopyToCliboard.Font")));
			this.checkCopyToCliboard.Image = ((System.Drawing.Image)(resources.GetObject("checkCopyToCliboard.Image")));
			this.checkCopyToCliboard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCopyToCliboard.ImageAlign")));
			this.checkCopyToCliboard.ImageIndex = ((int)(resources.GetObject("checkCopyToCliboard.ImageIndex")));
			this.checkCopyToCliboard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkCopyToCliboard.ImeMode")));
			this.checkCopyToCliboard.Location = ((System.Drawing.Point)(resources.GetObject("checkCopyToCliboard.Location")));
			this.checkCopyToCliboard.Name = "checkCopyToCliboard";
			this.checkCopyToCliboard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkCopyToCliboard.RightToLeft")));
			this.checkCopyToCliboard.Size = ((System.Drawing.Size)(resources.GetObject("checkCopyToCliboard.Size")));
			this.checkCopyToCliboard.TabIndex = ((int)(resources.GetObject("checkCopyToCliboard.TabIndex")));
			this.checkCopyToCliboard.Text = resources.GetString("checkCopyToCliboard.Text");
			this.checkCopyToCliboard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCopyToCliboard.TextAlign")));
			this.checkCopyToCliboard.Visible = ((bool)(resources.GetObject("checkCopyToCliboard.Visible")));
			// 
			// textError
			// 
			this.textError.AccessibleDescription = resources.GetString("textError.AccessibleDescription");
			this.textError.AccessibleName = resources.GetString("textError.AccessibleName");
			this.textError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textError.Anchor")));
			this.textError.AutoSize = ((bool)(resources.GetObject("textError.AutoSize")));
			this.textError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textError.BackgroundImage")));
			this.textError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textError.Dock")));
			this.textError.Enabled = ((bool)(resources.GetObject("textError.Enabled")));
			this.textError.Font = ((System.Drawing.Font)(resources.GetObject("textError.Font")));
			this.textError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textError.ImeMode")));
			this.textError.Location = ((System.Drawing.Point)(resources.GetObject("textError.Location")));
			this.textError.MaxLength = ((int)(resources.GetObject("textError.MaxLength")));
			this.textError.Multiline = ((bool)(resources.GetObject("textError.Multiline")));
			this.textError.Name = "textError";
			this.textError.PasswordChar = ((char)(resources.GetObject("textError.PasswordChar")));
			this.textError.ReadOnly = true;
			this.textError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textError.RightToLeft")));
			this.textError.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textError.ScrollBars")));
			this.textError.Size = ((System.Drawing.Size)(resources.GetObject("textError.Size")));
			this.textError.TabIndex = ((int)(resources.GetObject("textError.TabIndex")));
			this.textError.Text = resources.GetString("textError.Text");
			this.textError.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textError.TextAlign")));
			this.textError.Visible = ((bool)(resources.GetObject("textError.Visible")));
			this.textError.WordWrap = ((bool)(resources.GetObject("textError.WordWrap")));
			// 
			// pictureObdevo
			// 
			this.pictureObdevo.AccessibleDescription = resources.GetString("pictureObdevo.AccessibleDescription");
			this.pictureObdevo.AccessibleName = resources.GetString("pictureObdevo.AccessibleName");
			this.pictureObdevo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureObdevo.Anchor")));
			this.pictureObdevo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureObdevo.BackgroundImage")));
			this.pictureObdevo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureObdevo.Dock")));
			this.pictureObdevo.Enabled = ((bool)(resources.GetObject("pictureObdevo.Enabled")));
			this.pictureObdevo.Font = ((System.Drawing.Font)(resources.GetObject("pictureObdevo.Font")));
			this.pictureObdevo.Image = ((System.Drawing.Image)(resources.GetObject("pictureObdevo.Image")));
			this.pictureObdevo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureObdevo.ImeMode")));
			this.pictureObdevo.Location = ((System.Drawing.Point)(resources.GetObject("pictureObdevo.Location")));
			this.pictureObdevo.Name = "pictureObdevo";
			this.pictureObdevo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureObdevo.RightToLeft")));
			this.pictureObdevo.Size = ((System.Drawing.Size)(resources.GetObject("pictureObdevo.Size")));
			this.pictureObdevo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureObdevo.SizeMode")));
			this.pictureObdevo.TabIndex = ((int)(resources.GetObject("pictureObdevo.TabIndex")));
			this.pictureObdevo.TabStop = false;
			this.pictureObdevo.Text = resources.GetString("pictureObdevo.Text");
			this.pictureObdevo.Visible = ((bool)(resources.GetObject("pictureObdevo.Visible")));
			// 
			// ErrorDialog
			// 
			this.AcceptButton = this.buttonContinue;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.pictureObdevo);
			this.Controls.Add(this.textError);
			this.Controls.Add(this.checkCopyToCliboard);
			this.Controls.Add(this.buttonContinue);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.labelInformation);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ErrorDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonContinue_Click(object sender, System.EventArgs e) {
			if(checkCopyToCliboard.Checked) {
				// Passing true keeps the text on the clipboard after the application exits.
				Clipboard.SetDataObject(new DataObject(DataFormats.Text, textError.Text), true);
			}
		}
	}
}
