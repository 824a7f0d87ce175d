using System.Windows.Forms;

namespace LANRITEC.GUI.VersionControl.Dialogs.Diff
{
	/// <summary>
	/// Shows the comparison of two versions that have no items: whether they differ.
	/// </summary>
	public class GenericBinaryResults : GenericResult
	{
		private Label label = new Label();

		public GenericBinaryResults()
		{
			label.Dock = DockStyle.Fill;
			label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			label.Text = CvsGuiPlugin.Message.GetString("Dialogs.Diff.Binary");
			Controls.Add(label);
		}
	}
}
