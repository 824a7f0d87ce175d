/*
 * Copies the selected cells of the active analysis editor's table to the clipboard as
 * tab-separated text, with one line for each row that has a selection.
 */
using System.Text;

using System.Windows.Forms;
using XPTable.Models;

using LANRITEC.GUI.Plugin;

namespace LANRITEC.Analysis.Core.Actions
{
    internal class CopyAction : AnalysisAction
    {
        public CopyAction()
            : base("copy")
        {
            // localization
            Text = LANRITEC.GUI.Plugin.GUIPlugin.Plugin.GetResourceString("Actions.Copy.Name");
            Description = GUIPlugin.Message.GetString("Actions.Copy.Description");
            // standard accelerator
            Accelerator = ParseAccelerator(GUIPlugin.Message.GetString("Actions.Copy.Accelerator"));

            // standard toolbar icon
            Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Copy");
        }

        public override void Run()
        {
            AnalysisEditor editor = AnalysisEditor;
            if (editor == null) return;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            
            Table table = editor.Control as Table; // returns the table control that is part of the editor!

            int nColumns = table.ColumnCount;
            int nRows = table.RowCount;
            for (int r = 0; r < nRows; r++)
            {
                // Set once any cell in this row is selected, so rows with no selection add no line
                // to the text.
                bool rowStart = false;
                for (int c = 0; c < nColumns; c++)
                {
                    if (table.TableModel.Selections.IsCellSelected (r,c) == true)
                    {
                        rowStart = true;
                        // A tab follows the text of every selected cell, including the last one in
                        // the row. Selecting (0,1), (0,2) and (2,0) with texts a, b and c yields
                        // a, tab, b, tab, newline, c, tab, newline.
                        sb.AppendFormat("{0}\t", table.TableModel.Rows[r].Cells[c].Text);
                    }
                }
                if (r < nRows + 1 && rowStart == true) sb.Append("\n");
            }

            IDataObject ido = new DataObject(DataFormats.StringFormat, sb.ToString());
            // Passing true asks Windows Forms to keep the text on the clipboard after the
            // application exits.
            Clipboard.SetDataObject(ido, true);
            
        }
    }
}
