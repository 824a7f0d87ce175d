/*
 * Provides a checkbox workbench action, bound to Ctrl+B, that sets or clears bold text on the
 * selected diagram shapes. UpdateState sets Enabled and Checked from the selection it is given,
 * and Run reads the editor's current selection and writes the current Checked value to all of
 * those adapters in one ShapePropertyTransaction.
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
      Name = EditorsPlugin.PACKAGE_ID + ".FontStyleBold", Text = "Plugin.Diagram.FontBold.Name",
      Description = "Plugin.Diagram.FontBold.Desc",
      ToolTip = "Plugin.Diagram.FontBold.ToolTip", Image = "Text-bold",
      KeyStroke="Ctrl+B")]
    internal class FontStyleBold : ShapePropertyAction
    {
        public FontStyleBold()
            : base("shape-bold")
        {
            this.Text = EditorsPlugin.Message.GetString("Action.Diagram.FontBold.Name");
            Description = EditorsPlugin.Message.GetString("Action.Diagram.FontBold.Name");
            Style = ActionStyles.CheckBox;
            Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Text-bold");
            Checked = false;
        }
        public override void Run()
        {
            // Nothing is written while IsUpdating is set or when no editor is attached.
            if (DiagramEditor == null || IsUpdating)
                return;

            IDeDa[] selectedAdapters = DiagramEditor.SelectionAdapters;
            if (selectedAdapters == null || selectedAdapters.Length == 0)
                return;

            // A single transaction covers every selected adapter and sets FontBold to the current
            // Checked value.
            new ShapePropertyTransaction("FontBold", selectedAdapters,
                DiagramEditor, "FontBold", Checked).Do();
        }

        #region IWorkbenchActionDelegate Members

        public override void UpdateState(DiagramEditorState state, IDeDa[] selectedAdapters)
        {
            using (new ActionUpdate(this))
            {
                // With no editor or an empty selection the action is disabled, and Checked keeps
                // whatever value it had before.
                Enabled = DiagramEditor != null && selectedAdapters != null && selectedAdapters.Length > 0;

                if (!Enabled)
                    return;

                // Checked is true only when every selected adapter is bold; the loop stops at the
                // first plain one, so the selection [bold, plain, bold] ends at index 1 and the
                // box shows unchecked.
                bool bold= true;
                for (int i = 0; i < selectedAdapters.Length && bold; i++)
                {
                    bold= selectedAdapters[i].FontBold;
                }
                Checked = bold;
            }
        }
        #endregion IWorkbenchActionDelegate Members
    }

}
