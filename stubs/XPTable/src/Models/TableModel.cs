// Stand-in for the XPTable grid library: TableModel (the rows of a Table) and its Selection.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace XPTable.Models
{
	/// <summary>
	/// The rows a Table shows, their default height and the selection.
	/// </summary>
	public class TableModel : Component
	{
		internal const int DefaultRowHeight = 18;

		private readonly RowCollection rows;
		private readonly Selection selections;
		private int rowHeight = DefaultRowHeight;
		internal Table table;

		public TableModel()
		{
			rows = new RowCollection(this);
			selections = new Selection(this);
		}

		public RowCollection Rows
		{
			get { return rows; }
		}

		/// <summary>Height of rows that set none.</summary>
		public int RowHeight
		{
			get { return rowHeight; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");
				rowHeight = value;
				OnChanged();
			}
		}

		public Selection Selections
		{
			get { return selections; }
		}

		/// <summary>The table showing this model, or null.</summary>
		public Table Table
		{
			get { return table; }
		}

		internal void OnChanged()
		{
			if (table != null)
				table.OnModelChanged();
		}
	}

	/// <summary>
	/// The selected cells of a TableModel. Row and column arguments are indexes into the model's
	/// rows and into each row's cells; ranges are clipped to the cells that exist.
	/// </summary>
	public class Selection
	{
		private readonly TableModel model;
		private readonly HashSet<Cell> cells = new HashSet<Cell>();

		internal Selection(TableModel model)
		{
			this.model = model;
		}

		/// <summary>Selects one cell alone.</summary>
		public void SelectCell(int row, int column)
		{
			SelectCells(row, column, row, column);
		}

		/// <summary>Replaces the selection by the cells of the range (corners in any order).</summary>
		public void SelectCells(int row1, int column1, int row2, int column2)
		{
			HashSet<Cell> before = new HashSet<Cell>(cells);
			int[] old = SelectedIndicies;
			cells.Clear();
			AddRange(row1, column1, row2, column2);
			if (!cells.SetEquals(before))
				Changed(old);
		}

		/// <summary>Adds one cell to the selection.</summary>
		public void AddCell(int row, int column)
		{
			AddCells(row, column, row, column);
		}

		/// <summary>Adds the cells of the range to the selection.</summary>
		public void AddCells(int row1, int column1, int row2, int column2)
		{
			int count = cells.Count;
			int[] old = SelectedIndicies;
			AddRange(row1, column1, row2, column2);
			if (cells.Count != count)
				Changed(old);
		}

		/// <summary>Takes one cell out of the selection.</summary>
		public void RemoveCell(int row, int column)
		{
			Cell cell = CellAt(row, column);
			if (cell == null)
				return;
			int[] old = SelectedIndicies;
			if (cells.Remove(cell))
				Changed(old);
		}

		public void Clear()
		{
			if (cells.Count == 0)
				return;
			int[] old = SelectedIndicies;
			cells.Clear();
			Changed(old);
		}

		public bool IsCellSelected(int row, int column)
		{
			Cell cell = CellAt(row, column);
			return cell != null && cells.Contains(cell);
		}

		public bool IsRowSelected(int row)
		{
			if (row < 0 || row >= model.Rows.Count)
				return false;
			foreach (Cell cell in model.Rows[row].Cells)
				if (cells.Contains(cell))
					return true;
			return false;
		}

		/// <summary>The rows holding selected cells, in row order.</summary>
		public Row[] SelectedItems
		{
			get
			{
				List<Row> rows = new List<Row>();
				foreach (int index in SelectedIndicies)
					rows.Add(model.Rows[index]);
				return rows.ToArray();
			}
		}

		/// <summary>Indexes of the rows holding selected cells, ascending.</summary>
		public int[] SelectedIndicies
		{
			get
			{
				List<int> indexes = new List<int>();
				if (cells.Count == 0)
					return indexes.ToArray();
				for (int i = 0; i < model.Rows.Count; i++)
					if (IsRowSelected(i))
						indexes.Add(i);
				return indexes.ToArray();
			}
		}

		internal bool Contains(Cell cell)
		{
			return cells.Contains(cell);
		}

		internal void Forget(Row row)
		{
			bool removed = false;
			foreach (Cell cell in row.Cells)
				removed |= cells.Remove(cell);
			if (removed && model.table != null)
				model.table.OnSelectionChanged(null);
		}

		internal void Forget(Cell cell)
		{
			if (cells.Remove(cell) && model.table != null)
				model.table.OnSelectionChanged(null);
		}

		private Cell CellAt(int row, int column)
		{
			if (row < 0 || row >= model.Rows.Count)
				return null;
			Row r = model.Rows[row];
			if (column < 0 || column >= r.Cells.Count)
				return null;
			return r.Cells[column];
		}

		private void AddRange(int row1, int column1, int row2, int column2)
		{
			int top = Math.Max(0, Math.Min(row1, row2));
			int bottom = Math.Min(model.Rows.Count - 1, Math.Max(row1, row2));
			int left = Math.Max(0, Math.Min(column1, column2));
			int right = Math.Max(column1, column2);
			for (int r = top; r <= bottom; r++)
			{
				CellCollection rowCells = model.Rows[r].Cells;
				for (int c = left; c <= right && c < rowCells.Count; c++)
					cells.Add(rowCells[c]);
			}
		}

		private void Changed(int[] old)
		{
			if (model.table != null)
				model.table.OnSelectionChanged(old);
		}
	}
}
