/*
 * Shows one log entry: an image and a label with the severity and the first message line, above a
 * read-only text box of details. Details builds the text recursively, one block per entry and its
 * sub entries. Line writes each localised label followed by its value and indents the value's
 * extra lines so they stay within the block.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace LANRITEC.GUI.Log
{
	/// <summary>
	/// Shows one log entry in full: severity, date, plug-in, code, the message, the exception
	/// with its stack and the sub entries. Opened, modeless, by a double-click in the log view.
	/// </summary>
	public class DisplayEntryDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureSeverity;
		private System.Windows.Forms.Label labelSeverity;
		private System.Windows.Forms.TextBox textDetails;
		private System.Windows.Forms.Button buttonClose;

		public DisplayEntryDialog(LogEntry entry)
		{
			InitializeComponent();
			pictureSeverity.Image = LogEntryLabelProvider.GetSeverityImage(entry.Severity).CreateImage();
			labelSeverity.Text = string.Format("{0}: {1}", entry.SeverityText, FirstLine(entry.Message));
			textDetails.Text = Details(entry, 0);
		}

		private static string FirstLine(string text)
		{
			// "Disk full\r\nretry" gives "Disk full".
			int end = text.IndexOfAny(new char[] { '\r', '\n' });
			return end < 0 ? text : text.Substring(0, end);
		}

		/// <summary>
		/// The text of an entry and, indented one step deeper each, of its sub entries.
		/// </summary>
		private static string Details(LogEntry entry, int depth)
		{
			// Four spaces per level: depth 2 gives eight.
			string indent = new string(' ', depth * 4);
			StringBuilder sb = new StringBuilder();
			Line(sb, indent, "Dialog.Date", entry.Date.ToString(LogView.DateTimeFormat));
			Line(sb, indent, "Dialog.Severity", entry.SeverityText);
			Line(sb, indent, "Dialog.Plugin", entry.PluginId);
			Line(sb, indent, "Dialog.Code", entry.Code.ToString());
			// The session date appears only for the top entry, not for the sub entries.
			if (entry.Session != null && depth == 0)
				Line(sb, indent, "Dialog.Session", entry.Session.Date.ToString(LogView.DateTimeFormat));
			Line(sb, indent, "Dialog.Message", entry.Message);
			// Shown when either the exception type or the stack is non-empty.
			if (entry.ExceptionType.Length > 0 || entry.ExceptionStack.Length > 0)
				Line(sb, indent, "Dialog.Exception", entry.ExceptionType + Environment.NewLine + entry.ExceptionStack);
			foreach (LogEntry child in entry.GetChildren(entry))
			{
				sb.Append(Environment.NewLine);
				sb.Append(Details(child, depth + 1));
			}
			return sb.ToString();
		}

		private static void Line(StringBuilder sb, string indent, string key, string value)
		{
			sb.Append(indent).Append(LogPlugin.Message.GetString(key)).Append(' ');
			// CRLF is first turned into LF, and each LF then into a newline, the indent and four
			// spaces; at depth 1, "a\r\nb" puts "b" on a new line after eight spaces.
			sb.Append(value.Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine + indent + "    "));
			sb.Append(Environment.NewLine);
		}

		/// <summary>
		/// Escape clicks the close button through CancelButton, and that click runs
		/// buttonClose_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureSeverity = new System.Windows.Forms.PictureBox();
			this.labelSeverity = new System.Windows.Forms.Label();
			this.textDetails = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureSeverity
			// 
			this.pictureSeverity.Location = new System.Drawing.Point(12, 12);
			this.pictureSeverity.Size = new System.Drawing.Size(16, 16);
			this.pictureSeverity.Name = "pictureSeverity";
			// 
			// labelSeverity
			// 
			this.labelSeverity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelSeverity.AutoEllipsis = true;
			this.labelSeverity.Location = new System.Drawing.Point(36, 12);
			this.labelSeverity.Size = new System.Drawing.Size(472, 18);
			this.labelSeverity.Name = "labelSeverity";
			// 
			// textDetails
			// 
			this.textDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textDetails.Location = new System.Drawing.Point(12, 38);
			this.textDetails.Size = new System.Drawing.Size(496, 268);
			this.textDetails.Multiline = true;
			this.textDetails.ReadOnly = true;
			this.textDetails.ScrollBars = ScrollBars.Both;
			this.textDetails.WordWrap = false;
			this.textDetails.Name = "textDetails";
			this.textDetails.TabIndex = 1;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(433, 316);
			this.buttonClose.Size = new System.Drawing.Size(75, 26);
			this.buttonClose.Text = LogPlugin.Message.GetString("Dialog.Close");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
			// 
			// DisplayEntryDialog
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(520, 354);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pictureSeverity,
																		  this.labelSeverity,
																		  this.textDetails,
																		  this.buttonClose});
			this.MinimizeBox = false;
			this.Name = "DisplayEntryDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = LogPlugin.Message.GetString("Dialog.Title");
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Close is called directly because the button's DialogResult closes the form only when it
		/// is shown with ShowDialog.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
