// Stand-in for the XPTable grid library: the cell comparers of XPTable.Sorting.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Sorting
{
	/// <summary>
	/// Compares two cells of the sort column in ascending order; the table reverses the result for
	/// a descending sort. A column names its comparer type through Column.Comparer; the type needs
	/// a (TableModel, int, SortOrder) constructor.
	/// </summary>
	public abstract class ComparerBase : IComparer
	{
		private readonly TableModel tableModel;
		private readonly int column;
		private readonly SortOrder sortOrder;

		protected ComparerBase(TableModel tableModel, int column, SortOrder sortOrder)
		{
			this.tableModel = tableModel;
			this.column = column;
			this.sortOrder = sortOrder;
		}

		public TableModel TableModel
		{
			get { return tableModel; }
		}

		public int SortColumn
		{
			get { return column; }
		}

		public SortOrder SortOrder
		{
			get { return sortOrder; }
		}

		/// <summary>
		/// Compares two cells (either may be null: nulls come first).
		/// </summary>
		public virtual int Compare(object a, object b)
		{
			Cell cell1 = a as Cell;
			Cell cell2 = b as Cell;
			if (cell1 == null && cell2 == null)
				return 0;
			if (cell1 == null)
				return -1;
			if (cell2 == null)
				return 1;
			return CompareCells(cell1, cell2);
		}

		protected abstract int CompareCells(Cell cell1, Cell cell2);
	}

	/// <summary>Orders cells by text, ignoring case.</summary>
	public class TextComparer : ComparerBase
	{
		public TextComparer(TableModel tableModel, int column, SortOrder sortOrder)
			: base(tableModel, column, sortOrder)
		{
		}

		protected override int CompareCells(Cell cell1, Cell cell2)
		{
			return string.Compare(cell1.Text, cell2.Text, StringComparison.CurrentCultureIgnoreCase);
		}
	}

	/// <summary>Orders cells by number: Data when it is numeric, else the parsed Text; others last.</summary>
	public class NumberComparer : ComparerBase
	{
		public NumberComparer(TableModel tableModel, int column, SortOrder sortOrder)
			: base(tableModel, column, sortOrder)
		{
		}

		protected override int CompareCells(Cell cell1, Cell cell2)
		{
			decimal? n1 = NumberColumn.ToNumber(cell1);
			decimal? n2 = NumberColumn.ToNumber(cell2);
			if (n1 == null && n2 == null)
				return 0;
			if (n1 == null)
				return 1;
			if (n2 == null)
				return -1;
			return n1.Value.CompareTo(n2.Value);
		}
	}

	/// <summary>Orders unchecked cells before checked ones.</summary>
	public class CheckBoxComparer : ComparerBase
	{
		public CheckBoxComparer(TableModel tableModel, int column, SortOrder sortOrder)
			: base(tableModel, column, sortOrder)
		{
		}

		protected override int CompareCells(Cell cell1, Cell cell2)
		{
			return cell1.Checked.CompareTo(cell2.Checked);
		}
	}

	/// <summary>Orders colour cells by their ARGB value.</summary>
	public class ColorComparer : ComparerBase
	{
		public ColorComparer(TableModel tableModel, int column, SortOrder sortOrder)
			: base(tableModel, column, sortOrder)
		{
		}

		protected override int CompareCells(Cell cell1, Cell cell2)
		{
			int c1 = cell1.Data is Color ? ((Color)cell1.Data).ToArgb() : 0;
			int c2 = cell2.Data is Color ? ((Color)cell2.Data).ToArgb() : 0;
			return c1.CompareTo(c2);
		}
	}
}
