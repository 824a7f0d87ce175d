/*
 * Extends the progress dialog with a read-only multiline text box that is placed over the hidden
 * subtask label and logs each subtask message as a line. The constructor enlarges the window by
 * 100 pixels each way and moves the Cancel button and the progress bar down to make room.
 * Finishing a run leaves the window open and turns Cancel into a Close button, so the log stays
 * readable until the user dismisses it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Internal;

namespace LANRITEC.GUI.Internal.Progress
{
	public class InheritedProgressDialog : ProgressMonitorDialog
	{
		private System.ComponentModel.Container components = null;
		private TextBox txtBox = new TextBox();
	
		public InheritedProgressDialog()
		{
			SuspendLayout();

			this.Height = Height + 100;
			this.Width = Width + 100;
			txtBox.Location = labelSubTask.Location;	
			// For example, a 200x16 label gives a 300x116 box.
			txtBox.Size = new Size(labelSubTask.Right - labelSubTask.Left + 100, labelSubTask.Bottom - labelSubTask.Top + 100);
			txtBox.Multiline = true;
			txtBox.ReadOnly = true;
			txtBox.Text = string.Empty;
			txtBox.TextAlign = HorizontalAlignment.Left;
			txtBox.ScrollBars = ScrollBars.Both;

			btnCancel.Location = new Point(btnCancel.Location.X + 50, btnCancel.Location.Y + 100);
			progressBar.Location = new Point(progressBar.Location.X, progressBar.Location.Y + 100);
			progressBar.Width = progressBar.Width + 100;

			this.Controls.Add(txtBox);

			labelTask.Visible = true;
			labelSubTask.Visible = false;
			
			ResumeLayout();

			Load +=new EventHandler(InheritedProgressDialog_Load);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region " IProgressMonitor overrides "

		protected override void InternalSetSubMessage(string message)
		{
			if (InvokeRequired)
			{
				// If the caller is not on the UI thread, then we
				// marshal the call to the UI thread
				MessageDelegate callOnUIThread = new MessageDelegate(InternalSetSubMessage);
				Invoke(callOnUIThread, new object[]{message});
			}
			else
				txtBox.AppendText(message + Environment.NewLine);
		}

		#endregion " IProgressMonitor overrides "

		#region " Events "

		private void InheritedProgressDialog_Load(object sender, EventArgs e)
		{
			this.PerformLayout();
			this.OnSizeChanged(new EventArgs());
		}

		protected override void OnFinish() 
		{
			// Unlike the base OnFinish, this does not call Close. The button gets a second Click
			// handler that closes the window, and the base handler still runs alongside it.
			DecrementDepth();
			btnCancel.Enabled = true;
			btnCancel.Text = "Close";
			btnCancel.Click += new EventHandler(btnCancel_Click);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion " Events "
	}
}
