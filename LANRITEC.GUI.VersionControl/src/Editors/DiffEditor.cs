/*
 * Shows the result of a diff operation in one of three controls. Init picks the control from the
 * source's DiffType (binary, list or tree), and InitializeUIComponents fills it with the
 * operation, so Init must run first. Control returns the chosen control, and the title and tooltip
 * come from the editor input. No save is requested on close, and Save As is not allowed.
 */
#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;

using LANRITEC.GUI.VersionControl.Dialogs;
using LANRITEC.GUI.VersionControl.Dialogs.Diff;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.VersionControl.Diff;
#endregion

namespace LANRITEC.GUI.VersionControl.Editors {
    public class DiffEditor : Editor {
        public const string Identifier = "LANRITEC.GUI.VersionControl.Editors.DiffEditor";

        /// <summary>
        /// Stays null when the input is not a valid diff operation or when its type matches none of
        /// the three cases.
        /// </summary>
        private GenericResult editorControl = null;

        public DiffEditor() {
        }

        public override void Init(IEditorSite editorSite, IEditorInput input) {
            base.Init(editorSite, input);
            DiffEditorInput diffInput = input as DiffEditorInput;
            if (input != null && diffInput.TheDiffOperation.IsValid) {
                switch (diffInput.TheDiffOperation.Source.DiffType) {
                    case DiffNodeType.Binary:
                        editorControl = new GenericBinaryResults();
                        break;
                    case DiffNodeType.List:
                        editorControl = new GenericListResult();
                        break;
                    case DiffNodeType.Tree:
                        editorControl = new GenericTreeResult();
                        break;
                }
            }
        }

        public override string Title {
            get { return this.EditorInput.Name; }
        }

        public override string ToolTip { 
            get { return this.EditorInput.ToolTip; }
        }

        public override void InitializeUIComponents() {
            base.InitializeUIComponents();

            DiffEditorInput diffInput = this.EditorInput as DiffEditorInput;
            // Fills the control that Init created; this repeats the validity check Init used to
            // choose it.
            if (diffInput != null && diffInput.TheDiffOperation.IsValid) {
                editorControl.InitDiff(diffInput.TheDiffOperation);
            }
        }

        public override Control Control {
            get { return this.editorControl; }
        }

        public override bool IsReadOnly {
            get {
                return false;
            }
        }

        public override bool IsSaveOnCloseNeeded {
            get {
                return false;
            }
        }

        public override bool IsSaveAsAllowed {
            get {
                return false;
            }
        }
    }
}
