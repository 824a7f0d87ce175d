/*
 * Shows a read-only list of conflicting workspace files, each with its workbench label, icon and
 * URI, and a single OK button. The constructor fills the list once from the given files. Icons
 * come from each file's IWorkbenchAdapter and are added to a private ImageList, so an item's image
 * index is the position of its own icon in that list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs.Actions
{
	/// <summary>
	/// Lists the files whose changes conflict with the repository's: the client has marked the
	/// conflicts in them, to be resolved before they are committed.
	/// </summary>
	public class FileConflictsDialog : Form
	{
		private Label label = new Label();
		private ListView list = new ListView();
		private ImageList images = new ImageList();
		private Button buttonOK = new Button();

		public FileConflictsDialog(List<IFile> files)
		{
			Text = CvsGuiPlugin.Message.GetString("Dialogs.FileConflicts.Title");
			Icon = DialogHelper.WorkbenchForm.Icon;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			ClientSize = new Size(440, 260);

			label.Text = CvsGuiPlugin.Message.GetString("Dialogs.FileConflicts.Text");
			label.SetBounds(8, 8, 424, 32);
			images.ColorDepth = ColorDepth.Depth32Bit;
			list.SmallImageList = images;
			list.View = System.Windows.Forms.View.Details;
			list.Columns.Add(CvsGuiPlugin.Message.GetString("Dialogs.FileConflicts.Name"), 160);
			list.Columns.Add(CvsGuiPlugin.Message.GetString("Dialogs.FileConflicts.Path"), 250);
			list.SetBounds(8, 44, 424, 172);
			// Anchored on all sides, so the list grows with the form, which keeps the default
			// sizable border.
			list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			buttonOK.Text = CvsGuiPlugin.Message.GetString("Dialogs.OK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(357, 226, 75, 25);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { label, list, buttonOK });
			AcceptButton = buttonOK;

			// files must not be null; an empty list gives an empty view.
			foreach (IFile file in files)
			{
				IWorkbenchAdapter adapter = file.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
				// -1 means no image, so a file without an icon shows none.
				int image = -1;
				// The adapter is asked for the descriptor twice: once to test it and once to
				// create the image.
				if (adapter != null && adapter.GetImageDescriptor(file) != null)
				{
					images.Images.Add(adapter.GetImageDescriptor(file).CreateImage());
					// The new image is the last in the list, so its index is Count - 1; for
					// example, the third icon added gets index 2.
					image = images.Images.Count - 1;
				}
				// Without an adapter, the file's plain Name is shown.
				ListViewItem item = new ListViewItem(adapter != null ? adapter.GetLabel(file) : file.Name, image);
				item.SubItems.Add(file.URI);
				list.Items.Add(item);
			}
		}
	}
}
