// Stand-in for Scintilla.NET's ScintillaControl (the Scintilla code editing component): a plain
// text box with undo/redo, clipboard, selection and a fixed-width font; no lexing or folding.
using System.Windows.Forms;

namespace Scintilla
{
	/// <summary>
	/// A code editing control on a rich text box (plain text only).
	/// </summary>
	public class ScintillaControl : RichTextBox
	{
		public ScintillaControl()
		{
			AcceptsTab = true;
			WordWrap = false;
			DetectUrls = false;
			Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F);
		}

		/// <summary>
		/// The position after the selection.
		/// </summary>
		public int SelectionEnd
		{
			get { return SelectionStart + SelectionLength; }
		}

		/// <summary>
		/// Whether the clipboard holds text to paste.
		/// </summary>
		public bool CanPaste
		{
			get { return Clipboard.ContainsText(); }
		}

		/// <summary>
		/// Pastes the clipboard's text (as plain text).
		/// </summary>
		public new void Paste()
		{
			if (Clipboard.ContainsText())
				SelectedText = Clipboard.GetText();
		}
	}
}
