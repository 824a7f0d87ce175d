// Stand-in for the xlsgen engine, a native commercial library (COM type library "xlsgen") that no registry
// serves. Only the members the analysis reports call. Cells, styles, row heights, column widths, hyperlinks and
// sheet settings are kept as the reports set them and written by Close() as a real binary .xls workbook through
// NPOI (HSSF). The library's COM interfaces are given as classes of the same names.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace xlsgen
{
	/// <summary>
	/// Keeps a workbook in memory as plain collections and writes it once, when Close is called.
	/// Each sheet maps a cell key of row &lt;&lt; 16 | column to the cell's value, style and link.
	/// Rows and columns are 1-based, and a column must stay below 65536 or its key collides with
	/// the next row. The writer splits the key and subtracts one for NPOI's 0-based indexes. Style
	/// settings are nullable, and Over copies only the ones that are set. So IXlsRange.Apply layers
	/// a range's style over a copy of each cell's style, and a later range wins where ranges
	/// overlap. On Close, XlsWriter reuses one cell format per distinct style Key. A colour missing
	/// from the palette gets the next free index, counting down from 0x3F to 0x09; after that it
	/// gets the nearest palette colour.
	/// </summary>
	public enum enumBorderStyle { bsNone, bsSolid }

	public enum enumPattern { patNone, patSolid }

	public enum enumUnderline { ulNone, ulSingle }

	public enum enumHorizontalAlignment { haGeneral, haLeft, haCenter, haRight }

	public enum enumVerticalAlignment { vaTop, vaCenter, vaBottom }

	/// <summary>
	/// Starts the engine (the library's exported Start function).
	/// </summary>
	public static class Engine
	{
		public static IXlsEngine Start()
		{
			return new IXlsEngine();
		}
	}

	public class IXlsEngine
	{
		/// <summary>A new workbook that Close() writes to the file.</summary>
		public IXlsWorkbook New(string file)
		{
			return new IXlsWorkbook(file);
		}
	}

	public class XlsSummaryProperties
	{
		public string ApplicationName;
		public string Author;
		public string DocumentTitle;
	}

	public class XlsWorkbookProperties
	{
		public readonly XlsSummaryProperties SummaryProperties = new XlsSummaryProperties();
	}

	public class IXlsWorkbook
	{
		private readonly string file;
		private readonly List<IXlsWorksheet> sheets = new List<IXlsWorksheet>();
		public readonly XlsWorkbookProperties Properties = new XlsWorkbookProperties();

		internal IXlsWorkbook(string file)
		{
			this.file = file;
		}

		public IXlsWorksheet AddWorksheet(string name)
		{
			IXlsWorksheet sheet = new IXlsWorksheet(name);
			sheets.Add(sheet);
			return sheet;
		}

		/// <summary>
		/// Writes the workbook: sheets in the order they were added, then the summary properties.
		/// </summary>
		public void Close()
		{
			HSSFWorkbook wb = new HSSFWorkbook();
			XlsWriter writer = new XlsWriter(wb);
			foreach (IXlsWorksheet sheet in sheets)
				writer.Write(sheet);
			wb.CreateInformationProperties();
			wb.SummaryInformation.ApplicationName = Properties.SummaryProperties.ApplicationName;
			wb.SummaryInformation.Author = Properties.SummaryProperties.Author;
			wb.SummaryInformation.Title = Properties.SummaryProperties.DocumentTitle;
			using (FileStream stream = File.Create(file))
				wb.Write(stream);
		}
	}

	public class XlsPageSetup
	{
		public string PaperSize;
		public int PageOrientation;
	}

	public class XlsLockProperties
	{
		public int Content;
	}

	internal class XlsCell
	{
		public object Value;
		public IXlsStyle Style = new IXlsStyle();
		public IXlsHyperlink Link;
	}

	public class IXlsWorksheet
	{
		internal readonly SortedDictionary<long, XlsCell> Cells = new SortedDictionary<long, XlsCell>();
		internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>();
		internal readonly Dictionary<int, double> ColWidths = new Dictionary<int, double>();
		internal readonly HashSet<int> Hidden = new HashSet<int>();
		internal readonly HashSet<int> AutoFit = new HashSet<int>();
		public string Name;
		public int Zoom = 100;
		public readonly XlsPageSetup PageSetup = new XlsPageSetup();
		public readonly XlsLockProperties LockProperties = new XlsLockProperties();

		internal IXlsWorksheet(string name)
		{
			Name = name;
		}

		internal XlsCell Cell(int row, int column)
		{
			long key = ((long)row << 16) | (uint)column;
			XlsCell cell;
			if (!Cells.TryGetValue(key, out cell))
				Cells[key] = cell = new XlsCell();
			return cell;
		}

		public IXlsStyle NewStyle()
		{
			return new IXlsStyle();
		}

		/// <summary>A range of cells given as "B3" or "B3:D7".</summary>
		public IXlsRange NewRange(string range)
		{
			return new IXlsRange(this, range);
		}

		public void set_Label(int row, int column, string text)
		{
			Cell(row, column).Value = text;
		}

		public void set_Float(int row, int column, double value)
		{
			Cell(row, column).Value = value;
		}

		public void set_Number(int row, int column, int value)
		{
			Cell(row, column).Value = (double)value;
		}

		public void set_RowHeight(int row, double points)
		{
			RowHeights[row] = points;
		}

		public void set_ColWidth(int column, double characters)
		{
			ColWidths[column] = characters;
		}

		public IXlsHyperlink NewHyperlink()
		{
			return new IXlsHyperlink();
		}

		/// <summary>The cell shows the link's label and follows it.</summary>
		public void set_Hyperlink(int row, int column, IXlsHyperlink link)
		{
			XlsCell cell = Cell(row, column);
			cell.Value = link.Label;
			cell.Link = link;
		}

		public string get_CellToRangeAX(int row, int column)
		{
			return ColumnName(column) + row;
		}

		public string get_AreaToRangeAXAX(int row1, int column1, int row2, int column2)
		{
			return get_CellToRangeAX(row1, column1) + ":" + get_CellToRangeAX(row2, column2);
		}

		/// <summary>The columns that the range spans.</summary>
		public IXlsWorksheetColumns get_Columns(string range)
		{
			int r1, c1, r2, c2;
			ParseRange(range, out r1, out c1, out r2, out c2);
			return new IXlsWorksheetColumns(this, c1, c2);
		}

		internal static string ColumnName(int column)
		{
			string name = "";
			for (; column > 0; column = (column - 1) / 26)
				name = (char)('A' + (column - 1) % 26) + name;
			return name;
		}

		internal static void ParseRange(string range, out int row1, out int column1, out int row2, out int column2)
		{
			string[] ends = range.Split(':');
			ParseCell(ends[0], out row1, out column1);
			if (ends.Length > 1)
				ParseCell(ends[1], out row2, out column2);
			else
			{
				row2 = row1;
				column2 = column1;
			}
		}

		static void ParseCell(string cell, out int row, out int column)
		{
			int i = 0;
			column = 0;
			for (; i < cell.Length && char.IsLetter(cell[i]); i++)
				column = column * 26 + (char.ToUpperInvariant(cell[i]) - 'A' + 1);
			row = int.Parse(cell.Substring(i));
		}
	}

	public class IXlsWorksheetColumns
	{
		private readonly IXlsWorksheet sheet;
		private readonly int first, last;

		internal IXlsWorksheetColumns(IXlsWorksheet sheet, int first, int last)
		{
			this.sheet = sheet;
			this.first = first;
			this.last = last;
		}

		/// <summary>1: the columns get the width of their longest text when the book is written.</summary>
		public int AutoFit
		{
			set { for (int c = first; c <= last; c++) if (value != 0) sheet.AutoFit.Add(c); else sheet.AutoFit.Remove(c); }
		}

		public int Hide
		{
			set { for (int c = first; c <= last; c++) if (value != 0) sheet.Hidden.Add(c); else sheet.Hidden.Remove(c); }
		}
	}

	/// <summary>
	/// Cells of a sheet with a style of their own: Apply() lays the style's set properties over each cell's style.
	/// </summary>
	public class IXlsRange
	{
		private readonly IXlsWorksheet sheet;
		private readonly string range;
		public readonly IXlsStyle Style = new IXlsStyle();

		internal IXlsRange(IXlsWorksheet sheet, string range)
		{
			this.sheet = sheet;
			this.range = range;
		}

		public void Apply()
		{
			int r1, c1, r2, c2;
			IXlsWorksheet.ParseRange(range, out r1, out c1, out r2, out c2);
			for (int r = r1; r <= r2; r++)
				for (int c = c1; c <= c2; c++)
				{
					XlsCell cell = sheet.Cell(r, c);
					cell.Style = cell.Style.Duplicate();
					cell.Style.Over(Style);
				}
		}
	}

	public class IXlsHyperlink
	{
		public string Label;
		public string FileTarget;
		public int RenderAsHyperlink;
		internal string Anchor;

		/// <summary>The link goes to a cell of a sheet of the same book.</summary>
		public void CellAnchor(string sheet, int row, int column)
		{
			Anchor = "'" + sheet + "'!" + IXlsWorksheet.ColumnName(column) + row;
		}
	}

	/// <summary>
	/// A cell format. Each property is unset until it is given a value; unset properties read as their default.
	/// </summary>
	public class IXlsStyle
	{
		public readonly XlsFont Font = new XlsFont();
		public readonly XlsAlignment Alignment = new XlsAlignment();
		public readonly XlsPattern Pattern = new XlsPattern();
		public readonly XlsBorders Borders = new XlsBorders();

		public IXlsStyle Duplicate()
		{
			IXlsStyle copy = new IXlsStyle();
			copy.Over(this);
			return copy;
		}

		internal void Over(IXlsStyle s)
		{
			Font.Over(s.Font);
			Alignment.Over(s.Alignment);
			Pattern.Over(s.Pattern);
			Borders.Top.Over(s.Borders.Top);
			Borders.Left.Over(s.Borders.Left);
			Borders.Right.Over(s.Borders.Right);
			Borders.Bottom.Over(s.Borders.Bottom);
		}

		internal string Key
		{
			get { return Font.Key + "|" + Alignment.Key + "|" + Pattern.Key + "|" + Borders.Key; }
		}
	}

	public class XlsFont
	{
		internal string name;
		internal int? size, bold, italic, color;
		internal enumUnderline? underlined;

		public string Name { get { return name; } set { name = value; } }
		public int Size { get { return size ?? 10; } set { size = value; } }
		public int Bold { get { return bold ?? 0; } set { bold = value; } }
		public int Italic { get { return italic ?? 0; } set { italic = value; } }
		public int Color { get { return color ?? 0; } set { color = value; } }
		public enumUnderline Underlined { get { return underlined ?? enumUnderline.ulNone; } set { underlined = value; } }

		internal void Over(XlsFont f)
		{
			name = f.name ?? name; size = f.size ?? size; bold = f.bold ?? bold; italic = f.italic ?? italic;
			color = f.color ?? color; underlined = f.underlined ?? underlined;
		}

		internal string Key
		{
			get { return Name + "," + Size + "," + Bold + "," + Italic + "," + Color + "," + Underlined; }
		}
	}

	public class XlsAlignment
	{
		internal enumHorizontalAlignment? horizontal;
		internal enumVerticalAlignment? vertical;
		internal int? orientation, wrap;

		public enumHorizontalAlignment Horizontal { get { return horizontal ?? enumHorizontalAlignment.haGeneral; } set { horizontal = value; } }
		public enumVerticalAlignment Vertical { get { return vertical ?? enumVerticalAlignment.vaBottom; } set { vertical = value; } }
		/// <summary>Text rotation in degrees.</summary>
		public int Orientation { get { return orientation ?? 0; } set { orientation = value; } }
		public int Wrap { get { return wrap ?? 0; } set { wrap = value; } }

		internal void Over(XlsAlignment a)
		{
			horizontal = a.horizontal ?? horizontal; vertical = a.vertical ?? vertical;
			orientation = a.orientation ?? orientation; wrap = a.wrap ?? wrap;
		}

		internal string Key
		{
			get { return Horizontal + "," + Vertical + "," + Orientation + "," + Wrap; }
		}
	}

	public class XlsPattern
	{
		internal enumPattern? pattern;
		internal int? background;

		/// <summary>Unset, it is solid once a background colour is given: a cell given one is filled with it.</summary>
		public enumPattern Pattern { get { return pattern ?? (background != null ? enumPattern.patSolid : enumPattern.patNone); } set { pattern = value; } }
		/// <summary>0xRRGGBB.</summary>
		public int BackgroundColor { get { return background ?? 0xFFFFFF; } set { background = value; } }

		internal void Over(XlsPattern p)
		{
			pattern = p.pattern ?? pattern; background = p.background ?? background;
		}

		internal string Key
		{
			get { return Pattern + "," + BackgroundColor; }
		}
	}

	public class XlsBorder
	{
		internal enumBorderStyle? style;
		internal int? color;

		public enumBorderStyle Style { get { return style ?? enumBorderStyle.bsNone; } set { style = value; } }
		public int Color { get { return color ?? 0; } set { color = value; } }

		internal void Over(XlsBorder b)
		{
			style = b.style ?? style; color = b.color ?? color;
		}

		internal string Key
		{
			get { return Style + "," + Color; }
		}
	}

	public class XlsBorders
	{
		public readonly XlsBorder Top = new XlsBorder(), Left = new XlsBorder(), Right = new XlsBorder(), Bottom = new XlsBorder();

		internal string Key
		{
			get { return Top.Key + ";" + Left.Key + ";" + Right.Key + ";" + Bottom.Key; }
		}
	}

	/// <summary>
	/// Writes the kept sheets into an HSSF workbook: one cell format per distinct style, colours placed in the
	/// book's palette.
	/// </summary>
	internal class XlsWriter
	{
		private readonly HSSFWorkbook wb;
		private readonly Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
		private readonly Dictionary<int, short> colors = new Dictionary<int, short>();
		private short nextColor = 0x3F;

		public XlsWriter(HSSFWorkbook wb)
		{
			this.wb = wb;
		}

		public void Write(IXlsWorksheet source)
		{
			ISheet sheet = wb.CreateSheet(source.Name);
			Dictionary<int, int> longest = new Dictionary<int, int>();
			foreach (KeyValuePair<long, XlsCell> entry in source.Cells)
			{
				int r = (int)(entry.Key >> 16), c = (int)(entry.Key & 0xFFFF);
				IRow row = sheet.GetRow(r - 1) ?? sheet.CreateRow(r - 1);
				ICell cell = row.CreateCell(c - 1);
				XlsCell data = entry.Value;
				if (data.Value is double)
					cell.SetCellValue((double)data.Value);
				else if (data.Value != null)
					cell.SetCellValue((string)data.Value);
				cell.CellStyle = Style(data.Style);
				if (data.Link != null)
				{
					HSSFHyperlink link = new HSSFHyperlink(data.Link.Anchor != null ? HyperlinkType.Document : HyperlinkType.File);
					link.Address = data.Link.Anchor ?? data.Link.FileTarget;
					cell.Hyperlink = link;
				}
				int length = data.Value != null ? Convert.ToString(data.Value).Length : 0;
				int known;
				if (!longest.TryGetValue(c, out known) || length > known)
					longest[c] = length;
			}
			foreach (KeyValuePair<int, double> h in source.RowHeights)
				(sheet.GetRow(h.Key - 1) ?? sheet.CreateRow(h.Key - 1)).HeightInPoints = (float)h.Value;
			foreach (KeyValuePair<int, double> w in source.ColWidths)
				sheet.SetColumnWidth(w.Key - 1, (int)Math.Min(255 * 256, w.Value * 256));
			foreach (int c in source.AutoFit)
				sheet.SetColumnWidth(c - 1, Math.Min(255, (longest.ContainsKey(c) ? longest[c] : 0) + 2) * 256);
			foreach (int c in source.Hidden)
				sheet.SetColumnHidden(c - 1, true);
			sheet.SetZoom(source.Zoom);
			if (source.PageSetup.PaperSize == "A4")
				sheet.PrintSetup.PaperSize = (short)PaperSize.A4;
			sheet.PrintSetup.Landscape = source.PageSetup.PageOrientation != 0;
			if (source.LockProperties.Content != 0)
				sheet.ProtectSheet("");
		}

		private ICellStyle Style(IXlsStyle s)
		{
			ICellStyle style;
			if (styles.TryGetValue(s.Key, out style))
				return style;
			style = wb.CreateCellStyle();
			IFont font = wb.CreateFont();
			if (s.Font.Name != null)
				font.FontName = s.Font.Name;
			font.FontHeightInPoints = s.Font.Size;
			font.IsBold = s.Font.Bold != 0;
			font.IsItalic = s.Font.Italic != 0;
			font.Color = Color(s.Font.Color);
			font.Underline = s.Font.Underlined == enumUnderline.ulSingle ? FontUnderlineType.Single : FontUnderlineType.None;
			style.SetFont(font);
			switch (s.Alignment.Horizontal)
			{
				case enumHorizontalAlignment.haLeft: style.Alignment = HorizontalAlignment.Left; break;
				case enumHorizontalAlignment.haCenter: style.Alignment = HorizontalAlignment.Center; break;
				case enumHorizontalAlignment.haRight: style.Alignment = HorizontalAlignment.Right; break;
			}
			style.VerticalAlignment = s.Alignment.Vertical == enumVerticalAlignment.vaTop ? VerticalAlignment.Top
				: s.Alignment.Vertical == enumVerticalAlignment.vaCenter ? VerticalAlignment.Center : VerticalAlignment.Bottom;
			style.Rotation = (short)s.Alignment.Orientation;
			style.WrapText = s.Alignment.Wrap != 0;
			if (s.Pattern.Pattern == enumPattern.patSolid)
			{
				style.FillPattern = FillPattern.SolidForeground;
				style.FillForegroundColor = Color(s.Pattern.BackgroundColor);
			}
			if (s.Borders.Top.Style == enumBorderStyle.bsSolid) { style.BorderTop = BorderStyle.Thin; style.TopBorderColor = Color(s.Borders.Top.Color); }
			if (s.Borders.Left.Style == enumBorderStyle.bsSolid) { style.BorderLeft = BorderStyle.Thin; style.LeftBorderColor = Color(s.Borders.Left.Color); }
			if (s.Borders.Right.Style == enumBorderStyle.bsSolid) { style.BorderRight = BorderStyle.Thin; style.RightBorderColor = Color(s.Borders.Right.Color); }
			if (s.Borders.Bottom.Style == enumBorderStyle.bsSolid) { style.BorderBottom = BorderStyle.Thin; style.BottomBorderColor = Color(s.Borders.Bottom.Color); }
			styles[s.Key] = style;
			return style;
		}

		/// <summary>
		/// The palette index of a 0xRRGGBB colour: a palette colour that matches it, else a palette place given
		/// to it (from the last one down), else the nearest palette colour.
		/// </summary>
		private short Color(int rgb)
		{
			short index;
			if (colors.TryGetValue(rgb, out index))
				return index;
			byte r = (byte)(rgb >> 16), g = (byte)(rgb >> 8), b = (byte)rgb;
			HSSFPalette palette = wb.GetCustomPalette();
			HSSFColor found = palette.FindColor(r, g, b);
			while (nextColor > 0x08 && colors.ContainsValue(nextColor))
				nextColor--;
			if (found != null)
				index = found.Indexed;
			else if (nextColor > 0x08)
			{
				index = nextColor--;
				palette.SetColorAtIndex(index, r, g, b);
			}
			else
				index = palette.FindSimilarColor(r, g, b).Indexed;
			colors[rgb] = index;
			return index;
		}
	}
}
