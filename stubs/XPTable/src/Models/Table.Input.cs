// Stand-in for the XPTable grid library: Table mouse, keyboard, selection and cell editing.
using System;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;

namespace XPTable.Models
{
	public partial class Table
	{
		private const int ResizeMargin = 4;

		#region Editing

		/// <summary>
		/// Edits a cell with its column's editor, when the column and cell are editable and
		/// enabled and BeginEditing does not cancel.
		/// </summary>
		public void EditCell(int row, int column)
		{
			if (tableModel == null || columnModel == null || row < 0 || row >= tableModel.Rows.Count ||
				column < 0 || column >= columnModel.Columns.Count || column >= tableModel.Rows[row].Cells.Count)
				return;
			StopEditing();
			Column col = columnModel.Columns[column];
			Cell cell = tableModel.Rows[row].Cells[column];
			if (!col.Editable || !col.Enabled || !col.Visible || !cell.Editable || !cell.Enabled)
				return;
			CellEditor cellEditor = col.Editor as CellEditor;
			if (cellEditor == null)
				return;
			CellEditEventArgs e = new CellEditEventArgs(cell, cellEditor, row, column);
			if (BeginEditing != null)
				BeginEditing(this, e);
			if (e.Cancel)
				return;
			EnsureVisible(row, column);
			int d = DisplayIndexOf(row);
			if (d < 0)
				return;
			Rectangle bounds = Rectangle.Intersect(CellBounds(d, column), CellArea);
			editor = cellEditor;
			editRow = row;
			editColumn = column;
			cellEditor.Start(this, cell, bounds);
		}

		/// <summary>Ends editing; the editor's value goes into the cell unless EditingStopped cancels.</summary>
		public void StopEditing()
		{
			EndEditing(true);
		}

		/// <summary>Ends editing without taking the editor's value.</summary>
		public void CancelEditing()
		{
			EndEditing(false);
		}

		/// <summary>
		/// Raises EditingStopped (keep) or EditingCancelled, then takes the editor away; the value goes into the
		/// cell only when kept and not cancelled.
		/// </summary>
		private void EndEditing(bool keep)
		{
			CellEditor current = editor;
			if (current == null)
				return;
			editor = null;
			CellEditEventArgs e = new CellEditEventArgs(current.EditingCell, current, editRow, editColumn);
			CellEditEventHandler handler = keep ? EditingStopped : EditingCancelled;
			if (handler != null)
				handler(this, e);
			bool hadFocus = current.Control != null && current.Control.ContainsFocus;
			current.Finish(keep && !e.Cancel);
			if (hadFocus)
				Focus();
			Invalidate();
		}

		private int DisplayIndexOf(int row)
		{
			for (int i = 0; i < display.Count; i++)
				if (display[i].TopIndex == row && !display[i].IsSub)
					return i;
			return -1;
		}

		#endregion

		#region Focus and selection

		/// <summary>
		/// Focuses a cell and selects its row (FullRowSelect) or the cell; Ctrl toggles and Shift
		/// extends when MultiSelect is on.
		/// </summary>
		private void SelectAt(int row, int column, bool control, bool shift)
		{
			if (tableModel == null || row < 0 || row >= tableModel.Rows.Count)
				return;
			Row r = tableModel.Rows[row];
			int last = Math.Max(0, r.Cells.Count - 1);
			int c = column < 0 ? 0 : column;
			Selection selections = tableModel.Selections;
			if (multiSelect && shift && anchorRow >= 0)
			{
				if (fullRowSelect)
					selections.SelectCells(anchorRow, 0, row, int.MaxValue - 1);
				else
					selections.SelectCells(anchorRow, focusedColumn < 0 ? c : focusedColumn, row, c);
			}
			else if (multiSelect && control)
			{
				bool selected = fullRowSelect ? selections.IsRowSelected(row) : selections.IsCellSelected(row, c);
				if (selected)
				{
					if (fullRowSelect)
						for (int i = 0; i <= last; i++)
							selections.RemoveCell(row, i);
					else
						selections.RemoveCell(row, c);
				}
				else if (fullRowSelect)
					selections.AddCells(row, 0, row, last);
				else
					selections.AddCell(row, c);
				anchorRow = row;
			}
			else
			{
				if (fullRowSelect)
					selections.SelectCells(row, 0, row, last);
				else
					selections.SelectCell(row, c);
				anchorRow = row;
			}
			SetFocusedCell(row, c);
		}

		private void SetFocusedCell(int row, int column)
		{
			if (row == focusedRow && column == focusedColumn)
				return;
			focusedRow = row;
			focusedColumn = column;
			EnsureVisible(row, column);
			Invalidate();
			Row r = tableModel.Rows[row];
			if (CellGotFocus != null && column < r.Cells.Count)
				CellGotFocus(this, new CellFocusEventArgs(r.Cells[column], row, column));
		}

		#endregion

		#region Mouse

		private int HeaderEdgeAt(Point p)
		{
			if (columnModel == null || p.Y < 1 || p.Y > HeaderHeight)
				return -1;
			int x = CellArea.Left - hScroll.Value;
			for (int c = 0; c < columnModel.Columns.Count; c++)
			{
				Column column = columnModel.Columns[c];
				if (!column.Visible)
					continue;
				x += column.Width;
				if (Math.Abs(p.X - x) <= ResizeMargin && column.Resizable)
					return c;
			}
			return -1;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!Focused && !ContainsFocus)
				Focus();
			downRow = downColumn = -1;
			if (columnModel == null)
				return;
			if (e.Y <= HeaderHeight)
			{
				int edge = HeaderEdgeAt(e.Location);
				if (e.Button == MouseButtons.Left && edge >= 0)
				{
					StopEditing();
					resizeColumn = edge;
					resizeStartX = e.X;
					resizeStartWidth = columnModel.Columns[edge].Width;
					Capture = true;
				}
				else if (e.Button == MouseButtons.Right && enableHeaderContextMenu)
					ShowHeaderMenu(e.Location);
				return;
			}
			int d = DisplayIndexAt(e.Y);
			int column = ColumnIndexAt(e.X, e.Y);
			if (d < 0)
				return;
			StopEditing();
			DisplayRow dr = display[d];
			int cellIndex = column < 0 ? 0 : CellIndexForColumn(dr.Row, column);
			SelectAt(dr.TopIndex, dr.IsSub ? 0 : cellIndex, (ModifierKeys & Keys.Control) != 0, (ModifierKeys & Keys.Shift) != 0);
			if (!dr.IsSub && e.Button == MouseButtons.Left)
			{
				downRow = dr.TopIndex;
				downColumn = cellIndex;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (resizeColumn >= 0)
			{
				columnModel.Columns[resizeColumn].Width = resizeStartWidth + e.X - resizeStartX;
				return;
			}
			Cursor = HeaderEdgeAt(e.Location) >= 0 ? Cursors.VSplit : Cursors.Default;
			if (enableToolTips)
			{
				int d = DisplayIndexAt(e.Y);
				int column = ColumnIndexAt(e.X, e.Y);
				Cell cell = null;
				if (d >= 0 && column >= 0)
				{
					int index = CellIndexForColumn(display[d].Row, column);
					if (index < display[d].Row.Cells.Count)
						cell = display[d].Row.Cells[index];
				}
				if (cell != toolTipCell)
				{
					toolTipCell = cell;
					toolTip.SetToolTip(this, cell == null ? null : cell.ToolTipText);
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (resizeColumn >= 0)
			{
				resizeColumn = -1;
				Capture = false;
				return;
			}
			if (columnModel == null)
				return;
			if (e.Button == MouseButtons.Left && e.Y <= HeaderHeight && e.Y >= 1)
			{
				int column = ColumnIndexAt(e.X, e.Y);
				if (column >= 0 && headerStyle == ColumnHeaderStyle.Clickable && columnModel.Columns[column].Sortable && HeaderEdgeAt(e.Location) < 0)
				{
					SortOrder order = columnModel.Columns[column].SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
					Sort(column, order);
				}
				return;
			}
			int d = DisplayIndexAt(e.Y);
			int col = ColumnIndexAt(e.X, e.Y);
			if (d < 0 || col < 0 || display[d].IsSub || e.Button != MouseButtons.Left)
				return;
			int cellIndex = CellIndexForColumn(display[d].Row, col);
			if (display[d].TopIndex != downRow || cellIndex != downColumn)
				return;
			ClickCell(downRow, cellIndex, CellBounds(d, cellIndex), e.Location);
		}

		private void ClickCell(int row, int column, Rectangle bounds, Point location)
		{
			if (column >= columnModel.Columns.Count || column >= tableModel.Rows[row].Cells.Count)
				return;
			Column col = columnModel.Columns[column];
			Cell cell = tableModel.Rows[row].Cells[column];
			if (col.Enabled && cell.Enabled && (col.Editable && cell.Editable || col is ButtonColumn))
				col.OnCellClick(this, cell, row, column, bounds, location);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (e.Button != MouseButtons.Left || e.Y <= HeaderHeight)
				return;
			int d = DisplayIndexAt(e.Y);
			int column = ColumnIndexAt(e.X, e.Y);
			if (d >= 0 && column >= 0 && !display[d].IsSub)
				EditCell(display[d].TopIndex, CellIndexForColumn(display[d].Row, column));
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (!vScroll.Visible)
				return;
			int step = (tableModel != null ? tableModel.RowHeight : TableModel.DefaultRowHeight) * 3;
			int value = vScroll.Value - Math.Sign(e.Delta) * step;
			vScroll.Value = Math.Max(0, Math.Min(value, Math.Max(0, totalHeight - CellArea.Height)));
		}

		private void ShowHeaderMenu(Point location)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (Column column in columnModel.Columns)
			{
				Column c = column;
				ToolStripMenuItem item = new ToolStripMenuItem(c.Text);
				item.Checked = c.Visible;
				item.Click += delegate { c.Visible = !c.Visible; };
				menu.Items.Add(item);
			}
			menu.Closed += delegate { BeginInvoke((MethodInvoker)menu.Dispose); };
			menu.Show(this, location);
		}

		#endregion

		#region Keyboard and focus

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
				case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || tableModel == null || tableModel.Rows.Count == 0)
				return;
			int rows = tableModel.Rows.Count;
			int row = focusedRow < 0 ? 0 : focusedRow;
			int column = focusedColumn < 0 ? 0 : focusedColumn;
			int page = Math.Max(1, CellArea.Height / Math.Max(1, tableModel.RowHeight));
			switch (e.KeyCode)
			{
				case Keys.Up: row = focusedRow < 0 ? 0 : Math.Max(0, row - 1); break;
				case Keys.Down: row = focusedRow < 0 ? 0 : Math.Min(rows - 1, row + 1); break;
				case Keys.PageUp: row = Math.Max(0, row - page); break;
				case Keys.PageDown: row = Math.Min(rows - 1, row + page); break;
				case Keys.Home: row = 0; break;
				case Keys.End: row = rows - 1; break;
				case Keys.Left: column = Math.Max(0, column - 1); break;
				case Keys.Right: column = Math.Min(Math.Max(0, ColumnCount - 1), column + 1); break;
				case Keys.F2:
					EditCell(row, column);
					e.Handled = true;
					return;
				case Keys.Space:
					if (focusedRow >= 0 && column < ColumnCount && columnModel.Columns[column] is CheckBoxColumn)
					{
						int d = DisplayIndexOf(row);
						if (d >= 0)
							ClickCell(row, column, CellBounds(d, column), Point.Empty);
					}
					e.Handled = true;
					return;
				case Keys.A:
					if (e.Control && multiSelect)
					{
						tableModel.Selections.SelectCells(0, 0, rows - 1, int.MaxValue - 1);
						e.Handled = true;
					}
					return;
				default:
					return;
			}
			e.Handled = true;
			SelectAt(row, column, false, e.Shift);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CancelEditing();
				toolTip.Dispose();
				if (tableModel != null && tableModel.table == this)
					tableModel.table = null;
				if (columnModel != null && columnModel.table == this)
					columnModel.table = null;
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
