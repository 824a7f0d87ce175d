// Stand-in for the XPTable grid library: Row, one line of a TableModel, with optional sub rows.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace XPTable.Models
{
	/// <summary>
	/// A line of cells. Cell i is drawn in column i. Sub rows are drawn right below their row and
	/// belong to it (selected with it when the table selects families).
	/// </summary>
	public class Row
	{
		private readonly CellCollection cells;
		private RowCollection subRows;
		private int height;
		private Color backColor = Color.Transparent;
		private Color foreColor = Color.Empty;
		internal RowCollection owner;

		public Row()
		{
			cells = new CellCollection(this);
		}

		/// <summary>
		/// A row of text cells, one per item (null items give empty cells).
		/// </summary>
		public Row(string[] items) : this()
		{
			foreach (string item in items)
				cells.Add(new Cell(item));
		}

		public Row(Cell[] cells) : this()
		{
			this.cells.AddRange(cells);
		}

		public CellCollection Cells
		{
			get { return cells; }
		}

		/// <summary>
		/// Rows shown below this one as part of its family.
		/// </summary>
		public RowCollection SubRows
		{
			get
			{
				if (subRows == null)
					subRows = new RowCollection(this);
				return subRows;
			}
		}

		internal bool HasSubRows
		{
			get { return subRows != null && subRows.Count > 0; }
		}

		/// <summary>The row this one is a sub row of, or null.</summary>
		public Row ParentRow
		{
			get { return owner == null ? null : owner.OwnerRow; }
		}

		/// <summary>Height in pixels; unset (0) uses the model's RowHeight.</summary>
		public int Height
		{
			get
			{
				if (height > 0)
					return height;
				TableModel model = TableModel;
				return model != null ? model.RowHeight : TableModel.DefaultRowHeight;
			}
			set
			{
				height = value;
				Changed();
			}
		}

		/// <summary>Background of the whole row; Color.Transparent leaves the table's.</summary>
		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; Changed(); }
		}

		/// <summary>Text colour; Color.Empty uses the table's.</summary>
		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; Changed(); }
		}

		public object Tag { get; set; }

		/// <summary>The model holding the row (for a sub row, its parent's), or null.</summary>
		public TableModel TableModel
		{
			get { return owner == null ? null : owner.Model; }
		}

		/// <summary>Position in the model's rows (for a sub row, in its parent's SubRows), or -1.</summary>
		public int Index
		{
			get { return owner == null ? -1 : owner.IndexOf(this); }
		}

		/// <summary>The selected cells of this row.</summary>
		public Cell[] SelectedItems
		{
			get
			{
				List<Cell> selected = new List<Cell>();
				TableModel model = TableModel;
				if (model != null)
					foreach (Cell cell in cells)
						if (model.Selections.Contains(cell))
							selected.Add(cell);
				return selected.ToArray();
			}
		}

		internal void Changed()
		{
			TableModel model = TableModel;
			if (model != null)
				model.OnChanged();
		}
	}
}
