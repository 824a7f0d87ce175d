/*
 * Keeps an action enabled only while an editor is tracked as active. Part activation and
 * deactivation events re-read the layout's active editor into ActiveEditor, and closing any part
 * clears it. The ActiveEditor setter runs the hooks in a fixed order: OnEditorDeactivated for the
 * old editor, then OnEditorActivated for the new one, then UpdateState, which subclasses may
 * override to add their own enabling conditions.
 */
using System;

using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Internal.Actions {
    /// <summary>
    /// Action enabled based on the active editor.
    /// </summary>
    public abstract class ActiveEditorAction : PartEventAction {
        //
        // Methods
        //
        public ActiveEditorAction(IWorkbench workbench)
            : base(workbench) {
            // UpdateState is virtual, so a subclass override runs here before the subclass
            // constructor body has set anything; with no editor yet the action starts disabled.
            this.UpdateState();
        }
        //
        // Ref Methods
        //
        protected virtual void OnEditorActivated(IEditor editor) {
        }
        protected virtual void OnEditorDeactivated(IEditor editor) {
        }
        //
        // Fields
        //
        private IEditor activeEditor = null;
        //
        // Properties
        //
        public IEditor ActiveEditor {
            get {
                return this.activeEditor;
            }
            set {
                // Assigning the editor that is already tracked is a no-op, so the hooks and
                // UpdateState do not fire twice.
                if (this.activeEditor == value)
                    return;
                if (this.activeEditor != null)
                    this.OnEditorDeactivated(this.activeEditor);
                this.activeEditor = value;
                if (this.activeEditor != null)
                    this.OnEditorActivated(this.activeEditor);
                this.UpdateState();
            }
        }
        //
        // Event Handlers
        //
        protected override void OnPartActivated(System.Object sender, PartEventArgs args) {
            base.OnPartActivated(sender, args);
            this.UpdateActiveEditor();
        }
        protected override void OnPartDeactivated(System.Object sender, PartEventArgs args) {
            base.OnPartDeactivated(sender, args);
            this.UpdateActiveEditor();
        }
        protected override void OnPartClosed(System.Object sender, PartEventArgs args) {
            base.OnPartClosed(sender, args);
            // Any closed part clears the editor, even a part that is not an editor, and the layout
            // is not re-read here; the action stays disabled until the next activation or
            // deactivation event.
            this.ActiveEditor = null;
        }
        //
        // Methods
        //
        protected virtual void UpdateState() {
            this.Enabled = !(this.ActiveEditor == null);
        }
        private void UpdateActiveEditor() {
            this.ActiveEditor = this.layout.ActiveEditor;
        }
    }
}
