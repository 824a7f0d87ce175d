/*
 * Shows update progress in a progress monitor dialog that carries the workbench icon, a picture
 * web link and a title taken from a resource string.
 */
using System;
using System.Drawing;

using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Update
{
	/// <summary>
	/// Custom dialog for showing update progress.
	/// </summary>
	internal class ObdevoUpdateProgressDialog : ProgressMonitorDialog
	{
		ObdevoPictureWebLink webLink;

		public ObdevoUpdateProgressDialog()
		{
			this.Icon = GUIPlugin.Workbench.Icon;
			this.ShowIcon = true;
			webLink = new ObdevoPictureWebLink();
			// The link takes the task label's original position.
			webLink.Location = this.labelTask.Location;
			this.Controls.Add(webLink);
		}

		protected override void OnLoad(EventArgs e)
		{
			this.labelTask.AutoSize = true;
			this.labelTask.Font = new Font(this.Font.FontFamily, this.Font.SizeInPoints + 1, FontStyle.Bold);
			// OnLoad moves the task label to the link's right edge, and places the subtask label
			// below it with a 2-pixel gap.
			this.labelTask.Location = new Point(this.webLink.Right, this.webLink.Top);

			this.labelSubTask.AutoSize = true;
			this.labelSubTask.Location = new Point(this.webLink.Right, this.webLink.Top + this.labelTask.Height + 2);
			
			this.Text = GUIPlugin.Plugin.GetResourceString("Actions.CheckForUpdate.Name"); 
		}
	}
}
