using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LANRITEC.GUI.Controls.HtmlWebControl
{
	/// <summary>
	/// Shows a piece of HTML as formatted text: paragraphs, line breaks and list items become
	/// lines, other tags are dropped and entities decoded.
	/// </summary>
	public class HtmlViewerControl : RichTextBox, System.ComponentModel.ISupportInitialize
	{
		private string html = string.Empty;
		private string css = string.Empty;
		private AxHost.State ocxState;

		public HtmlViewerControl()
		{
			ReadOnly = true;
			BorderStyle = BorderStyle.None;
			BackColor = System.Drawing.SystemColors.Window;
			DetectUrls = true;
		}

		/// <summary>
		/// The HTML shown.
		/// </summary>
		public string Html
		{
			get { return html; }
			set
			{
				html = value == null ? string.Empty : value;
				Text = ToText(html);
			}
		}

		/// <summary>
		/// The style sheet given with the HTML (kept, not applied).
		/// </summary>
		public string CascadingStyleSheet
		{
			get { return css; }
			set { css = value; }
		}

		/// <summary>
		/// Designer state of the former ActiveX viewer (kept, not used).
		/// </summary>
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		/// <summary>
		/// Designer initialization brackets (nothing to defer).
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Turns HTML into plain text.
		/// </summary>
		public static string ToText(string html)
		{
			string text = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"\s+", " ");
			text = Regex.Replace(text, @"<\s*(br|/p|/h[1-6]|/div|/tr|/li|/ul|/ol)\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<\s*li[^>]*>", "\u2022 ", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<[^>]+>", "");
			text = System.Net.WebUtility.HtmlDecode(text);
			StringBuilder result = new StringBuilder();
			foreach (string line in text.Split('\n'))
				result.Append(line.Trim()).Append('\n');
			return Regex.Replace(result.ToString(), @"\n{3,}", "\n\n").Trim();
		}
	}
}
