/*
 * Redraws the table of the active strategy editor, and does nothing when no strategy editor is
 * active.
 */
using LANRITEC.GUI.Plugin;

namespace LANRITEC.Import.ExcelAutoShapes.Editors
{
    using System.Windows.Forms;

    internal class RefreshAction : StrategyEditorAction
    {
        public RefreshAction() : base("refresh")
        {
        }

        public override void Run()
        {
            StrategyEditor editor = StrategyEditor;
            if(editor != null)
                editor.Table.Refresh();
        }
    }
}
