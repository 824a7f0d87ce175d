/*
 * Copies the selected cells of the active strategy editor's table to the clipboard as
 * tab-separated text, with one line for each row that has any selected cell.
 */
using System.Windows.Forms;
using LANRITEC.GUI.Plugin;
using System.Text;

using XPTable.Models;

namespace LANRITEC.Import.ExcelAutoShapes.Editors
{
    internal class CopyAction : StrategyEditorAction
    {
        public CopyAction() : base("copy")
        {
           Text = GUIPlugin.Message.GetString("Actions.Copy.Name");
           Description = GUIPlugin.Message.GetString("Actions.Copy.Description");
           Accelerator = StrategyEditorAction.ParseAccelerator(GUIPlugin.Message.GetString("Actions.Copy.Accelerator"));
           Icon = GUIPlugin.Instance.GetImageRegistry("LANRITEC.GUI.Images.StandardIcons").GetImageDescriptor("Copy");
        }

        public override void Run()
        {
            StrategyEditor e = StrategyEditor;
            if (e == null)
               return;
            StringBuilder s = new StringBuilder();
            Table table = e.Table;
            int columns = table.ColumnCount;
            int rows = table.RowCount;
            for (int r = 0; r < rows; r++)
            {
                bool rowSelect = false;
                // Each selected cell is written with a trailing tab and unselected cells leave no
                // placeholder: in a row reading A, B, C with A and C selected, the output is A,
                // tab, C, tab, newline.
                for (int c = 0; c < columns; c++)
                {
                    if (table.TableModel.Selections.IsCellSelected(r, c))
                    {
                        rowSelect = true;
                        s.AppendFormat("{0}\t",table.TableModel.Rows[r].Cells[c].Text);
                    }
                }
                if (rowSelect && r < rows+1)
                    s.Append("\n");
            }
            IDataObject data = new DataObject(DataFormats.StringFormat, s.ToString());
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(data, true);
        }
    }
}
