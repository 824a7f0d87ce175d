using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Editors.TextEditor
{
	/// <summary>
	/// A plain text editor on a code editing control: the text of a file, of an expression or of
	/// a string property. It prints its text and offers find and replace; its actions (undo,
	/// clipboard, find, print, ...) are the workbench's global handlers while it is active.
	/// </summary>
	public class TextEditor : Editor
	{
		private ScintillaControlDocument scintilla;
		private FindDialog findDialog;
		private ReplaceDialog replaceDialog;
		private PrintDocument printDocument;
		private PageSettings pageSettings;
		private int printedChars;
		private TextEditorAction[] actions = new TextEditorAction[0];

		public TextEditor()
		{
		}

		public override Control Control
		{
			get { return scintilla; }
		}

		public ScintillaControlDocument ScintillaControl
		{
			get { return scintilla; }
		}

		public FindDialog FindDialog
		{
			get
			{
				if (findDialog == null)
					findDialog = new FindDialog();
				return findDialog;
			}
		}

		public ReplaceDialog ReplaceDialog
		{
			get
			{
				if (replaceDialog == null)
					replaceDialog = new ReplaceDialog();
				return replaceDialog;
			}
		}

		/// <summary>
		/// Prints the editor's text, page after page.
		/// </summary>
		public PrintDocument PrintDocument
		{
			get
			{
				if (printDocument == null)
				{
					printDocument = new PrintDocument();
					printDocument.DocumentName = Title;
					printDocument.DefaultPageSettings = PageSettings;
					printDocument.BeginPrint += delegate { printedChars = 0; };
					printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
				}
				return printDocument;
			}
		}

		public PageSettings PageSettings
		{
			get
			{
				if (pageSettings == null)
					pageSettings = new PageSettings();
				return pageSettings;
			}
		}

		/// <summary>
		/// Shows the input's text; edits make the editor dirty.
		/// </summary>
		public override void InitializeUIComponents()
		{
			scintilla = new ScintillaControlDocument();
			scintilla.Dock = DockStyle.Fill;
			scintilla.Text = ReadText();
			scintilla.ClearUndo();
			scintilla.TextChanged += delegate { IsDirty = true; UpdateActions(); };
			scintilla.SelectionChanged += delegate { UpdateActions(); };
			IActionBars bars = EditorSite == null ? null : EditorSite.ActionBars;
			if (bars != null)
				foreach (TextEditorAction action in actions = new TextEditorAction[]
				{
					new FindAction(), new ReplaceAction(), new PrintAction(), new PrintPreviewAction(), new PageSetupAction(),
					new UndoAction(), new RedoAction(), new CutAction(), new CopyAction(), new PasteAction(), new SelectAllAction()
				})
					bars.SetGlobalActionHandler(action.Identifier, action);
			IsDirty = false;
		}

		/// <summary>
		/// The text editors of a type share their bars, whose handlers (the last opened editor's
		/// actions) act on the active editor: they follow its text and selection.
		/// </summary>
		private void UpdateActions()
		{
			foreach (TextEditorAction action in actions)
				((TextEditorAction)EditorSite.ActionBars.GetGlobalActionHandler(action.Identifier)).Update();
		}

		private object Target
		{
			get
			{
				ObjectEditorInput input = EditorInput as ObjectEditorInput;
				return input == null ? null : input.TargetObject;
			}
		}

		private string ReadText()
		{
			object target = Target;
			if (target is IFile)
				return File.Exists(((IFile)target).URI) ? File.ReadAllText(((IFile)target).URI) : string.Empty;
			if (target is BPD_Expression)
				return ((BPD_Expression)target).Expression ?? string.Empty;
			if (target is BPD_Property)
				return Convert.ToString(((BPD_Property)target).Value) ?? string.Empty;
			return string.Empty;
		}

		/// <summary>
		/// Writes the text back to the file, expression or property.
		/// </summary>
		public override void DoSave(IProgressMonitor monitor)
		{
			object target = Target;
			string text = scintilla.Text;
			if (target is IFile)
				File.WriteAllText(((IFile)target).URI, text);
			else if (target is BPD_Expression)
				((BPD_Expression)target).Expression = text;
			else if (target is BPD_Property)
				((BPD_Property)target).Value = text;
			IsDirty = false;
		}

		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			string rest = scintilla.Text.Substring(printedChars);
			int chars, lines;
			e.Graphics.MeasureString(rest, scintilla.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
			e.Graphics.DrawString(rest, scintilla.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
			printedChars += chars;
			e.HasMorePages = printedChars < scintilla.Text.Length;
		}
	}

	/// <summary>
	/// Finds text in a text editor's control, forwards from the caret (wrapping around).
	/// </summary>
	public class FindDialog : Form
	{
		protected readonly TextBox findBox = new TextBox();
		protected readonly CheckBox matchCase = new CheckBox();
		protected readonly FlowLayoutPanel buttons = new FlowLayoutPanel();
		protected RichTextBox target;

		public FindDialog()
		{
			Text = "Find";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 110);
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			findBox.Width = 260;
			table.Controls.Add(new Label { Text = "Find:", AutoSize = true });
			table.Controls.Add(findBox);
			AddRows(table);
			matchCase.Text = "Match case";
			table.Controls.Add(matchCase);
			table.SetColumnSpan(matchCase, 2);
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			AddButton("Find next", delegate { FindNext(); });
			AddButton("Close", delegate { Hide(); });
			Controls.Add(table);
			Controls.Add(buttons);
		}

		/// <summary>
		/// Adds the rows a subclass needs below the find box.
		/// </summary>
		protected virtual void AddRows(TableLayoutPanel table)
		{
		}

		protected void AddButton(string text, EventHandler click)
		{
			Button button = new Button { Text = text, AutoSize = true };
			button.Click += click;
			buttons.Controls.Add(button);
		}

		/// <summary>
		/// Works on this control from now on.
		/// </summary>
		public void Initialize(RichTextBox control)
		{
			target = control;
		}

		public new void Show(IWin32Window owner)
		{
			if (!Visible)
				base.Show(owner);
			Activate();
		}

		/// <summary>
		/// Selects the next match after the selection; false when there is none.
		/// </summary>
		public bool FindNext()
		{
			if (target == null || findBox.Text.Length == 0)
				return false;
			RichTextBoxFinds options = matchCase.Checked ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None;
			int start = Math.Min(target.SelectionStart + target.SelectionLength, target.TextLength);
			int found = target.Find(findBox.Text, start, options);
			if (found < 0 && start > 0)
				found = target.Find(findBox.Text, 0, options);
			return found >= 0;
		}
	}

	/// <summary>
	/// Finds text and replaces the match, or every match.
	/// </summary>
	public class ReplaceDialog : FindDialog
	{
		private TextBox replaceBox;

		public ReplaceDialog()
		{
			Text = "Replace";
			ClientSize = new Size(360, 140);
			AddButton("Replace", delegate { ReplaceNext(); });
			AddButton("Replace all", delegate { ReplaceAll(); });
		}

		protected override void AddRows(TableLayoutPanel table)
		{
			replaceBox = new TextBox { Width = 260 };
			table.Controls.Add(new Label { Text = "Replace with:", AutoSize = true });
			table.Controls.Add(replaceBox);
		}

		/// <summary>
		/// Replaces the selected match and finds the next one.
		/// </summary>
		public void ReplaceNext()
		{
			if (target == null)
				return;
			StringComparison comparison = matchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			if (target.SelectionLength > 0 && string.Equals(target.SelectedText, findBox.Text, comparison))
				target.SelectedText = replaceBox.Text;
			FindNext();
		}

		public void ReplaceAll()
		{
			if (target == null || findBox.Text.Length == 0)
				return;
			RichTextBoxFinds options = matchCase.Checked ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None;
			int position = 0;
			while (position < target.TextLength && (position = target.Find(findBox.Text, position, options)) >= 0)
			{
				target.SelectedText = replaceBox.Text;
				position += replaceBox.Text.Length;
			}
		}
	}
}
