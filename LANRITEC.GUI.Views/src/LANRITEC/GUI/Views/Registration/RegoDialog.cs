/*
 * Modal registration dialog with a licence key box; its two properties are read after it closes.
 */
using System;
using System.Windows.Forms;

namespace LANRITEC.GUI.Views.Registration
{
	/// <summary>
	/// Registers the user and takes a licence key. OkToRegister: the user chose to register;
	/// LicenceKey: the key typed, or null when none was.
	/// </summary>
	public class RegoDialog : Form
	{
		private Label labelInfo;
		private Label labelKey;
		private TextBox textBoxKey;
		private Button buttonRegister;
		private Button buttonCancel;

		public RegoDialog()
		{
			InitializeComponent();
		}

		public bool OkToRegister
		{
			// True only when it was closed through the Register button (or Enter), which carries
			// DialogResult.OK.
			get { return DialogResult == DialogResult.OK; }
		}

		public string LicenceKey
		{
			get
			{
				string key = textBoxKey.Text.Trim();
				// A key of only whitespace counts as none.
				return OkToRegister && key.Length > 0 ? key : null;
			}
		}

		private void InitializeComponent()
		{
			labelInfo = new Label();
			labelKey = new Label();
			textBoxKey = new TextBox();
			buttonRegister = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			labelInfo.Text = ViewsPlugin.Message.GetString("RegoDialog.Info");
			labelInfo.SetBounds(12, 12, 390, 40);
			labelKey.Text = ViewsPlugin.Message.GetString("RegoDialog.Key");
			labelKey.SetBounds(12, 63, 90, 20);
			textBoxKey.Name = "textBoxKey";
			textBoxKey.SetBounds(105, 60, 297, 20);

			buttonRegister.Text = ViewsPlugin.Message.GetString("RegoDialog.Register");
			buttonRegister.DialogResult = DialogResult.OK;
			buttonRegister.SetBounds(246, 96, 75, 24);
			buttonCancel.Text = ViewsPlugin.Message.GetString("Dialog.Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(327, 96, 75, 24);

			AcceptButton = buttonRegister;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(414, 132);
			Controls.AddRange(new Control[] { labelInfo, labelKey, textBoxKey, buttonRegister, buttonCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = ViewsPlugin.Message.GetString("RegoDialog.Title");
			ResumeLayout(false);
		}
	}
}
