/*
 * Ties a plugin-declared action to an editor, and its delegate must be an IEditorActionDelegate.
 * Each editor change moves the selection-change subscription to the new editor and tells the
 * delegate which editor is active.
 */
using System;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.GUI.Internal
{
	public sealed class EditorPluginAction : PluginAction
	{
		private IEditor currentEditor;

		public EditorPluginAction (IConfigurationElement actionElement, IEditor editor) :base (actionElement) 
		{
			EditorChanged (editor);
		}

		protected override IActionDelegate ValidateDelegate (object obj)
		{
			if (obj is IEditorActionDelegate)
				return obj as IEditorActionDelegate;
			else
				throw new WorkbenchException ("Action must implement IEditorActionDelegate");
		}

		protected override void InitDelegate ()
		{
			// After base initialisation, a delegate created later still learns the current editor.
			base.InitDelegate();
			(Delegate as IEditorActionDelegate).SetActiveEditor (this, currentEditor);
		}

		public void EditorChanged (IEditor newEditor) 
		{
			// The old editor is unhooked before the switch, so only the current editor's selection
			// changes reach the action.
			if (currentEditor != null && currentEditor.Site.SelectionProvider != null) 
				currentEditor.Site.SelectionProvider.SelectionChanged -= new SelectionChangedEventHandler (SelectionChanged);

			currentEditor = newEditor;
			
			if (Delegate == null && IsOkToCreateDelegate) 
				CreateDelegate();

			if (Delegate != null) 
				(Delegate as IEditorActionDelegate).SetActiveEditor (this, currentEditor);

			if (newEditor != null && currentEditor.Site.SelectionProvider != null) 
				currentEditor.Site.SelectionProvider.SelectionChanged += new SelectionChangedEventHandler (SelectionChanged);
		}
	}
}
