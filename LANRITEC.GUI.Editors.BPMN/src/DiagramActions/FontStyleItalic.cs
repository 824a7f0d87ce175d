/*
 * Provides a checkbox workbench action, bound to Ctrl+I, that sets or clears italic text on the
 * selected diagram shapes. UpdateState works out Enabled and Checked from the selection, and Run
 * takes the editor's current selection and applies the current Checked value to each of those
 * adapters in a single ShapePropertyTransaction.
 */
using System.Drawing;
using System.ComponentModel;

using LANRITEC.GUI.Actions;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Plugin;

using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
    [WorkbenchAction(Id = EditorsPlugin.PACKAGE_ID, Category = EditorsPlugin.PACKAGE_ID,
   Name = EditorsPlugin.PACKAGE_ID + ".FontStyleItalic", Text = "Plugin.Diagram.FontItalic.Name",
   Description = "Plugin.Diagram.FontItalic.Desc", ToolTip = "Plugin.Diagram.FontItalic.ToolTip", Image = "Text-italic",
   KeyStroke="Ctrl+I")]
    internal class FontStyleItalic : ShapePropertyAction
    {
        public FontStyleItalic(): base("shape-italic")
        {
            this.Text = EditorsPlugin.Message.GetString("Action.Diagram.FontItalic.Name");
            Description = EditorsPlugin.Message.GetString("Action.Diagram.FontItalic.Name");
            Style = ActionStyles.CheckBox;
            Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Text-italic");
            Checked = false;
        }
        public override void Run()
        {
            // Run does nothing while IsUpdating is set or when there is no editor.
            if (DiagramEditor == null || IsUpdating)
                return;

            IDeDa[] selectedAdapters = DiagramEditor.SelectionAdapters;
            if (selectedAdapters == null || selectedAdapters.Length == 0)
                return;

            // A single transaction carries all selected adapters and sets FontItalic to the
            // current Checked value.
            new ShapePropertyTransaction("FontItalic", selectedAdapters,
                DiagramEditor, "FontItalic", Checked).Do();
        }

        #region IWorkbenchActionDelegate Members

        public override void UpdateState(DiagramEditorState state, IDeDa[] selectedAdapters)
        {
            using (new ActionUpdate(this))
            {
                // A missing editor or an empty selection disables the action and leaves Checked
                // unchanged.
                Enabled = DiagramEditor != null && selectedAdapters != null && selectedAdapters.Length > 0;

                if (!Enabled)
                    return;

                // The box is checked only if every selected adapter is italic; the loop ends at
                // the first non-italic one, so [italic, plain] stops at index 1 with false.
                bool italic= true;
                for (int i = 0; i < selectedAdapters.Length && italic; i++)
                {
                    italic= selectedAdapters[i].FontItalic;
                }
                Checked = italic;
            }
        }
        #endregion IWorkbenchActionDelegate Members
    }
}
