// Stand-in for the Excel object model (see Application.cs): a workbook read from an .xlsx file with
// DocumentFormat.OpenXml, and its worksheets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using S = DocumentFormat.OpenXml.Spreadsheet;
using Xdr = DocumentFormat.OpenXml.Drawing.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// A workbook: its sheets, read once when it is opened.
	/// </summary>
	public class Workbook
	{
		private readonly List<Worksheet> sheets = new List<Worksheet>();
		private readonly int activeTab;

		internal Workbook(Application application, string path)
		{
			Application = application;
			Name = Path.GetFileName(path);
			using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
			{
				WorkbookPart part = document.WorkbookPart;
				string[] strings = part.SharedStringTablePart == null ? new string[0]
					: part.SharedStringTablePart.SharedStringTable.Elements<S.SharedStringItem>().Select(i => i.InnerText).ToArray();
				S.Stylesheet styles = part.WorkbookStylesPart == null ? null : part.WorkbookStylesPart.Stylesheet;
				foreach (S.Sheet sheet in part.Workbook.Sheets.Elements<S.Sheet>())
					sheets.Add(new Worksheet(this, sheet.Name, (WorksheetPart)part.GetPartById(sheet.Id), strings, styles));
				S.WorkbookView view = part.Workbook.BookViews == null ? null : part.Workbook.BookViews.GetFirstChild<S.WorkbookView>();
				activeTab = view != null && view.ActiveTab != null ? (int)view.ActiveTab.Value : 0;
			}
		}

		public Application Application { get; }

		public string Name { get; }

		/// <summary>
		/// The sheet that was active when the workbook was saved.
		/// </summary>
		public object ActiveSheet => sheets.Count == 0 ? null : sheets[Math.Min(activeTab, sheets.Count - 1)];
	}

	/// <summary>
	/// A worksheet: cell values, column widths, row heights, per-cell formats (the borders read from the file, the
	/// rest as set through ranges) and the drawing's shapes.
	/// </summary>
	public class Worksheet
	{
		/// <summary>Points per English Metric Unit of DrawingML.</summary>
		private const double EmuPerPoint = 12700.0;

		private readonly Dictionary<long, object> values = new Dictionary<long, object>();
		private readonly Dictionary<string, object> formats = new Dictionary<string, object>();
		private readonly Dictionary<int, double> columnWidths = new Dictionary<int, double>();
		private readonly Dictionary<int, double> rowHeights = new Dictionary<int, double>();
		private readonly double defaultColumnWidth = 9.140625;
		private readonly double defaultRowHeight = 15;
		private readonly Shapes shapes;

		internal Worksheet(Workbook book, string name, WorksheetPart part, string[] strings, S.Stylesheet styles)
		{
			Application = book.Application;
			Name = name;
			shapes = new Shapes(this);
			S.Worksheet sheet = part.Worksheet;
			S.SheetFormatProperties format = sheet.GetFirstChild<S.SheetFormatProperties>();
			if (format != null && format.DefaultRowHeight != null)
				defaultRowHeight = format.DefaultRowHeight.Value;
			if (format != null && format.DefaultColumnWidth != null)
				defaultColumnWidth = format.DefaultColumnWidth.Value;
			foreach (S.Column column in sheet.Descendants<S.Column>())
				if (column.Width != null)
					for (uint c = column.Min.Value; c <= column.Max.Value && c <= 16384; c++)
						columnWidths[(int)c] = column.Width.Value;
			foreach (S.Row row in sheet.Descendants<S.Row>())
			{
				if (row.Height != null && row.RowIndex != null)
					rowHeights[(int)row.RowIndex.Value] = row.Height.Value;
				foreach (S.Cell cell in row.Elements<S.Cell>())
					ReadCell(cell, strings, styles);
			}
			if (part.DrawingsPart != null && part.DrawingsPart.WorksheetDrawing != null)
				foreach (OpenXmlElement anchor in part.DrawingsPart.WorksheetDrawing.ChildElements)
					ReadAnchor(anchor);
			shapes.ConnectAll();
		}

		public Application Application { get; }

		public string Name { get; }

		public Shapes Shapes => shapes;

		public bool ProtectContents { get; private set; }

		/// <summary>All cells: Cells[row, column] is one cell.</summary>
		public Range Cells => new Range(this, 1, 1, 0, 0, RangeKind.Cells);

		/// <summary>All rows: Rows[row, Missing] is one whole row.</summary>
		public Range Rows => new Range(this, 1, 1, 0, 0, RangeKind.Rows);

		/// <summary>All columns: Columns[column, Missing] is one whole column.</summary>
		public Range Columns => new Range(this, 1, 1, 0, 0, RangeKind.Columns);

		/// <summary>
		/// The range from Cell1 to Cell2: each an A1 reference ("B3", "A1:C2") or a Range; Cell2 may be missing.
		/// </summary>
		public Range get_Range(object Cell1, object Cell2)
		{
			Range first = ToRange(Cell1);
			Range second = Cell2 == null || Cell2 is System.Reflection.Missing ? first : ToRange(Cell2);
			return new Range(this, Math.Min(first.Row1, second.Row1), Math.Min(first.Column1, second.Column1),
				Math.Max(first.Row2, second.Row2), Math.Max(first.Column2, second.Column2), RangeKind.Cells);
		}

		/// <summary>
		/// Protects the contents; the first argument is the password (the import passes its flag there).
		/// </summary>
		public void Protect(object Password, object DrawingObjects, object Contents, object Scenarios, object UserInterfaceOnly,
			object AllowFormattingCells, object AllowFormattingColumns, object AllowFormattingRows, object AllowInsertingColumns,
			object AllowInsertingRows, object AllowInsertingHyperlinks, object AllowDeletingColumns, object AllowDeletingRows,
			object AllowSorting, object AllowFiltering, object AllowUsingPivotTables)
		{
			ProtectContents = true;
		}

		#region Cells, sizes and formats

		private static long Key(int row, int column)
		{
			return ((long)row << 16) | (uint)column;
		}

		internal object GetValue(int row, int column)
		{
			object value;
			return values.TryGetValue(Key(row, column), out value) ? value : null;
		}

		internal void SetValue(int row, int column, object value)
		{
			if (value == null)
				values.Remove(Key(row, column));
			else
				values[Key(row, column)] = value;
		}

		/// <summary>
		/// The format of a cell: its own, else its row's, else its column's (row or column 0 stands for all).
		/// </summary>
		internal object GetFormat(int row, int column, string name)
		{
			object value;
			if (formats.TryGetValue(row + "," + column + "," + name, out value) || formats.TryGetValue(row + ",0," + name, out value)
				|| formats.TryGetValue("0," + column + "," + name, out value))
				return value;
			return null;
		}

		internal void SetFormat(int row, int column, string name, object value)
		{
			formats[row + "," + column + "," + name] = value;
		}

		/// <summary>Width of a column in characters.</summary>
		internal double GetColumnWidth(int column)
		{
			double width;
			return columnWidths.TryGetValue(column, out width) ? width : defaultColumnWidth;
		}

		internal void SetColumnWidth(int column, double width)
		{
			columnWidths[column] = width;
		}

		internal double GetRowHeight(int row)
		{
			double height;
			return rowHeights.TryGetValue(row, out height) ? height : defaultRowHeight;
		}

		internal void SetRowHeight(int row, double height)
		{
			rowHeights[row] = height;
		}

		/// <summary>
		/// Points from the sheet's left edge to the left edge of a column: a width of w characters is
		/// Truncate((256 w + 18) / 256 * 7) pixels of the default font, three quarters of a point each.
		/// </summary>
		internal double ColumnLeft(int column)
		{
			double left = 0;
			for (int c = 1; c < column; c++)
				left += ColumnPoints(c);
			return left;
		}

		internal double ColumnPoints(int column)
		{
			return Math.Truncate((256 * GetColumnWidth(column) + 18) / 256 * 7) * 0.75;
		}

		internal double RowTop(int row)
		{
			double top = 0;
			for (int r = 1; r < row; r++)
				top += GetRowHeight(r);
			return top;
		}

		/// <summary>
		/// The largest number of characters in a column's cells.
		/// </summary>
		internal int LongestText(int column)
		{
			int longest = 0;
			foreach (KeyValuePair<long, object> entry in values)
				if ((int)(entry.Key & 0xFFFF) == column)
					longest = Math.Max(longest, Convert.ToString(entry.Value, CultureInfo.CurrentCulture).Length);
			return longest;
		}

		#endregion

		#region Reading the file

		private void ReadCell(S.Cell cell, string[] strings, S.Stylesheet styles)
		{
			int row, column;
			if (cell.CellReference == null || !ParseReference(cell.CellReference.Value, out row, out column))
				return;
			string text = cell.CellValue == null ? null : cell.CellValue.Text;
			string type = cell.DataType == null ? "n" : cell.DataType.InnerText;
			if (type == "inlineStr" && cell.InlineString != null)
				SetValue(row, column, cell.InlineString.InnerText);
			else if (text != null)
				SetValue(row, column, type == "s" ? strings[int.Parse(text, CultureInfo.InvariantCulture)]
					: type == "b" ? text == "1" : type == "n" ? double.Parse(text, CultureInfo.InvariantCulture) : (object)text);
			if (cell.StyleIndex == null || styles == null || styles.CellFormats == null || styles.Borders == null)
				return;
			S.CellFormat cellFormat = styles.CellFormats.Elements<S.CellFormat>().ElementAtOrDefault((int)cell.StyleIndex.Value);
			if (cellFormat == null || cellFormat.BorderId == null)
				return;
			S.Border border = styles.Borders.Elements<S.Border>().ElementAtOrDefault((int)cellFormat.BorderId.Value);
			if (border == null)
				return;
			SetFormat(row, column, "Border." + XlBordersIndex.xlEdgeLeft, LineStyle(border.LeftBorder));
			SetFormat(row, column, "Border." + XlBordersIndex.xlEdgeRight, LineStyle(border.RightBorder));
			SetFormat(row, column, "Border." + XlBordersIndex.xlEdgeTop, LineStyle(border.TopBorder));
			SetFormat(row, column, "Border." + XlBordersIndex.xlEdgeBottom, LineStyle(border.BottomBorder));
		}

		/// <summary>
		/// Excel's line style of a border side of the file: none when the side has no style.
		/// </summary>
		private static XlLineStyle LineStyle(S.BorderPropertiesType side)
		{
			string style = side == null || side.Style == null ? "none" : side.Style.InnerText;
			switch (style)
			{
				case "none": return XlLineStyle.xlLineStyleNone;
				case "dashed": case "mediumDashed": return XlLineStyle.xlDash;
				case "dotted": case "hair": return XlLineStyle.xlDot;
				case "double": return XlLineStyle.xlDouble;
				case "dashDot": case "mediumDashDot": return XlLineStyle.xlDashDot;
				case "dashDotDot": case "mediumDashDotDot": return XlLineStyle.xlDashDotDot;
				case "slantDashDot": return XlLineStyle.xlSlantDashDot;
				default: return XlLineStyle.xlContinuous;
			}
		}

		/// <summary>
		/// Parses an A1 reference ("B3", "$B$3") into a row and a column (both from 1).
		/// </summary>
		internal static bool ParseReference(string reference, out int row, out int column)
		{
			row = column = 0;
			int i = 0;
			reference = reference.Replace("$", "").ToUpperInvariant();
			for (; i < reference.Length && char.IsLetter(reference[i]); i++)
				column = column * 26 + (reference[i] - 'A' + 1);
			return column > 0 && int.TryParse(reference.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out row) && row > 0;
		}

		private Range ToRange(object cell)
		{
			if (cell is Range)
				return (Range)cell;
			string[] ends = Convert.ToString(cell, CultureInfo.InvariantCulture).Split(':');
			int row1, column1, row2, column2;
			if (!ParseReference(ends[0], out row1, out column1) || !ParseReference(ends[ends.Length - 1], out row2, out column2))
				throw new ArgumentException("Not a cell reference: " + cell);
			return new Range(this, row1, column1, row2, column2, RangeKind.Cells);
		}

		/// <summary>
		/// Reads one anchor of the drawing: its position (from the cell markers or the absolute position) and the
		/// shape it holds.
		/// </summary>
		private void ReadAnchor(OpenXmlElement anchor)
		{
			OpenXmlElement element = anchor.ChildElements.FirstOrDefault(e => e is Xdr.Shape || e is Xdr.ConnectionShape
				|| e is Xdr.GroupShape || e is Xdr.Picture || e is Xdr.GraphicFrame);
			if (element == null)
				return;
			double left, top, right, bottom;
			Xdr.FromMarker from = anchor.GetFirstChild<Xdr.FromMarker>();
			Xdr.Extent extent = anchor.GetFirstChild<Xdr.Extent>();
			Xdr.Position position = anchor.GetFirstChild<Xdr.Position>();
			if (from != null)
				MarkerPoint(from.ColumnId.Text, from.ColumnOffset.Text, from.RowId.Text, from.RowOffset.Text, out left, out top);
			else if (position != null)
			{
				left = position.X.Value / EmuPerPoint;
				top = position.Y.Value / EmuPerPoint;
			}
			else
				return;
			Xdr.ToMarker to = anchor.GetFirstChild<Xdr.ToMarker>();
			if (to != null)
				MarkerPoint(to.ColumnId.Text, to.ColumnOffset.Text, to.RowId.Text, to.RowOffset.Text, out right, out bottom);
			else if (extent != null)
			{
				right = left + extent.Cx.Value / EmuPerPoint;
				bottom = top + extent.Cy.Value / EmuPerPoint;
			}
			else
				return;
			Xdr.NonVisualDrawingProperties properties = element.Descendants<Xdr.NonVisualDrawingProperties>().FirstOrDefault();
			if (properties == null)
				return;
			Shape shape = new Shape(this, (int)properties.Id.Value, properties.Name, properties.Description,
				(float)left, (float)top, (float)(right - left), (float)(bottom - top));
			if (element is Xdr.ConnectionShape)
			{
				shape.AutoShapeType = Core.MsoAutoShapeType.msoShapeMixed;
				shape.Connector = Core.MsoTriState.msoTrue;
				DocumentFormat.OpenXml.Drawing.StartConnection start = element.Descendants<DocumentFormat.OpenXml.Drawing.StartConnection>().FirstOrDefault();
				DocumentFormat.OpenXml.Drawing.EndConnection end = element.Descendants<DocumentFormat.OpenXml.Drawing.EndConnection>().FirstOrDefault();
				shape.BeginId = start == null ? -1 : (int)start.Id.Value;
				shape.EndId = end == null ? -1 : (int)end.Id.Value;
			}
			else if (element is Xdr.Shape)
			{
				DocumentFormat.OpenXml.Drawing.PresetGeometry geometry = element.Descendants<DocumentFormat.OpenXml.Drawing.PresetGeometry>().FirstOrDefault();
				shape.AutoShapeType = Shapes.AutoShapeTypeOf(geometry == null || geometry.Preset == null ? null : geometry.Preset.InnerText);
			}
			shapes.Add(shape);
		}

		/// <summary>
		/// The point of a cell marker: the column's left edge (row's top) plus the offset in EMU.
		/// </summary>
		private void MarkerPoint(string column, string columnOffset, string row, string rowOffset, out double x, out double y)
		{
			x = ColumnLeft(int.Parse(column, CultureInfo.InvariantCulture) + 1) + long.Parse(columnOffset, CultureInfo.InvariantCulture) / EmuPerPoint;
			y = RowTop(int.Parse(row, CultureInfo.InvariantCulture) + 1) + long.Parse(rowOffset, CultureInfo.InvariantCulture) / EmuPerPoint;
		}

		#endregion
	}
}
