/*
 * Collects how an update should run: take the newest revisions, take a revision from the node's
 * log, or take the state at the date of one, and whether to take a clean copy. The constructor
 * lays out fixed controls with both lists disabled. The first time the revision or date option is
 * checked, the handler runs a log command and fills both lists from the same entries. After the
 * dialog closes, the caller reads the properties. Revision and Date give an entry only while their
 * option is checked and an item is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.GUI.VersionControl.Util;
using LANRITEC.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs.Actions
{
	/// <summary>
	/// Asks what an update brings: the newest revisions, a revision of the node's history or the
	/// state at the date of one, and whether local changes are thrown away (a clean copy).
	/// </summary>
	public class CvsUpdateDialog : Form
	{
		private CvsConnectionString connectionString;
		private IWorkspaceNode node;
		private RadioButton radioMostRecent = new RadioButton();
		private RadioButton radioRevision = new RadioButton();
		private RadioButton radioDate = new RadioButton();
		private ComboBox comboRevision = new ComboBox();
		private ComboBox comboDate = new ComboBox();
		private CheckBox checkCleanCopy = new CheckBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();
		/// <summary>
		/// Set before the log command runs, so a failed read is not run again; the lists then stay
		/// empty and Revision and Date return null.
		/// </summary>
		private bool historyRead = false;

		public CvsUpdateDialog(CvsConnectionString connectionString, IWorkspaceNode node)
		{
			this.connectionString = connectionString;
			this.node = node;
			Icon = DialogHelper.WorkbenchForm.Icon;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			ClientSize = new Size(420, 200);

			radioMostRecent.Text = CvsGuiPlugin.Message.GetString("Dialogs.Update.MostRecent");
			radioMostRecent.Checked = true;
			radioMostRecent.SetBounds(8, 8, 404, 20);
			radioRevision.Text = CvsGuiPlugin.Message.GetString("Dialogs.Update.Revision");
			radioRevision.SetBounds(8, 36, 130, 20);
			comboRevision.SetBounds(144, 35, 268, 21);
			radioDate.Text = CvsGuiPlugin.Message.GetString("Dialogs.Update.Date");
			radioDate.SetBounds(8, 64, 130, 20);
			comboDate.SetBounds(144, 63, 268, 21);
			// DropDownList stops free typing, so SelectedItem can only be null or one of the added
			// Choice objects.
			foreach (ComboBox combo in new ComboBox[] { comboRevision, comboDate })
			{
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
				combo.Enabled = false;
			}
			checkCleanCopy.Text = CvsGuiPlugin.Message.GetString("Dialogs.Update.CleanCopy");
			checkCleanCopy.SetBounds(8, 100, 404, 20);
			buttonOK.Text = CvsGuiPlugin.Message.GetString("Dialogs.OK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(256, 166, 75, 25);
			buttonCancel.Text = CvsGuiPlugin.Message.GetString("Dialogs.Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(337, 166, 75, 25);
			Controls.AddRange(new Control[] { radioMostRecent, radioRevision, comboRevision, radioDate, comboDate, checkCleanCopy, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			// Most-recent needs no handler: radio buttons in one container uncheck each other, so
			// checking it raises CheckedChanged on whichever of these two was checked, and that
			// call disables both lists.
			radioRevision.CheckedChanged += new EventHandler(Choice_CheckedChanged);
			radioDate.CheckedChanged += new EventHandler(Choice_CheckedChanged);
		}

		/// <summary>
		/// Choosing a revision or a date reads the node's history, once, to choose from.
		/// </summary>
		private void Choice_CheckedChanged(object sender, EventArgs e)
		{
			// Set before the early return so every toggle enables only the list of the checked
			// option.
			comboRevision.Enabled = radioRevision.Checked;
			comboDate.Enabled = radioDate.Checked;
			// Returns for the call raised by a radio being unchecked, such as a switch back to
			// most recent, and for every call after the first read.
			if (historyRead || !(radioRevision.Checked || radioDate.Checked))
				return;
			historyRead = true;
			LogCommand log = new LogCommand(connectionString, node);
			IStatus status;
			using (new WaitOperation())
				status = log.Execute(null);
			// On failure the error is shown and both lists stay empty.
			if (!status.IsOK)
			{
				MessageBox.Show(this, CvsGuiPlugin.Message.Format("Message.Actions.All.ConnectionError", status.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			foreach (CvsLogEntry entry in log.Entries)
			{
				// Each entry goes into both lists in log order, so equal indexes in the two lists
				// hold the same entry, for example revision 1.4 shown as its author and log text
				// in one list and as its date in the other.
				comboRevision.Items.Add(new Choice(entry, entry.Revision + "  " + entry.Author + "  " + entry.LogText.Trim()));
				comboDate.Items.Add(new Choice(entry, entry.Date + "  (" + entry.Revision + ")"));
			}
			// Preselects the first entry so OK without touching a list still yields one; an empty
			// log leaves no selection.
			foreach (ComboBox combo in new ComboBox[] { comboRevision, comboDate })
				if (combo.Items.Count > 0)
					combo.SelectedIndex = 0;
		}

		/// <summary>
		/// A revision of the history as the lists show it.
		/// </summary>
		private class Choice
		{
			public readonly CvsLogEntry Entry;
			private string text;

			public Choice(CvsLogEntry entry, string text)
			{
				Entry = entry;
				this.text = text;
			}

			public override string ToString()
			{
				return text;
			}
		}

		private static CvsLogEntry Chosen(RadioButton radio, ComboBox combo)
		{
			// The Checked test ignores a selection left in a list whose option is no longer
			// chosen.
			Choice choice = radio.Checked ? combo.SelectedItem as Choice : null;
			return choice == null ? null : choice.Entry;
		}

		public bool GetCleanCopy
		{
			get { return checkCleanCopy.Checked; }
		}

		/// <summary>
		/// The chosen revision, or null.
		/// </summary>
		public CvsLogEntry Revision
		{
			get { return Chosen(radioRevision, comboRevision); }
		}

		/// <summary>
		/// The revision whose date was chosen, or null.
		/// </summary>
		public CvsLogEntry Date
		{
			get { return Chosen(radioDate, comboDate); }
		}

		public bool UseMostRecentRevision
		{
			get { return radioMostRecent.Checked; }
		}

		/// <summary>
		/// Debian's cvs client cannot give files their check-in time, so the dialog does not offer it.
		/// </summary>
		public bool LastCheckInTime
		{
			get { return false; }
		}
	}
}
