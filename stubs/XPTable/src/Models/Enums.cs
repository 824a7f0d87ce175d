// Stand-in for the XPTable grid library: small value types of XPTable.Models.
using System;

namespace XPTable.Models
{
	/// <summary>
	/// Which grid lines a Table draws.
	/// </summary>
	public enum GridLines
	{
		None,
		Columns,
		Rows,
		Both,
		/// <summary>Horizontal lines only above top-level rows, none between a row and its sub rows.</summary>
		RowsOnlyParent
	}

	/// <summary>
	/// Horizontal alignment of a column's cells or header.
	/// </summary>
	public enum ColumnAlignment
	{
		Left,
		Center,
		Right
	}

	/// <summary>
	/// A row and column index pair.
	/// </summary>
	public struct CellPos
	{
		public static readonly CellPos Empty = new CellPos(-1, -1);

		private int row;
		private int column;

		public CellPos(int row, int column)
		{
			this.row = row;
			this.column = column;
		}

		public int Row
		{
			get { return row; }
		}

		public int Column
		{
			get { return column; }
		}

		public bool IsEmpty
		{
			get { return row < 0 || column < 0; }
		}
	}

	/// <summary>
	/// Kept for callers that bind a data source; this stand-in binds none, so the binder maps nothing.
	/// </summary>
	public class DataSourceColumnBinder
	{
	}
}
