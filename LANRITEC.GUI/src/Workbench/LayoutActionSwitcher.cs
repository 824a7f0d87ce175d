using System;
using System.Collections;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// Switches the action bars when the active part or the top editor changes: the action sets
	/// associated with the active part are shown, and the top editor's action bars are active
	/// (enabled while an editor is the active part, shown but disabled while a view is).
	/// </summary>
	internal class LayoutActionSwitcher
	{
		private DefaultWorkbenchLayout layout;
		private IWorkbenchPart activePart;
		private IEditor topEditor;
		private ArrayList partActionSets = new ArrayList();

		public LayoutActionSwitcher(DefaultWorkbenchLayout layout)
		{
			this.layout = layout;
		}

		public void UpdateActivePart(IWorkbenchPart part)
		{
			if (activePart == part)
				return;
			activePart = part;
			UpdateActionSets(part);
			if (part is IEditor)
				UpdateTopEditor(part as IEditor);
			// The top editor's bars come on again when it is activated anew after a view.
			ActivateEditorBars(topEditor, part == topEditor);
			layout.UpdateActionBars();
		}

		public void UpdateTopEditor(IEditor editor)
		{
			if (topEditor == editor)
				return;
			EditorActionBars oldBars = GetBars(topEditor);
			EditorActionBars newBars = GetBars(editor);
			if (oldBars != null && oldBars != newBars)
				oldBars.Deactivate(true);
			topEditor = editor;
			ActivateEditorBars(editor, activePart == editor);
			if (newBars != null)
				newBars.PartChanged(editor);
			layout.UpdateActionBars();
		}

		private void ActivateEditorBars(IEditor editor, bool forceVisibility)
		{
			EditorActionBars bars = GetBars(editor);
			if (bars != null)
				bars.Activate(forceVisibility);
		}

		private static EditorActionBars GetBars(IEditor editor)
		{
			if (editor == null || editor.EditorSite == null)
				return null;
			return editor.EditorSite.ActionBars as EditorActionBars;
		}

		/// <summary>
		/// Shows the action sets associated with the part and hides those of the previous part.
		/// </summary>
		private void UpdateActionSets(IWorkbenchPart part)
		{
			ActionSetRegistry registry = GUIPlugin.Instance.GetActionSetRegistry();
			IActionSetDescriptor[] sets = part == null || part.Site == null ?
				new IActionSetDescriptor[0] : registry.GetActionSetsFor(part.Site.Identifier);
			bool changed = false;
			foreach (IActionSetDescriptor old in partActionSets)
			{
				if (Array.IndexOf(sets, old) < 0 && !old.IsInitiallyVisible)
				{
					layout.HideActionSet(old);
					changed = true;
				}
			}
			partActionSets.Clear();
			foreach (IActionSetDescriptor set in sets)
			{
				layout.ShowActionSet(set);
				partActionSets.Add(set);
				changed = true;
			}
			if (changed)
				layout.UpdateActionSets();
		}
	}
}
