using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.VersionControl.Diff;

namespace LANRITEC.GUI.VersionControl.Dialogs.Diff
{
	/// <summary>
	/// Shows a comparison as a list: each item with the repository's and the own label, coloured
	/// like the trees (salmon repository side, light green own side, white unchanged).
	/// </summary>
	public class GenericListResult : GenericResult
	{
		private ListView list = new ListView();

		public GenericListResult()
		{
			list.Dock = DockStyle.Fill;
			list.View = System.Windows.Forms.View.Details;
			list.FullRowSelect = true;
			list.Columns.Add(CvsGuiPlugin.Message.GetString("Dialogs.Diff.Repository"), 200);
			list.Columns.Add(CvsGuiPlugin.Message.GetString("Dialogs.Diff.Own"), 200);
			Controls.Add(list);
		}

		protected override void FillResults()
		{
			IIdDiffNode from = source as IIdDiffNode;
			IIdDiffNode to = destination as IIdDiffNode;
			if (from == null || to == null)
				return;
			foreach (string id in diffOperation.GetAllIds())
			{
				IIdDiffItem theirs = from.GetById(id);
				IIdDiffItem own = to.GetById(id);
				ListViewItem item = new ListViewItem(theirs == null ? string.Empty : theirs.Label);
				item.SubItems.Add(own == null ? string.Empty : own.Label);
				DiffResultSpanStatus status = diffOperation.GetIdStatus(id);
				item.BackColor = status == DiffResultSpanStatus.Unchanged ? Color.White : status == DiffResultSpanStatus.AddDestination ? Color.LightGreen : Color.Salmon;
				list.Items.Add(item);
			}
		}
	}
}
