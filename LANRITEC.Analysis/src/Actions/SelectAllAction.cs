/*
 * Selects the whole table of the active analysis editor, starting at the top-left cell and
 * spanning the table's row and column counts.
 */
using LANRITEC.GUI.Plugin;
using XPTable.Models;


namespace LANRITEC.Analysis.Core.Actions
{
    class SelectAllAction : AnalysisAction 
    {
        public SelectAllAction()
            : base("selectAll")
        {
        }

        public override void Run()
        {
            AnalysisEditor editor = AnalysisEditor;
            if (editor == null) return; 

            Table table = editor.Control as Table; // returns the table control that is part of the editor!
            table.TableModel.Selections.AddCells(0, 0, table.RowCount, table.ColumnCount);
        }

       
    }
}
