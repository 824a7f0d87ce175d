// Stand-in for the Excel object model (see Application.cs): ranges of cells with their values and formats.
using System;

namespace Microsoft.Office.Interop.Excel
{
	internal enum RangeKind
	{
		Cells,
		Rows,
		Columns
	}

	/// <summary>
	/// A rectangle of cells from (Row1, Column1) to (Row2, Column2), rows and columns from 1; 0 as an end stands for
	/// the whole sheet in that direction (a whole row, a whole column). Values and formats are kept by the worksheet;
	/// reading a format gives the top left cell's.
	/// </summary>
	public class Range
	{
		private const int LastRow = 1048576;
		private const int LastColumn = 16384;

		private readonly Worksheet sheet;
		private readonly RangeKind kind;

		internal Range(Worksheet sheet, int row1, int column1, int row2, int column2, RangeKind kind)
		{
			this.sheet = sheet;
			Row1 = row1;
			Column1 = column1;
			Row2 = row2;
			Column2 = column2;
			this.kind = kind;
		}

		internal Worksheet Sheet => sheet;
		internal int Row1 { get; }
		internal int Column1 { get; }
		internal int Row2 { get; }
		internal int Column2 { get; }

		/// <summary>
		/// On Cells: the cell at (row, column) counted from this range's top left cell; on Rows: the whole row; on
		/// Columns: the whole column.
		/// </summary>
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				int first = Convert.ToInt32(RowIndex);
				if (kind == RangeKind.Rows)
					return new Range(sheet, Row1 + first - 1, 0, Row1 + first - 1, 0, RangeKind.Cells);
				if (kind == RangeKind.Columns)
					return new Range(sheet, 0, Column1 + first - 1, 0, Column1 + first - 1, RangeKind.Cells);
				int row = Row1 + first - 1, column = Column1 + Convert.ToInt32(ColumnIndex) - 1;
				return new Range(sheet, row, column, row, column, RangeKind.Cells);
			}
		}

		public Range EntireRow => new Range(sheet, Row1, 0, Row2 == 0 ? Row1 : Row2, 0, RangeKind.Cells);

		public Range EntireColumn => new Range(sheet, 0, Column1, 0, Column2 == 0 ? Column1 : Column2, RangeKind.Cells);

		/// <summary>
		/// One cell's value; for more cells an object[rows, columns] indexed from 1. Setting a single value sets every
		/// cell (the top left one of merged cells).
		/// </summary>
		public object Value2
		{
			get
			{
				if (Row1 == Row2 && Column1 == Column2)
					return sheet.GetValue(Row1, Column1);
				Array values = Array.CreateInstance(typeof(object), new int[] { Row2 - Row1 + 1, Column2 - Column1 + 1 }, new int[] { 1, 1 });
				for (int r = Row1; r <= Row2; r++)
					for (int c = Column1; c <= Column2; c++)
						values.SetValue(sheet.GetValue(r, c), r - Row1 + 1, c - Column1 + 1);
				return values;
			}
			set
			{
				bool merged = Convert.ToBoolean(MergeCells);
				for (int r = Row1; r <= Row2; r++)
					for (int c = Column1; c <= Column2; c++)
						sheet.SetValue(r, c, merged && (r != Row1 || c != Column1) ? null : value);
			}
		}

		public Font Font => new Font(this);

		public Interior Interior => new Interior(this);

		public Borders Borders => new Borders(this);

		public object MergeCells { get => Get("MergeCells") ?? false; set => Set("MergeCells", value); }

		public object HorizontalAlignment { get => Get("HorizontalAlignment") ?? XlHAlign.xlHAlignGeneral; set => Set("HorizontalAlignment", value); }

		public object VerticalAlignment { get => Get("VerticalAlignment") ?? XlVAlign.xlVAlignBottom; set => Set("VerticalAlignment", value); }

		public object WrapText { get => Get("WrapText") ?? false; set => Set("WrapText", value); }

		public object Orientation { get => Get("Orientation") ?? XlOrientation.xlHorizontal; set => Set("Orientation", value); }

		/// <summary>Height of the first row in points; setting it sets every row of the range.</summary>
		public object RowHeight
		{
			get => sheet.GetRowHeight(Math.Max(Row1, 1));
			set
			{
				for (int r = Math.Max(Row1, 1); r <= (Row2 == 0 ? Row1 : Row2); r++)
					sheet.SetRowHeight(r, Convert.ToDouble(value));
			}
		}

		/// <summary>Width of the first column in characters; setting it sets every column of the range.</summary>
		public object ColumnWidth
		{
			get => sheet.GetColumnWidth(Math.Max(Column1, 1));
			set
			{
				for (int c = Math.Max(Column1, 1); c <= (Column2 == 0 ? Column1 : Column2); c++)
					sheet.SetColumnWidth(c, Convert.ToDouble(value));
			}
		}

		/// <summary>Points from the sheet's left edge to the range's left edge.</summary>
		public object Left => sheet.ColumnLeft(Math.Max(Column1, 1));

		/// <summary>Width of the range in points.</summary>
		public object Width
		{
			get
			{
				double width = 0;
				for (int c = Math.Max(Column1, 1); c <= (Column2 == 0 ? LastColumn : Column2); c++)
					width += sheet.ColumnPoints(c);
				return width;
			}
		}

		/// <summary>
		/// Fits the range's columns to their longest text.
		/// </summary>
		public object AutoFit()
		{
			for (int c = Math.Max(Column1, 1); c <= (Column2 == 0 ? Column1 : Column2); c++)
				sheet.SetColumnWidth(c, Math.Max(1, sheet.LongestText(c) + 1));
			return true;
		}

		/// <summary>
		/// Draws the four outer borders of the range.
		/// </summary>
		public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
		{
			foreach (XlBordersIndex side in new[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight })
				Borders[side].LineStyle = LineStyle;
			return true;
		}

		internal object Get(string name)
		{
			return sheet.GetFormat(Row1, Column1, name);
		}

		internal void Set(string name, object value)
		{
			ForEachCell(Row1, Column1, Row2, Column2, delegate(int r, int c) { sheet.SetFormat(r, c, name, value); });
		}

		/// <summary>
		/// Visits the cells from (row1, column1) to (row2, column2); a whole row or column (0) is visited once, as
		/// the row's or column's own format.
		/// </summary>
		internal static void ForEachCell(int row1, int column1, int row2, int column2, Action<int, int> action)
		{
			for (int r = row1; r <= row2; r++)
				for (int c = column1; c <= column2; c++)
					action(r, c);
		}
	}

	/// <summary>
	/// The font of a range.
	/// </summary>
	public class Font
	{
		private readonly Range range;

		internal Font(Range range)
		{
			this.range = range;
		}

		public object Color { get => range.Get("Font.Color") ?? 0; set => range.Set("Font.Color", value); }
		public object Name { get => range.Get("Font.Name") ?? "Calibri"; set => range.Set("Font.Name", value); }
		public object Size { get => range.Get("Font.Size") ?? 11.0; set => range.Set("Font.Size", value); }
		public object Bold { get => range.Get("Font.Bold") ?? false; set => range.Set("Font.Bold", value); }
		public object Italic { get => range.Get("Font.Italic") ?? false; set => range.Set("Font.Italic", value); }
	}

	/// <summary>
	/// The fill of a range.
	/// </summary>
	public class Interior
	{
		private readonly Range range;

		internal Interior(Range range)
		{
			this.range = range;
		}

		public object Color { get => range.Get("Interior.Color") ?? 16777215; set => range.Set("Interior.Color", value); }
	}

	/// <summary>
	/// The borders of a range, by side.
	/// </summary>
	public class Borders
	{
		private readonly Range range;

		internal Borders(Range range)
		{
			this.range = range;
		}

		public Border this[XlBordersIndex Index] => new Border(range, Index);
	}

	/// <summary>
	/// One side of a range's borders. An edge is the edge of the range's outer cells; the inside borders are the left
	/// (top) edges of all but the first column (row).
	/// </summary>
	public class Border
	{
		private readonly Range range;
		private readonly XlBordersIndex index;

		internal Border(Range range, XlBordersIndex index)
		{
			this.range = range;
			this.index = index;
		}

		public object LineStyle
		{
			get
			{
				int row = index == XlBordersIndex.xlEdgeBottom ? range.Row2 : index == XlBordersIndex.xlInsideHorizontal ? range.Row1 + 1 : range.Row1;
				int column = index == XlBordersIndex.xlEdgeRight ? range.Column2 : index == XlBordersIndex.xlInsideVertical ? range.Column1 + 1 : range.Column1;
				return range.Sheet.GetFormat(row, column, Side(index)) ?? XlLineStyle.xlLineStyleNone;
			}
			set
			{
				int row1 = range.Row1, column1 = range.Column1, row2 = range.Row2, column2 = range.Column2;
				switch (index)
				{
					case XlBordersIndex.xlEdgeLeft: column2 = column1; break;
					case XlBordersIndex.xlEdgeRight: column1 = column2; break;
					case XlBordersIndex.xlEdgeTop: row2 = row1; break;
					case XlBordersIndex.xlEdgeBottom: row1 = row2; break;
					case XlBordersIndex.xlInsideVertical: column1++; break;
					case XlBordersIndex.xlInsideHorizontal: row1++; break;
				}
				Range.ForEachCell(row1, column1, row2, column2, delegate(int r, int c) { range.Sheet.SetFormat(r, c, Side(index), value); });
			}
		}

		private static string Side(XlBordersIndex index)
		{
			if (index == XlBordersIndex.xlInsideVertical)
				return "Border." + XlBordersIndex.xlEdgeLeft;
			if (index == XlBordersIndex.xlInsideHorizontal)
				return "Border." + XlBordersIndex.xlEdgeTop;
			return "Border." + index;
		}
	}
}
