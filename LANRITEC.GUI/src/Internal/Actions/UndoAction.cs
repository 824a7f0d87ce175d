/*
 * Undo that runs the active part's "undo" handler when one is registered and otherwise undoes on
 * the shared UndoStackUtility. Without a handler, the stack's CanUndo under DefaultRedoUndoFilter
 * decides whether it is enabled, refreshed whenever the stack reports a change or the handler is
 * swapped.
 */
using System;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal.Actions
{
	/// <summary>
	/// Finds the global (menu bar) handler for Undo and runs it, plus 
	/// listens for changes to it so it can be active/inactive appropriately.
	/// </summary>
	public class UndoAction : RetargetAction
	{
        //
        // Methods
        //
        public UndoAction(IWorkbench workbench)
            : base("undo", workbench) {
            this.Text = GUIPlugin.Plugin.GetResourceString("Actions.Undo.Name");
            this.Description = GUIPlugin.Plugin.GetResourceString("Actions.Undo.Description");
            this.Accelerator = LANRITEC.GUI.Actions.Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Undo.Accelerator"));
            this.Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Arrow-undo");
            UndoStackUtility.Instance.ActionUndone += new EventHandler(this.UndoStack_ActionUndone);
            // CanUndoChanged keeps the fallback enabled state current while no part handler
            // exists.
            UndoStackUtility.Instance.CanUndoChanged += new EventHandler(this.UndoStack_CanUndoChanged);
        }
        //
       	// Method
		//
		public override void Run()
		{
        	// With a handler, base.Run forwards to it and logs its exceptions; the stack path has
        	// no such catch.
        	if (this.ActionHandler == null)
				UndoStackUtility.Instance.Undo(DefaultRedoUndoFilter.Instance);
			else
	            base.Run();			
		}
        //
        // Event Handlers
        //
        private void UndoStack_ActionUndone(object sender, EventArgs e) {
        }
        private void UndoStack_CanUndoChanged(object sender, EventArgs e) {
            // When a handler exists, its own Enabled value, copied by the base, governs instead.
            if (this.ActionHandler == null)
                this.Enabled = UndoStackUtility.Instance.CanUndo(DefaultRedoUndoFilter.Instance);
        }
        protected override void UpdateActionHandler(IAction handler) {
            // The base sets Enabled to false when the handler is null; this then replaces it with
            // the stack's CanUndo. The base constructor reaches this override before this
            // constructor body has subscribed to the stack.
            base.UpdateActionHandler(handler);
            if (this.ActionHandler == null)
                this.Enabled = UndoStackUtility.Instance.CanUndo(DefaultRedoUndoFilter.Instance);
        }
	}
}
