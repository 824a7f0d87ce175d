/*
 * Dialog for exporting diagrams as images. The constructor copies the content's diagram table into
 * a list sorted by name and shows each diagram checked. The OK handler writes back the checked
 * entries, the chosen file type and a folder path ending in one separator. Cancel leaves the
 * content untouched.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.GUI.Editors.BPMN;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// Lets the user pick the diagrams to export, the image type and the folder the images go to.
	/// On OK the content keeps only the checked diagrams.
	/// </summary>
	public class ImageFilterDialog : Form
	{
		private ImageContent content;
		/// <summary>
		/// Holds the DictionaryEntry objects in the same order as the checked list, so index i
		/// means the same diagram in both; buttonOK_Click relies on this.
		/// </summary>
		private ArrayList diagrams = new ArrayList();

		private CheckedListBox listDiagrams;
		private Label labelType;
		private ComboBox comboType;
		private Label labelFolder;
		private TextBox textBoxFolder;
		private Button buttonOK;
		private Button buttonCancel;

		public ImageFilterDialog(ImageContent content)
		{
			this.content = content;
			InitializeComponent();

			foreach (DictionaryEntry entry in content.Diagrams)
				diagrams.Add(entry);
			diagrams.Sort(new NameComparer());
			// Every diagram starts checked, in sorted order.
			foreach (DictionaryEntry entry in diagrams)
				listDiagrams.Items.Add(entry.Value, true);
			comboType.Items.AddRange(Enum.GetNames(typeof(DiagramEditor.SnapshotFileType)));
			// JPG is preselected, so the combo always has a value and Enum.Parse on OK gets a
			// valid name.
			comboType.SelectedItem = DiagramEditor.SnapshotFileType.JPG.ToString();
			textBoxFolder.Text = content.Path;
		}

		private class NameComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// Values are cast to string, so a diagram table whose values are not strings
				// throws here.
				return string.Compare((string)((DictionaryEntry)x).Value, (string)((DictionaryEntry)y).Value, StringComparison.CurrentCulture);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Hashtable chosen = new Hashtable();
			for (int i = 0; i < diagrams.Count; i++)
			{
				if (listDiagrams.GetItemChecked(i))
				{
					DictionaryEntry entry = (DictionaryEntry)diagrams[i];
					chosen.Add(entry.Key, entry.Value);
				}
			}
			// The content's table is replaced, not edited; unchecking everything leaves it empty.
			content.Diagrams = chosen;
			content.File_Type = (DiagramEditor.SnapshotFileType)Enum.Parse(typeof(DiagramEditor.SnapshotFileType), (string)comboType.SelectedItem);
			// Leaves exactly one trailing separator: "C:\out\\" and "C:\out" both become
			// "C:\out\". An empty folder becomes just the separator.
			content.Path = textBoxFolder.Text.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
		}

		private void InitializeComponent()
		{
			listDiagrams = new CheckedListBox();
			labelType = new Label();
			comboType = new ComboBox();
			labelFolder = new Label();
			textBoxFolder = new TextBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			listDiagrams.Name = "listDiagrams";
			listDiagrams.CheckOnClick = true;
			listDiagrams.SetBounds(12, 12, 370, 160);
			listDiagrams.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			labelType.Text = ViewsPlugin.Message.GetString("ImageFilterDialog.Type");
			labelType.SetBounds(12, 185, 80, 20);
			labelType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			comboType.Name = "comboType";
			comboType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboType.SetBounds(95, 182, 100, 21);
			comboType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			labelFolder.Text = ViewsPlugin.Message.GetString("ImageFilterDialog.Folder");
			labelFolder.SetBounds(12, 213, 80, 20);
			labelFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			textBoxFolder.Name = "textBoxFolder";
			textBoxFolder.SetBounds(95, 210, 287, 20);
			textBoxFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			buttonOK.Text = ViewsPlugin.Message.GetString("Dialog.OK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(226, 244, 75, 24);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = ViewsPlugin.Message.GetString("Dialog.Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(307, 244, 75, 24);
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(394, 280);
			Controls.AddRange(new Control[] { listDiagrams, labelType, comboType, labelFolder, textBoxFolder, buttonOK, buttonCancel });
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = ViewsPlugin.Message.GetString("ImageFilterDialog.Title");
			ResumeLayout(false);
		}
	}
}
