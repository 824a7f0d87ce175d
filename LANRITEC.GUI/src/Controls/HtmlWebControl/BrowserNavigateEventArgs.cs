/*
 * Carries the URL of a pending browser navigation plus a flag that handlers can set to cancel it.
 */
namespace LANRITEC.GUI.Controls.HtmlWebControl
{
	using System.ComponentModel;

	public class BrowserNavigateEventArgs : CancelEventArgs
	{		
		private string url;

		public string Url {
			get {
				return url;
			}
		}

		public BrowserNavigateEventArgs(string url, bool cancel) : base(cancel)
		{
			this.url = url;
		}
	}
}
