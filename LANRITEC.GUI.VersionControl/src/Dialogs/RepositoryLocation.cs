using System;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Progress;

namespace LANRITEC.GUI.VersionControl.Dialogs
{
	/// <summary>
	/// Wizard page for a repository location: host, repository path, user and password, protocol
	/// and port. The values last used (per host) come from the repository settings, which keep
	/// the new ones; the connection is tried before the wizard goes on, unless the settings say
	/// not to.
	/// </summary>
	public class RepositoryLocation : AbstractWizardPage
	{
		/// <summary>
		/// The protocols the repository settings count (by index); the code writes the
		/// user:password@host roots that pserver takes.
		/// </summary>
		private static readonly string[] protocols = { "pserver" };

		private ComboBox comboHost = new ComboBox();
		private ComboBox comboPath = new ComboBox();
		private ComboBox comboUser = new ComboBox();
		private TextBox textPassword = new TextBox();
		private CheckBox checkSavePassword = new CheckBox();
		private ComboBox comboProtocol = new ComboBox();
		private CheckBox checkDefaultPort = new CheckBox();
		private NumericUpDown numericPort = new NumericUpDown();
		private CheckBox checkValidate = new CheckBox();
		private bool loaded = false;
		private IStatus validateStatus = Status.OK;

		public RepositoryLocation()
		{
			// The size the controls are laid out for (the wizard stretches the page, anchored controls follow).
			Size = new Size(500, 300);
			Title = CvsGuiPlugin.Message.GetString("Dialogs.RepositoryLocation.Title");
			Description = CvsGuiPlugin.Message.GetString("Dialogs.RepositoryLocation.Description");
			int y = 12;
			foreach (Control control in new Control[] { comboHost, comboPath, comboUser, textPassword, comboProtocol })
			{
				Label label = new Label();
				label.Text = CvsGuiPlugin.Message.GetString("Dialogs.RepositoryLocation." + (control == comboHost ? "Host" : control == comboPath ? "Path"
					: control == comboUser ? "User" : control == textPassword ? "Password" : "Protocol"));
				label.SetBounds(12, y + 3, 110, 16);
				control.SetBounds(128, y, 360, 21);
				control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				Controls.Add(label);
				Controls.Add(control);
				y += control == textPassword ? 52 : 28;
			}
			textPassword.UseSystemPasswordChar = true;
			checkSavePassword.Text = CvsGuiPlugin.Message.GetString("Dialogs.RepositoryLocation.SavePassword");
			checkSavePassword.SetBounds(128, 113, 360, 20);
			comboProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
			comboProtocol.Items.AddRange(protocols);
			checkDefaultPort.Text = CvsGuiPlugin.Message.GetString("Dialogs.RepositoryLocation.DefaultPort");
			checkDefaultPort.SetBounds(128, y, 200, 20);
			numericPort.Minimum = 1;
			numericPort.Maximum = 65535;
			numericPort.SetBounds(336, y, 80, 21);
			checkValidate.Text = CvsGuiPlugin.Message.GetString("Dialogs.RepositoryLocation.Validate");
			checkValidate.SetBounds(128, y + 32, 360, 20);
			Controls.AddRange(new Control[] { checkSavePassword, checkDefaultPort, numericPort, checkValidate });

			comboHost.TextChanged += new EventHandler(Input_Changed);
			comboPath.TextChanged += new EventHandler(Input_Changed);
			comboUser.TextChanged += new EventHandler(Input_Changed);
			comboHost.SelectedIndexChanged += new EventHandler(Host_Changed);
			comboHost.Leave += new EventHandler(Host_Changed);
			comboUser.SelectedIndexChanged += new EventHandler(User_Changed);
			checkDefaultPort.CheckedChanged += new EventHandler(DefaultPort_CheckedChanged);
		}

		#region Persister overrides

		/// <summary>
		/// Fills the page from the repository settings the first time it is shown.
		/// </summary>
		public override bool LoadContents()
		{
			if (!loaded)
			{
				loaded = true;
				comboHost.Items.AddRange(RepositorySettings.Hosts);
				comboPath.Items.AddRange(RepositorySettings.Path);
				comboUser.Items.AddRange(RepositorySettings.Users);
				checkSavePassword.Checked = RepositorySettings.SavePasswords;
				checkValidate.Checked = RepositorySettings.ValidateConnections;
				comboHost.Text = RepositorySettings.LastHost;
				Host_Changed(null, null);
			}
			UpdateButtons();
			return base.LoadContents();
		}

		/// <summary>
		/// Writes the location into the wizard's connection.
		/// </summary>
		public override bool SaveContents()
		{
			CvsConnectionString connection = CvsConnectionString.FromSessionPropertiesHolder(StateObject);
			connection.Host = comboHost.Text.Trim();
			connection.RepositoryPath = comboPath.Text.Trim();
			connection.User = comboUser.Text.Trim();
			connection.Password = textPassword.Text;
			connection.Protocol = comboProtocol.Text;
			connection.UseDefaultPort = checkDefaultPort.Checked;
			connection.Port = (int)numericPort.Value;
			return base.SaveContents();
		}

		#endregion

		public override bool ProcessDialogMessage(DialogMessage message)
		{
			switch (message)
			{
				case DialogMessage.NextPressed:
				case DialogMessage.Finish:
					if (!SaveContents() || !ValidateConnection())
						return false;
					Remember();
					return true;
			}
			return base.ProcessDialogMessage(message);
		}

		/// <summary>
		/// Lists the repository with the location (unless the settings say not to); a location
		/// that cannot be reached is shown with the client's error and keeps the wizard here.
		/// </summary>
		private bool ValidateConnection()
		{
			RepositorySettings.ValidateConnections = checkValidate.Checked;
			if (!checkValidate.Checked)
				return true;
			ProgressMonitorDialog dialog = new CvsProgressDialog();
			dialog.Text = Title;
			dialog.Run(true, false, new RunnableWithProgressAdapter(new RunnableWithProgressDelegate(DoValidate)));
			if (validateStatus.IsOK)
				return true;
			MessageBox.Show(this, CvsGuiPlugin.Message.Format("Message.Actions.All.ConnectionError", validateStatus.Message), Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		private void DoValidate(IProgressMonitor monitor)
		{
			validateStatus = new ListCommand(CvsConnectionString.Create(StateObject)).Execute(monitor);
		}

		/// <summary>
		/// Keeps the location's values in the repository settings for the next time.
		/// </summary>
		private void Remember()
		{
			string host = comboHost.Text.Trim();
			RepositorySettings.AddHost(host);
			RepositorySettings.LastHost = host;
			RepositorySettings.AddPath(comboPath.Text.Trim());
			RepositorySettings.SetLastPath(host, comboPath.Text.Trim());
			RepositorySettings.SavePasswords = checkSavePassword.Checked;
			RepositorySettings.AddUser(comboUser.Text.Trim(), checkSavePassword.Checked ? textPassword.Text : string.Empty);
			RepositorySettings.SetLastUser(host, comboUser.Text.Trim());
			RepositorySettings.SetLastProtocol(host, Math.Max(0, comboProtocol.SelectedIndex));
			RepositorySettings.SetUseDefaultPort(host, checkDefaultPort.Checked);
			RepositorySettings.SetLastPort(host, (int)numericPort.Value);
		}

		#region Controller event processing

		/// <summary>
		/// Takes the values last used with the host.
		/// </summary>
		private void Host_Changed(object sender, EventArgs e)
		{
			string host = comboHost.Text.Trim();
			string path = RepositorySettings.GetLastPath(host);
			if (path.Length > 0)
				comboPath.Text = path;
			string user = RepositorySettings.GetLastUser(host);
			if (user.Length > 0)
				comboUser.Text = user;
			User_Changed(null, null);
			int protocol = RepositorySettings.GetLastProtocol(host);
			comboProtocol.SelectedIndex = protocol >= 0 && protocol < protocols.Length ? protocol : 0;
			checkDefaultPort.Checked = RepositorySettings.GetUseDefaultPort(host);
			int port = RepositorySettings.GetLastPort(host);
			numericPort.Value = port > 0 ? port : 2401;
			DefaultPort_CheckedChanged(null, null);
		}

		private void User_Changed(object sender, EventArgs e)
		{
			if (checkSavePassword.Checked && comboUser.Text.Length > 0)
				textPassword.Text = RepositorySettings.GetUserPassword(comboUser.Text.Trim());
		}

		private void DefaultPort_CheckedChanged(object sender, EventArgs e)
		{
			numericPort.Enabled = !checkDefaultPort.Checked;
		}

		private void Input_Changed(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Next needs a host, a path and a user; Finish too, where the page is the wizard's last.
		/// </summary>
		private void UpdateButtons()
		{
			bool complete = comboHost.Text.Trim().Length > 0 && comboPath.Text.Trim().Length > 0 && comboUser.Text.Trim().Length > 0;
			IsNextEnabled = complete;
			AbstractWizardPage[] pages = Wizard == null ? new AbstractWizardPage[0] : Wizard.WizardPages;
			IsFinished = complete && pages.Length > 0 && pages[pages.Length - 1] == this;
		}

		#endregion
	}
}
