// Stand-in for the XPTable grid library: the cell editors of XPTable.Editors.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
	/// <summary>
	/// Edits one cell at a time for a Table.
	/// </summary>
	public interface ICellEditor
	{
		/// <summary>The control placed over the cell while editing (null for dialog editors).</summary>
		Control Control { get; }

		/// <summary>The cell being edited, or null.</summary>
		Cell EditingCell { get; }

		/// <summary>The table editing, or null.</summary>
		Table EditingTable { get; }

		/// <summary>Ends editing and keeps the value (unless EditingStopped cancels).</summary>
		void StopEditing();

		/// <summary>Ends editing and drops the value.</summary>
		void CancelEditing();
	}

	/// <summary>Style of a ComboBoxCellEditor.</summary>
	public enum DropDownStyle
	{
		/// <summary>Free text with a list to pick from.</summary>
		DropDown,
		/// <summary>Only the listed items.</summary>
		DropDownList
	}

	/// <summary>
	/// Base of the editors: loads the cell's value into the control, places it over the cell, and
	/// writes the value back when the table stops editing. Enter stops, Escape cancels, leaving
	/// the control stops.
	/// </summary>
	public abstract class CellEditor : ICellEditor
	{
		private readonly Control control;
		private Cell cell;
		private Table table;

		protected CellEditor(Control control)
		{
			this.control = control;
			if (control != null)
			{
				control.KeyDown += Control_KeyDown;
				control.Leave += delegate { StopEditing(); };
			}
		}

		public Control Control
		{
			get { return control; }
		}

		public Cell EditingCell
		{
			get { return cell; }
		}

		public Table EditingTable
		{
			get { return table; }
		}

		public void StopEditing()
		{
			if (table != null)
				table.StopEditing();
		}

		public void CancelEditing()
		{
			if (table != null)
				table.CancelEditing();
		}

		/// <summary>Loads the cell's value into the editor.</summary>
		protected abstract void SetEditValue(Cell cell);

		/// <summary>Writes the editor's value into the cell.</summary>
		protected abstract void SetCellValue(Cell cell);

		/// <summary>Shows the editor over the cell bounds (in table coordinates).</summary>
		protected virtual void ShowEditor(Rectangle bounds)
		{
			control.Bounds = bounds;
			table.Controls.Add(control);
			control.Visible = true;
			control.BringToFront();
			control.Focus();
		}

		internal void Start(Table table, Cell cell, Rectangle bounds)
		{
			this.table = table;
			this.cell = cell;
			SetEditValue(cell);
			ShowEditor(bounds);
		}

		internal void Finish(bool apply)
		{
			if (apply && cell != null)
				SetCellValue(cell);
			Table t = table;
			table = null;
			cell = null;
			if (control != null && t != null)
			{
				control.Visible = false;
				t.Controls.Remove(control);
			}
		}

		private void Control_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && !(control is ComboBox && ((ComboBox)control).DroppedDown))
			{
				e.Handled = true;
				StopEditing();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				CancelEditing();
			}
		}
	}

	/// <summary>Edits a cell's Text in a text box.</summary>
	public class TextCellEditor : CellEditor
	{
		public TextCellEditor() : base(new TextBox())
		{
			((TextBox)Control).BorderStyle = BorderStyle.FixedSingle;
		}

		public TextBox TextBox
		{
			get { return (TextBox)Control; }
		}

		public string Text
		{
			get { return TextBox.Text; }
			set { TextBox.Text = value; }
		}

		protected override void SetEditValue(Cell cell)
		{
			TextBox.Text = cell.Text ?? string.Empty;
			TextBox.SelectAll();
		}

		protected override void SetCellValue(Cell cell)
		{
			cell.Text = TextBox.Text;
		}
	}

	/// <summary>Edits a cell's Text with a combo box of Items.</summary>
	public class ComboBoxCellEditor : CellEditor
	{
		public ComboBoxCellEditor() : base(new ComboBox())
		{
			DropDownStyle = DropDownStyle.DropDown;
		}

		private ComboBox ComboBox
		{
			get { return (ComboBox)Control; }
		}

		public ComboBox.ObjectCollection Items
		{
			get { return ComboBox.Items; }
		}

		public DropDownStyle DropDownStyle
		{
			get { return ComboBox.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
			set { ComboBox.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		/// <summary>The text shown in the editor.</summary>
		public string Text
		{
			get { return ComboBox.Text; }
			set { ComboBox.Text = value; }
		}

		public int SelectedIndex
		{
			get { return ComboBox.SelectedIndex; }
			set { ComboBox.SelectedIndex = value; }
		}

		protected override void SetEditValue(Cell cell)
		{
			int index = cell.Text == null ? -1 : ComboBox.FindStringExact(cell.Text);
			ComboBox.SelectedIndex = index;
			if (index < 0 && ComboBox.DropDownStyle != ComboBoxStyle.DropDownList)
				ComboBox.Text = cell.Text ?? string.Empty;
		}

		protected override void SetCellValue(Cell cell)
		{
			cell.Text = ComboBox.Text;
		}
	}

	/// <summary>Edits a number cell (Data) within its NumberColumn's Minimum..Maximum.</summary>
	public class NumberCellEditor : CellEditor
	{
		public NumberCellEditor() : base(new NumericUpDown())
		{
			NumericUpDown.Minimum = decimal.MinValue;
			NumericUpDown.Maximum = decimal.MaxValue;
			NumericUpDown.DecimalPlaces = 2;
			NumericUpDown.TextAlign = HorizontalAlignment.Right;
		}

		private NumericUpDown NumericUpDown
		{
			get { return (NumericUpDown)Control; }
		}

		public decimal Value
		{
			get { return NumericUpDown.Value; }
			set { NumericUpDown.Value = value; }
		}

		protected override void SetEditValue(Cell cell)
		{
			NumberColumn column = EditingTable.ColumnModel.Columns[cell.Index] as NumberColumn;
			NumericUpDown.Minimum = column != null ? column.Minimum : decimal.MinValue;
			NumericUpDown.Maximum = column != null ? column.Maximum : decimal.MaxValue;
			NumericUpDown.Increment = column != null ? column.Increment : 1;
			decimal? number = NumberColumn.ToNumber(cell);
			decimal value = number ?? 0;
			NumericUpDown.Value = Math.Max(NumericUpDown.Minimum, Math.Min(NumericUpDown.Maximum, value));
		}

		protected override void SetCellValue(Cell cell)
		{
			cell.Data = NumericUpDown.Value;
		}
	}

	/// <summary>Edits a colour cell (Data) with the colour dialog.</summary>
	public class ColorCellEditor : CellEditor
	{
		private Color color;

		public ColorCellEditor() : base(null)
		{
		}

		/// <summary>The colour picked in the dialog.</summary>
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		protected override void SetEditValue(Cell cell)
		{
			color = cell.Data is Color ? (Color)cell.Data : Color.White;
		}

		protected override void SetCellValue(Cell cell)
		{
			cell.Data = color;
		}

		protected override void ShowEditor(Rectangle bounds)
		{
			Table table = EditingTable;
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = color;
				bool ok = dialog.ShowDialog(table) == DialogResult.OK;
				if (ok)
					color = dialog.Color;
				table.BeginInvoke((MethodInvoker)delegate
				{
					if (ok)
						table.StopEditing();
					else
						table.CancelEditing();
				});
			}
		}
	}
}
