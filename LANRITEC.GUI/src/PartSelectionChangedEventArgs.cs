/*
 * Selection-changed arguments that also carry the workbench part whose selection changed. Two
 * instances are equal when their parts are both null or equal by the part's Equals, and their
 * selections are equal under StructuredSelection.Equals.
 */
using System;

using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI {
    /// <summary>
    /// Class passed in workbench part selection events.
    /// </summary>
    public class PartSelectionChangedEventArgs : SelectionChangedEventArgs {
        //
        // Fields
        //
        protected internal IWorkbenchPart part;
        //
        // Properties
        //
        public virtual IWorkbenchPart WorkbenchPart {
            get {
                return this.part;
            }
            set {
                this.part = value;
            }
        }
        //
        // Constructors
        //
        public PartSelectionChangedEventArgs(IWorkbenchPart part, ISelection selection)
            : base(selection) {
            this.WorkbenchPart = part;
        }
        //
        // Method
        //
        public override bool Equals(Object obj) {
            // Same reference short-circuits before any part or selection comparison.
            if (this == obj)
                return true; 
            PartSelectionChangedEventArgs b = obj as PartSelectionChangedEventArgs;
            // Null or any other type, including a plain SelectionChangedEventArgs, is never equal.
            if (b == null)
                return false; 
            bool x = false;
            if(this.WorkbenchPart == null)
                x = b.WorkbenchPart == null; 
            else
                x = this.WorkbenchPart.Equals(b.WorkbenchPart);
            // Both checks are computed before combining, so the selection is compared even when
            // the parts differ.
            bool y = StructuredSelection.Equals(this.Selection, b.Selection);
            return x && y;
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
