/*
 * A check-box action that activates one open editor in the workbench layout. Setting Index
 * rebuilds the text: index 2 for an input named Foo gives "&2 Foo", which makes the digit the
 * mnemonic. Exceptions thrown while activating are logged, not rethrown.
 */
using System;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Actions
{
	public class ShowDocumentAction : LANRITEC.GUI.Actions.Action
	{
		private IWorkbench workbench;
		private IWorkbenchLayout layout;
		private IEditor editor;
		private int index;

		internal ShowDocumentAction(int index, IWorkbench workbench, IEditor editor) : base()
				
		{
			LANRITEC.Util.Assert.IsNotNull(editor);
			this.workbench = workbench;
			this.layout = workbench.WorkbenchLayout;
			this.editor = editor;
			Identifier = "ShowEditorAction:" + editor.EditorInput.Name;
			Description = editor.ToolTip;
			Style = LANRITEC.GUI.Actions.ActionStyles.CheckBox;
			Index = index;
			Checked = (layout.ActiveEditor == editor);
		}

		public override void Run()
		{
			try
			{
				if(workbench == null) return;
				if( workbench.WorkbenchLayout == null) return;
				layout.Activate(editor);
			}
			catch(Exception e)
			{
				// An exception that implements IStatus is logged as a status object; any other is
				// logged as its text.
				if(e is LANRITEC.Core.Runtime.IStatus)
					GUIPlugin.Log(e as LANRITEC.Core.Runtime.IStatus);
				else
					GUIPlugin.Log(e.ToString());
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
				Text = "&" + index.ToString() + " " + editor.EditorInput.Name;
			}
		}
	}
}
