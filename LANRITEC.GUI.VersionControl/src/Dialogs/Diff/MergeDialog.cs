using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs.Diff
{
	/// <summary>
	/// Lets the user choose, item by item, between the own version of a file and the
	/// repository's, where both have changed it. The merge is written when the dialog closes.
	/// </summary>
	public class MergeDialog : Form
	{
		private Label label = new Label();
		private GenericMerge merge;
		private Button buttonOK = new Button();

		public MergeDialog(MergeOperation mergeOperation)
		{
			Text = CvsGuiPlugin.Message.Format("Dialogs.Merge.Title", mergeOperation.TheWorkspaceNode.Name);
			Icon = DialogHelper.WorkbenchForm.Icon;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = ShowInTaskbar = false;
			ClientSize = new Size(560, 480);

			label.Text = CvsGuiPlugin.Message.GetString("Dialogs.Merge.Text");
			label.SetBounds(8, 8, 544, 44);
			label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			merge = mergeOperation.Destination.DiffType == DiffNodeType.Tree ? new GenericTreeMerge() : new GenericMerge();
			merge.SetBounds(8, 56, 544, 380);
			merge.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			buttonOK.Text = CvsGuiPlugin.Message.GetString("Dialogs.Merge.OK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(477, 446, 75, 25);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { label, merge, buttonOK });
			AcceptButton = buttonOK;
			merge.InitMerge(mergeOperation);
		}
	}
}
