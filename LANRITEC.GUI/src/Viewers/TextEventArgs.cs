using System;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// Arguments for an event containing a text.
	/// </summary>
	public class TextEventArgs : EventArgs
	{
		private string text;

		/// <summary>
		/// The text defaults to an empty string rather than null.
		/// </summary>
		public TextEventArgs() : this(String.Empty) { }

		public TextEventArgs(string text)
		{
			this.text = text;
		}
		
		public string Text
		{
			get { return text; }
			set { text = value; }
		}
	}

	
}
