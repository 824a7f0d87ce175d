/*
 * Workbench commands for the text editor, each bound to an identifier and working on the active
 * editor only when it is a TextEditor. Every action starts disabled. Most override UpdateState to
 * set Enabled from the Scintilla control: non-empty text for printing, page setup and select all,
 * a non-empty selection for cut and copy, and CanUndo, CanRedo or CanPaste for the rest. When the
 * active editor is not a TextEditor, and for find and replace, the base class decides. Each
 * subclass supplies Run, because the base Run throws.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using LANRITEC.GUI.Internal.Actions;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Editors.TextEditor
{
	public abstract class TextEditorAction :
		ActiveEditorAction
	{
		public TextEditorAction(String identifier)
			: base(GUIPlugin.Workbench)
		{
			Identifier = identifier;
			// Disabled until UpdateState first evaluates the editor state.
			base.Enabled = false;
		}

		public override void Run()
		{
			// Throws, so every concrete action has to override Run.
			throw new Exception("The method or operation is not implemented.");
		}

		public TextEditor TextEditor
		{
			// Null when the active editor is of another kind; the UpdateState overrides check for
			// that before touching the control.
			get { return ActiveEditor as TextEditor; }
		}

		/// <summary>
		/// Public entry point that lets outside callers trigger the protected UpdateState.
		/// </summary>
		public void Update()
		{
			UpdateState();
		}
	}

	public class FindAction : TextEditorAction
	{
		public FindAction()
			: base("find")
		{ }
		public override void Run()
		{
			// The dialog is re-initialized with the current control on every run, so it searches
			// the text of the editor that is active now.
			TextEditor.FindDialog.Initialize(TextEditor.ScintillaControl);
			TextEditor.FindDialog.Show(TextEditor.Control);
		}
	}

	public class PrintPreviewAction : TextEditorAction
	{
		public PrintPreviewAction()
			: base("printPreview")
		{ }

		protected override void UpdateState()
		{
			// An empty document leaves preview disabled, because a length of 0 fails the > 0 test.
			if (TextEditor == null)
				base.UpdateState();
			else
				Enabled = TextEditor.ScintillaControl.Text.Length > 0;
		}

		public override void Run()
		{
			PrintPreviewDialog printPrev = new PrintPreviewDialog();
		    printPrev.Document = TextEditor.PrintDocument;
			printPrev.ShowDialog();
		}
	}

	public class PageSetupAction : TextEditorAction
	{
		public PageSetupAction()
			: base("pageSetup")
		{ }

		protected override void UpdateState()
		{
			if (TextEditor == null)
				base.UpdateState();
			else
				Enabled = TextEditor.ScintillaControl.Text.Length > 0;
		}

		public override void Run()
		{
			PageSetupDialog pageSetup = new PageSetupDialog();
			pageSetup.PageSettings = TextEditor.PageSettings;
			// Both dialog properties refer to the editor's own settings objects, so changes made
			// in the dialog persist for later printing.
			pageSetup.PrinterSettings = TextEditor.PageSettings.PrinterSettings;
			pageSetup.ShowDialog();
		}
	}

	public class PrintAction : TextEditorAction
	{
		public PrintAction()
			: base("print")
		{ }

		protected override void UpdateState()
		{
			if (TextEditor == null)
				base.UpdateState();
			else
				Enabled = TextEditor.ScintillaControl.Text.Length > 0;
		}

		public override void Run()
		{
			PrintDialog printDlg = new PrintDialog();
			printDlg.Document = TextEditor.PrintDocument;
			printDlg.PrinterSettings = TextEditor.PageSettings.PrinterSettings;
			// The document is printed only on OK; cancelling the dialog prints nothing.
			if (printDlg.ShowDialog() == DialogResult.OK)
			{
				TextEditor.PrintDocument.Print();
			}
		}
	}

	public class ReplaceAction : TextEditorAction
	{
		public ReplaceAction()
			: base("replace")
		{ }

		public override void Run()
		{
			// Initialized per run, like the find dialog, so it acts on the active editor.
			TextEditor.ReplaceDialog.Initialize(TextEditor.ScintillaControl);
			TextEditor.ReplaceDialog.Show(TextEditor.Control);
		}
	}

	public class UndoAction : TextEditorAction
	{
		public UndoAction()
			: base("undo")
		{ }

		protected override void UpdateState()
		{
			// Follows the control's undo history; after the last undo, CanUndo goes false and the
			// action disables.
			if (TextEditor == null)
				base.UpdateState();
			else
				Enabled = TextEditor.ScintillaControl.CanUndo;
		}

		public override void Run()
		{
			TextEditor.ScintillaControl.Undo();
		}
	}

	public class CutAction : TextEditorAction
	{
		public CutAction()
			: base("cut")
		{ }

		protected override void UpdateState()
		{
			if (TextEditor == null)
				base.UpdateState();
			else
                Enabled = TextEditor.ScintillaControl.SelectionStart - TextEditor.ScintillaControl.SelectionEnd !=0; 

		}

		public override void Run()
		{
			TextEditor.ScintillaControl.Cut();
		}
	}

	public class CopyAction : TextEditorAction
	{
		public CopyAction()
			: base("copy")
		{ }

		protected override void UpdateState()
		{
			// Uses the same non-empty selection rule as cut.
			if (TextEditor == null)
				base.UpdateState();
            else
                Enabled = TextEditor.ScintillaControl.SelectionStart - TextEditor.ScintillaControl.SelectionEnd != 0;
		}

		public override void Run()
		{
			TextEditor.ScintillaControl.Copy();
		}
	}

	public class SelectAllAction : TextEditorAction
	{
		public SelectAllAction()
			: base("selectAll")
		{ }

		protected override void UpdateState()
		{
			if (TextEditor == null)
				base.UpdateState();
			else
				Enabled = TextEditor.ScintillaControl.Text.Length > 0;
		}

		public override void Run()
		{
			TextEditor.ScintillaControl.SelectAll();
		}
	}

	public class PasteAction : TextEditorAction
	{
		public PasteAction()
			: base("paste")
		{ }

		protected override void UpdateState()
		{
			// Enabled only when the control reports that it can paste.
			if (TextEditor == null)
				base.UpdateState();
			else
				Enabled = TextEditor.ScintillaControl.CanPaste;
		}

		public override void Run()
		{
			TextEditor.ScintillaControl.Paste();
		}
	}

	public class RedoAction : TextEditorAction
	{
		public RedoAction()
			: base("redo")
		{ }

		protected override void UpdateState()
		{
			// Enabled only while the control has undone steps left to redo.
			if (TextEditor == null)
				base.UpdateState();
			else
				Enabled = TextEditor.ScintillaControl.CanRedo;
		}

		public override void Run()
		{
			TextEditor.ScintillaControl.Redo();
		}
	}
}
