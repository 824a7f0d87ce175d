namespace LANRITEC.GUI.Categories {
    using XPTable.Editors;
    using XPTable.Models;

    public partial class CategoriesControl {
        /// <summary>
        /// The value an editor holds: the text of a text or combo box editor, the number of a
        /// number editor, the colour of a colour editor; null for any other editor.
        /// </summary>
        private object GetEditorValue(ICellEditor editor) {
            if (editor is TextCellEditor) return ((TextCellEditor)editor).Text;
            if (editor is ComboBoxCellEditor) return ((ComboBoxCellEditor)editor).Text;
            if (editor is NumberCellEditor) return ((NumberCellEditor)editor).Value;
            if (editor is ColorCellEditor) return ((ColorCellEditor)editor).Color;
            return null;
        }

        /// <summary>
        /// Writes the editor's value into the cell before the table does, so that validation reads
        /// the new value: text into Text, a number or a colour into Data.
        /// </summary>
        private void SaveEditorValue(Cell cell, ICellEditor editor) {
            object value = GetEditorValue(editor);
            if (value is string) cell.Text = (string)value;
            else if (value != null) cell.Data = value;
        }
    }
}
