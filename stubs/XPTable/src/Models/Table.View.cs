// Stand-in for the XPTable grid library: Table layout, drawing, mouse and keyboard handling and
// cell editing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;

namespace XPTable.Models
{
	public partial class Table
	{
		#region Layout

		private int HeaderHeight
		{
			get { return headerStyle == ColumnHeaderStyle.None ? 0 : HeaderFont.Height + 6; }
		}

		/// <summary>The area the rows are drawn in, in client coordinates.</summary>
		private Rectangle CellArea
		{
			get
			{
				int right = Width - 1 - (vScroll.Visible ? vScroll.Width : 0);
				int bottom = Height - 1 - (hScroll.Visible ? hScroll.Height : 0);
				int top = 1 + HeaderHeight;
				return Rectangle.FromLTRB(1, top, Math.Max(1, right), Math.Max(top, bottom));
			}
		}

		private void UpdateLayoutInfo()
		{
			display.Clear();
			int y = 0;
			if (tableModel != null)
			{
				for (int i = 0; i < tableModel.Rows.Count; i++)
				{
					Row row = tableModel.Rows[i];
					y = AddDisplayRow(row, i, false, y);
					if (row.HasSubRows)
						foreach (Row sub in row.SubRows)
							y = AddDisplayRow(sub, i, true, y);
				}
			}
			totalHeight = y;
			UpdateScrollBars();
		}

		private int AddDisplayRow(Row row, int topIndex, bool isSub, int y)
		{
			DisplayRow d = new DisplayRow();
			d.Row = row;
			d.TopIndex = topIndex;
			d.IsSub = isSub;
			d.Y = y;
			d.Height = row.Height;
			display.Add(d);
			return y + d.Height;
		}

		private void UpdateScrollBars()
		{
			int totalWidth = columnModel == null ? 0 : columnModel.VisibleColumnsWidth;
			int availableW = Width - 2;
			int availableH = Height - 2 - HeaderHeight;
			bool needV = totalHeight > availableH;
			bool needH = totalWidth > availableW - (needV ? vScroll.Width : 0);
			if (needH && !needV)
				needV = totalHeight > availableH - hScroll.Height;
			vScroll.Visible = needV;
			hScroll.Visible = needH;
			if (needV)
			{
				vScroll.Bounds = new Rectangle(Width - 1 - vScroll.Width, 1, vScroll.Width, Height - 2 - (needH ? hScroll.Height : 0));
				int visible = Math.Max(1, CellArea.Height);
				vScroll.Maximum = Math.Max(0, totalHeight - 1);
				vScroll.LargeChange = visible;
				vScroll.SmallChange = tableModel != null ? tableModel.RowHeight : TableModel.DefaultRowHeight;
				vScroll.Value = Math.Min(vScroll.Value, Math.Max(0, totalHeight - visible));
			}
			else
				vScroll.Value = 0;
			if (needH)
			{
				hScroll.Bounds = new Rectangle(1, Height - 1 - hScroll.Height, Width - 2 - (needV ? vScroll.Width : 0), hScroll.Height);
				int visible = Math.Max(1, CellArea.Width);
				hScroll.Maximum = Math.Max(0, totalWidth - 1);
				hScroll.LargeChange = visible;
				hScroll.SmallChange = 20;
				hScroll.Value = Math.Min(hScroll.Value, Math.Max(0, totalWidth - visible));
			}
			else
				hScroll.Value = 0;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			UpdateScrollBars();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			OnModelChanged();
		}

		/// <summary>Left edge of a column (client coordinates), or -1 when hidden.</summary>
		private int ColumnLeft(int column)
		{
			int x = CellArea.Left - hScroll.Value;
			for (int c = 0; c < column; c++)
				if (columnModel.Columns[c].Visible)
					x += columnModel.Columns[c].Width;
			return columnModel.Columns[column].Visible ? x : -1;
		}

		/// <summary>Bounds of the cell at a display row and cell index, spans included.</summary>
		private Rectangle CellBounds(int displayIndex, int cellIndex)
		{
			DisplayRow d = display[displayIndex];
			int x = ColumnLeft(cellIndex);
			int span = cellIndex < d.Row.Cells.Count ? d.Row.Cells[cellIndex].ColSpan : 1;
			int w = 0;
			for (int c = cellIndex; c < cellIndex + span && c < columnModel.Columns.Count; c++)
				if (columnModel.Columns[c].Visible)
					w += columnModel.Columns[c].Width;
			return new Rectangle(x, CellArea.Top + d.Y - vScroll.Value, w, d.Height);
		}

		/// <summary>Index of the column under an x position, or -1.</summary>
		public int ColumnIndexAt(int x, int y)
		{
			if (columnModel == null)
				return -1;
			int left = CellArea.Left - hScroll.Value;
			for (int c = 0; c < columnModel.Columns.Count; c++)
			{
				Column column = columnModel.Columns[c];
				if (!column.Visible)
					continue;
				if (x >= left && x < left + column.Width)
					return c;
				left += column.Width;
			}
			return -1;
		}

		private int DisplayIndexAt(int y)
		{
			Rectangle area = CellArea;
			if (y < area.Top || y >= area.Bottom)
				return -1;
			int py = y - area.Top + vScroll.Value;
			int lo = 0, hi = display.Count - 1;
			while (lo <= hi)
			{
				int mid = (lo + hi) / 2;
				if (py < display[mid].Y)
					hi = mid - 1;
				else if (py >= display[mid].Y + display[mid].Height)
					lo = mid + 1;
				else
					return mid;
			}
			return -1;
		}

		/// <summary>
		/// Index in TableModel.Rows of the row under a point (a sub row gives its row's index), or -1.
		/// </summary>
		public int RowIndexAt(int x, int y)
		{
			int d = DisplayIndexAt(y);
			return d < 0 ? -1 : display[d].TopIndex;
		}

		/// <summary>Index of the cell covering a column in a row (cells span to the right).</summary>
		private static int CellIndexForColumn(Row row, int column)
		{
			int c = 0;
			while (c <= column)
			{
				int span = c < row.Cells.Count ? row.Cells[c].ColSpan : 1;
				if (column < c + span)
					return c;
				c += span;
			}
			return column;
		}

		/// <summary>Scrolls so that a row is visible.</summary>
		public void EnsureVisible(int row, int column)
		{
			// In this stub the column argument is ignored and only the vertical scroll bar moves;
			// XPTable's EnsureVisible also scrolls horizontally so that the given column comes
			// into view.
			for (int i = 0; i < display.Count; i++)
			{
				if (display[i].TopIndex != row || display[i].IsSub)
					continue;
				int visible = CellArea.Height;
				int top = display[i].Y;
				int bottom = top + display[i].Height;
				int value = vScroll.Value;
				if (top < value)
					value = top;
				else if (bottom > value + visible)
					value = bottom - visible;
				if (vScroll.Visible)
					vScroll.Value = Math.Max(0, Math.Min(value, Math.Max(0, totalHeight - visible)));
				return;
			}
		}

		#endregion

		#region Drawing

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			Rectangle area = CellArea;
			if (columnModel != null)
			{
				PaintHeader(g, area);
				Region clip = g.Clip;
				g.SetClip(area);
				PaintRows(g, area);
				g.Clip = clip;
			}
			if (RowCount == 0 && !string.IsNullOrEmpty(noItemsText))
				TextRenderer.DrawText(g, noItemsText, Font, new Rectangle(area.Left, area.Top + 4, area.Width, Font.Height * 2),
					SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak);
			using (Pen border = new Pen(Focused || ContainsFocus ? borderColor : unfocusedBorderColor))
				g.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
			if (vScroll.Visible && hScroll.Visible)
				g.FillRectangle(SystemBrushes.Control, hScroll.Right, vScroll.Bottom, vScroll.Width, hScroll.Height);
		}

		private void PaintHeader(Graphics g, Rectangle area)
		{
			int h = HeaderHeight;
			if (h == 0)
				return;
			Rectangle header = new Rectangle(1, 1, Width - 2, h);
			g.FillRectangle(SystemBrushes.Control, header);
			Region clip = g.Clip;
			g.SetClip(Rectangle.FromLTRB(area.Left, 1, area.Right, 1 + h));
			int x = area.Left - hScroll.Value;
			foreach (Column column in columnModel.Columns)
			{
				if (!column.Visible)
					continue;
				Rectangle r = new Rectangle(x, 1, column.Width, h);
				g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Top + 2, r.Right - 1, r.Bottom - 3);
				Rectangle text = Rectangle.Inflate(r, -4, 0);
				if (column.SortOrder != SortOrder.None)
				{
					int ax = r.Right - 12;
					int ay = r.Top + h / 2;
					Point[] arrow = column.SortOrder == SortOrder.Ascending
						? new Point[] { new Point(ax, ay + 2), new Point(ax + 8, ay + 2), new Point(ax + 4, ay - 2) }
						: new Point[] { new Point(ax, ay - 2), new Point(ax + 8, ay - 2), new Point(ax + 4, ay + 2) };
					g.FillPolygon(SystemBrushes.ControlDark, arrow);
					text.Width -= 12;
				}
				TextRenderer.DrawText(g, column.Text, HeaderFont, text, SystemColors.ControlText,
					Column.AlignmentFlags(column.HeaderAlignment) | TextFormatFlags.VerticalCenter |
					TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				x += column.Width;
			}
			g.Clip = clip;
			g.DrawLine(SystemPens.ControlDark, 1, h, Width - 2, h);
		}

		private void PaintRows(Graphics g, Rectangle area)
		{
			bool focused = ContainsFocus;
			bool showSelection = focused || !hideSelection;
			Color selBack = focused ? SystemColors.Highlight : SystemColors.ControlLight;
			Color selFore = focused ? SystemColors.HighlightText : SystemColors.ControlText;
			int columnsRight = area.Left - hScroll.Value + columnModel.VisibleColumnsWidth;
			using (Pen gridPen = new Pen(gridColor))
			{
				for (int i = 0; i < display.Count; i++)
				{
					DisplayRow d = display[i];
					int y = area.Top + d.Y - vScroll.Value;
					if (y + d.Height <= area.Top)
						continue;
					if (y >= area.Bottom)
						break;
					Row row = d.Row;
					Row selectionRow = d.IsSub ? (familyRowSelect ? tableModel.Rows[d.TopIndex] : null) : row;
					Rectangle rowRect = Rectangle.FromLTRB(area.Left, y, columnsRight, y + d.Height);
					if (row.BackColor != Color.Transparent && !row.BackColor.IsEmpty)
						using (Brush b = new SolidBrush(row.BackColor))
							g.FillRectangle(b, rowRect);
					bool rowSelected = selectionRow != null && showSelection && selectionRow.SelectedItems.Length > 0;
					if (rowSelected && fullRowSelect)
						using (Brush b = new SolidBrush(selBack))
							g.FillRectangle(b, rowRect);

					for (int c = 0; c < columnModel.Columns.Count; )
					{
						Cell cell = c < row.Cells.Count ? row.Cells[c] : null;
						int span = cell != null ? cell.ColSpan : 1;
						Column column = columnModel.Columns[c];
						if (!column.Visible)
						{
							c += span;
							continue;
						}
						Rectangle r = CellBounds(i, c);
						if (cell != null && r.Width > 0)
						{
							bool cellSelected = showSelection && (fullRowSelect ? rowSelected
								: (!d.IsSub && tableModel.Selections.Contains(cell)) || (d.IsSub && rowSelected));
							if (cellSelected && !fullRowSelect)
								using (Brush b = new SolidBrush(selBack))
									g.FillRectangle(b, r);
							else if (!cellSelected && !cell.BackColor.IsEmpty && cell.BackColor != Color.Transparent)
								using (Brush b = new SolidBrush(cell.BackColor))
									g.FillRectangle(b, r);
							Color fore = !cell.ForeColor.IsEmpty ? cell.ForeColor : !row.ForeColor.IsEmpty ? row.ForeColor : ForeColor;
							if (cellSelected)
								fore = selFore;
							if (!column.Enabled || !cell.Enabled)
								fore = SystemColors.GrayText;
							column.PaintCell(g, r, cell, cell.Font ?? Font, fore);
						}
						if (gridLines == GridLines.Columns || gridLines == GridLines.Both)
							g.DrawLine(gridPen, r.Right - 1, y, r.Right - 1, y + d.Height - 1);
						c += span;
					}

					bool drawRowLine = gridLines == GridLines.Rows || gridLines == GridLines.Both ||
						(gridLines == GridLines.RowsOnlyParent && (i + 1 >= display.Count || !display[i + 1].IsSub));
					if (drawRowLine)
						g.DrawLine(gridPen, area.Left, y + d.Height - 1, columnsRight - 1, y + d.Height - 1);

					if (showSelectionRectangle && focused && !d.IsSub && d.TopIndex == focusedRow)
					{
						Rectangle fr = fullRowSelect || focusedColumn < 0 || focusedColumn >= columnModel.Columns.Count
							? rowRect : CellBounds(i, CellIndexForColumn(row, focusedColumn));
						ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(fr, -1, -1));
					}
				}
			}
		}

		#endregion
	}
}
