/*
 * Selects every cell of the active strategy editor's table by passing zero as the start and the
 * row and column counts as the range end; it does nothing without an active editor.
 */
using XPTable.Models;


namespace LANRITEC.Import.ExcelAutoShapes.Editors
{
    class SelectAllAction : StrategyEditorAction
    {
        public SelectAllAction() : base("selectAll")
        {
        }

        public override void Run()
        {
            StrategyEditor editor = StrategyEditor;
            if (editor == null)
                return;
            Table table = editor.Table;
            table.TableModel.Selections.AddCells(0, 0, table.RowCount, table.ColumnCount);

        }
    }
}
