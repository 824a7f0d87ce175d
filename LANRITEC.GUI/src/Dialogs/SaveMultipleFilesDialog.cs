/*
 * Shows a list of modified file names, lets the user pick several, and reports the choice as
 * DialogResult Yes, No or Cancel. Callers set Files before SelectedIndices, because setting Files
 * clears the list along with its selection. After the dialog closes, SelectedIndices tells which
 * files to save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANRITEC.GUI.Dialogs
{
	/// <summary>
	/// Provides a multiple file selection dialog.
	/// </summary>
	public class SaveMultipleFilesDialog : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated controls

		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.ListBox filesListBox;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button dontSaveButton;
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This one shared empty array is returned whenever the list is empty, so Files never
		/// returns null.
		/// </summary>
		private readonly string[] NoFiles = new string[0];

		#endregion
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public SaveMultipleFilesDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the array of files that will display.
		/// </summary>
		public string[] Files
		{
			get
			{
				// Builds a new array from each item's ToString, so changes to it do not affect the
				// list.
				int n = filesListBox.Items.Count;
				if (n == 0)
					return NoFiles;
				string[] files = new string[n];
				for (int i = 0; i < n; i++)
					files[i] = filesListBox.Items[i].ToString();
				return files;
			}
			set
			{
				// A null value leaves the list empty rather than throwing.
				filesListBox.Items.Clear();
				if (value != null) 
				{
					foreach (string f in value)
						filesListBox.Items.Add(f);
				}
			}
		}
		/// <summary>
		/// Gets or sets the array of selected indices over the files list box container.
		/// </summary>
		public int[] SelectedIndices
		{
			get
			{
				// Gives a new copy of the selected positions; with nothing selected it is an empty
				// array.
				int[] si = new int[filesListBox.SelectedIndices.Count];
				filesListBox.SelectedIndices.CopyTo(si, 0);
				return si;
			}
			set
			{
				// Every item is deselected first, so afterwards only the given indices are
				// selected.
				for (int i = 0, n = filesListBox.Items.Count; i < n; i++)
					filesListBox.SetSelected(i, false);
				if (value != null) 
				{
					// Each index must lie within the current item count or SetSelected throws; a
					// repeated index just selects the same item again.
					for (int i = 0; i < value.Length; i++)
						filesListBox.SetSelected(value[i], true);
				}
			}
		}

		/// <summary>
		/// Disposes the multiple file selection dialog.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Initializes the multiple file selection dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.filesListBox = new System.Windows.Forms.ListBox();
			this.saveButton = new System.Windows.Forms.Button();
			this.dontSaveButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			//
			this.messageLabel.Location = new System.Drawing.Point(8, 8);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(280, 40);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.Text = "The following files have been modified. \nSelect the ones you want to save and press Save. \nPress Don't Save if you don't want to save any file.";
			// 
			// filesListBox
			//
			this.filesListBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.filesListBox.Location = new System.Drawing.Point(8, 56);
			this.filesListBox.Name = "filesListBox";
			this.filesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.filesListBox.Size = new System.Drawing.Size(280, 108);
			this.filesListBox.TabIndex = 1;
			// 
			// saveButton
			//
			this.saveButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.saveButton.DialogResult = DialogResult.Yes;
			this.saveButton.FlatStyle = FlatStyle.System;
			this.saveButton.Location = new System.Drawing.Point(56, 174);
			this.saveButton.Name = "saveButton";
			this.saveButton.TabIndex = 2;
			this.saveButton.Text = "&Save";
			// 
			// dontSaveButton
			//
			this.dontSaveButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.dontSaveButton.DialogResult = DialogResult.No;
			this.dontSaveButton.FlatStyle = FlatStyle.System;
			this.dontSaveButton.Location = new System.Drawing.Point(136, 174);
			this.dontSaveButton.Name = "dontSaveButton";
			this.dontSaveButton.TabIndex = 3;
			this.dontSaveButton.Text = "&Don't Save";
			// 
			// cancelButton
			//
			this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.FlatStyle = FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(216, 174);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// SaveMultipleFilesDialog
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(296, 206);
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.dontSaveButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.filesListBox);
			this.Controls.Add(this.messageLabel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(304, 200);
			this.Name = "SaveMultipleFilesDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Save changes?";
			this.ResumeLayout(false);
		}
	}
}
