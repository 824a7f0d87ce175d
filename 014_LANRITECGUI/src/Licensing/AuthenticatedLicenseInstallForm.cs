using System;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Runtime.Licensing;

namespace LANRITEC.GUI.Licensing
{
	/// <summary>
	/// Asks for the key that authenticates a licence and has the licence server confirm it. The
	/// licence is kept only when the licence provider confirms it; otherwise the user is told
	/// and null is returned.
	/// </summary>
	public class AuthenticatedLicenseInstallForm : Form
	{
		private TextBox keyBox = new TextBox();
		private Label description = new Label();

		public AuthenticatedLicenseInstallForm()
		{
			Text = "Licence authentication";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(400, 130);
			description.SetBounds(12, 12, 376, 40);
			Label keyLabel = new Label();
			keyLabel.Text = "Key:";
			keyLabel.SetBounds(12, 60, 40, 20);
			keyBox.SetBounds(56, 58, 332, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(232, 96, 75, 24);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(313, 96, 75, 24);
			Controls.AddRange(new Control[] { description, keyLabel, keyBox, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// Shows the form for the licence; returns the confirmed licence or null.
		/// </summary>
		public AuthenticatedLicense ShowDialog(string licenseDescription, string licensePath, AuthenticatedLicense licenseToAuthenticate)
		{
			description.Text = licenseDescription;
			if (ShowDialog() != DialogResult.OK)
				return null;
			if (EncryptedLicenseProvider.InstallKey(keyBox.Text.Trim(), licensePath, licenseDescription))
			{
				AuthenticatedLicense license = new AuthenticatedLicenseProvider().GetLicense(licenseDescription, licensePath, true);
				if (license != null)
					return license;
			}
			MessageBox.Show(this, "The key could not be authenticated.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return null;
		}
	}
}
