/*
 * Closes the editor tracked by ActiveEditorAction through the workbench layout, taking its text,
 * description and accelerator from the GUI plugin's resource strings.
 */
using System;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Internal.Actions {
    /// <summary>
    /// Close the active editor.   If no editor is active, this action appears disabled.
    /// </summary>
    public class CloseEditorAction : ActiveEditorAction
	{
		public CloseEditorAction(IWorkbench workbench): base(workbench)
        {
            this.Identifier = "Close";
            this.Text = GUIPlugin.Plugin.GetResourceString("Actions.Close.Name");
            this.Description = GUIPlugin.Plugin.GetResourceString("Actions.Close.Description");
            this.Accelerator = LANRITEC.GUI.Actions.Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Close.Accelerator"));

            // Called again after the properties are set, because the base constructor's call ran
            // before this constructor body.
            this.UpdateState();
		}

        //
        // Methods
        //
        public override void Run()
        {
            IEditor editor = this.ActiveEditor;
            // With no tracked editor, Run does nothing; the action is also disabled in that state.
            if (editor != null)
            {
                this.layout.CloseEditor(editor, true);
            }
        }
    }
}
