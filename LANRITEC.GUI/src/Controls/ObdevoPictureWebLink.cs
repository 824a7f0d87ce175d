/*
 * Shows an embedded header image in a 64×64 hand-cursor picture box; a left click passes the link
 * string to Process.Start, which opens it with the system's default handler.
 */
#region Using Directives

using System;
using System.Diagnostics;

using System.Drawing;
using System.Windows.Forms;


using LANRITEC.Util;

#endregion Using Directives

namespace LANRITEC.GUI.Controls
{
	#region class ObdevoPictureWebLink

	class ObdevoPictureWebLink : PictureBox
	{
		private string webLink = "www.product-site.example";

		public ObdevoPictureWebLink()
		{
			Size = new Size(64, 64);
			Image = ResourceHelper.LoadBitmap("LANRITEC.GUI.Dialogs.Wizard.HeaderImage.png");
			Cursor = Cursors.Hand;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			// Right or middle clicks, or an empty link, do nothing.
			if (e.Button != MouseButtons.Left || string.IsNullOrEmpty(ObdevoWebLink))
				return;

			try
			{
				// Any exception from the launch is discarded, so a failed open leaves the control
				// unchanged.
				Process.Start(ObdevoWebLink);
			}
            catch (Exception)
			{
			}
		}

		public string ObdevoWebLink
		{
			get { return webLink; }
			set { webLink = value; }
		}
	}

	#endregion class ObdevoPictureWebLink
}
