#region Namespace Imports

using System;
using System.Windows.Forms;

using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Util;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;

#endregion

namespace LANRITEC.GUI.Internal.Actions
{
	/// <summary>
	/// Retargetable action that redoes the last undone command.
	/// </summary>
    public class RedoAction : RetargetAction
    {
        /// <summary>
        /// Creates a new redo action tied to the given workbench.
        /// </summary>
        /// <param name="workbench">The workbench this instance is tied to.</param>
        public RedoAction(IWorkbench workbench) :
            base("redo", workbench)
        {
            Text = GUIPlugin.Plugin.GetResourceString("Actions.Redo.Name");
            Description = GUIPlugin.Plugin.GetResourceString("Actions.Redo.Description");
            // The accelerator text comes from resources and is parsed at construction, so
            // localized resources set the shortcut.
            Accelerator = LANRITEC.GUI.Actions.Action.ParseAccelerator( 
                GUIPlugin.Plugin.GetResourceString("Actions.Redo.Accelerator") );

            Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Arrow-redo");

            // Hook to the global menu Undo stack
            UndoStackUtility.Instance.ActionRedone += new EventHandler(UndoStack_ActionRedone);
            UndoStackUtility.Instance.CanRedoChanged += new EventHandler(UndoStack_CanRedoChanged);
        }

        /// <summary>
        /// Method declared on IAction.
        /// </summary>
        public override void Run()
        {
            // With no retargeted handler, the action redoes on the global stack through the
            // default filter. Otherwise the editor's handler runs.
            if (ActionHandler == null)
                UndoStackUtility.Instance.Redo(DefaultRedoUndoFilter.Instance);
            else
                base.Run();
        }

        void UndoStack_ActionRedone(object sender, EventArgs e)
        {
        }

        void UndoStack_CanRedoChanged(object sender, EventArgs e)
        {
            // Global stack changes drive enablement only while no handler is active, so a
            // handler's own state is not overwritten.
            if (ActionHandler == null)
            {
                Enabled = UndoStackUtility.Instance.CanRedo(DefaultRedoUndoFilter.Instance);
            }
        }

        protected override void UpdateActionHandler(IAction handler)
        {
            // Once a handler is cleared, enablement falls back to the global stack, so the action
            // does not keep the old handler's state.
            base.UpdateActionHandler(handler);
            // if ActionHandler not defined then use our own definition
            if (ActionHandler == null)
            {
                Enabled = UndoStackUtility.Instance.CanRedo(DefaultRedoUndoFilter.Instance);
            }
        }
    }
}
