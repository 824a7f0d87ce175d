/*
 * Builds, in code, a fixed-size modal dialog that collects a commit log message and two flags for
 * committing a workspace node. The caller reads them through read-only properties after ShowDialog
 * returns. The OK and Cancel buttons set DialogResult themselves, so no click handlers are needed,
 * and each property just reads its control's current state.
 */
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs.Actions
{
	/// <summary>
	/// Asks for the message of a commit and how it runs: into folders or not, changed files only
	/// or all.
	/// </summary>
	public class CvsCommitOptionsDialog : Form
	{
		private Label labelMessage = new Label();
		private TextBox textMessage = new TextBox();
		private CheckBox checkDoNotRecurse = new CheckBox();
		private CheckBox checkForce = new CheckBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public CvsCommitOptionsDialog(IWorkspaceNode node)
		{
			// The title is formatted with the node's name, so node must not be null.
			Text = CvsGuiPlugin.Message.Format("Dialogs.CommitOptions.Title", node.Name);
			Icon = DialogHelper.WorkbenchForm.Icon;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			ClientSize = new Size(420, 250);

			labelMessage.Text = CvsGuiPlugin.Message.GetString("Dialogs.CommitOptions.Message");
			labelMessage.SetBounds(8, 8, 404, 16);
			textMessage.Multiline = true;
			textMessage.ScrollBars = ScrollBars.Vertical;
			// AcceptsReturn lets Enter add a line break to the message instead of pressing OK, the
			// accept button.
			textMessage.AcceptsReturn = true;
			textMessage.SetBounds(8, 28, 404, 120);
			checkDoNotRecurse.Text = CvsGuiPlugin.Message.GetString("Dialogs.CommitOptions.DoNotRecurse");
			checkDoNotRecurse.SetBounds(8, 156, 404, 20);
			// Not recursing only matters for folders, so the box is disabled for a single file.
			// Nothing here checks it, so DoNotRecurse reads false for files.
			checkDoNotRecurse.Enabled = !(node is IFile);
			checkForce.Text = CvsGuiPlugin.Message.GetString("Dialogs.CommitOptions.Force");
			checkForce.SetBounds(8, 180, 404, 20);
			buttonOK.Text = CvsGuiPlugin.Message.GetString("Dialogs.OK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(256, 216, 75, 25);
			buttonCancel.Text = CvsGuiPlugin.Message.GetString("Dialogs.Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(337, 216, 75, 25);
			Controls.AddRange(new Control[] { labelMessage, textMessage, checkDoNotRecurse, checkForce, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		public string LogMessage
		{
			// Returned exactly as typed: untrimmed, and possibly empty.
			get { return textMessage.Text; }
		}

		public bool DoNotRecurse
		{
			get { return checkDoNotRecurse.Checked; }
		}

		public bool ForceCommit
		{
			get { return checkForce.Checked; }
		}
	}
}
