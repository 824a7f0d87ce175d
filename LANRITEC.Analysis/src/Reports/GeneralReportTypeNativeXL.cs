using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Views;
using System.IO.Compression;
using Path = System.IO.Path;


namespace LANRITEC.Analysis.Core.Reports
{
	/// <summary>
	/// Creates an Excel (.xls) file for analysis output using native binary file format generated from a Typelibai
	/// as opposed to XML file format has less overhead and makes the file smaller (less space inside single BLOB in 
	/// the repository. Also takes more direct control away from Excel.
	/// </summary>
	/// 
	public class GeneralReportTypeNativeXL : IReportType
	{
		// The engine's Start, from the xlsgen stand-in (a managed assembly) instead of the native xlsgen.dll.
		private static xlsgen.IXlsEngine Start () { return xlsgen.Engine.Start () ; }

		#region Set Properties Specific to Excel Workbook

		public void SetProperties ( string Appname, string author, string title )
		{
			book.Properties.SummaryProperties.ApplicationName = Appname ;
			book.Properties.SummaryProperties.Author = author ;
			book.Properties.SummaryProperties.DocumentTitle = title ;
		}

		#endregion

		#region Output Filename
		private string outputFileName = null ;
		public string OutputFileName
		{
			get { return outputFileName ; }
			set { outputFileName = value ; }
		}
		#endregion

		#region Styles
		private xlsgen.IXlsStyle defaultStyle = null ;
		public xlsgen.IXlsStyle DefaultStyle
		{
			get { return defaultStyle ; }
		}

		private xlsgen.IXlsStyle msgBoxStyle = null ;
		public xlsgen.IXlsStyle MsgBoxStyle
		{
			get { return msgBoxStyle ; }
		}

		private xlsgen.IXlsStyle headerVerticalStyle = null ;
		public xlsgen.IXlsStyle HeaderVerticalStyle
		{
			get { return headerVerticalStyle ; }
		}

		private xlsgen.IXlsStyle hyperlinkStyle = null ;
		public xlsgen.IXlsStyle HyperlinkStyle
		{
			get { return hyperlinkStyle ; }
		}

		private xlsgen.IXlsStyle altStyle = null ;
		public xlsgen.IXlsStyle AltStyle
		{
			get { return altStyle ; }
		}

		private xlsgen.IXlsStyle laneStyle = null ;
		public xlsgen.IXlsStyle LaneBreakStyle
		{
			get { return laneStyle ; }
		}

		private xlsgen.IXlsStyle poolStyle = null ;
		public xlsgen.IXlsStyle PoolBreakStyle
		{
			get { return poolStyle ; }
		}

		private xlsgen.IXlsStyle headerStyle = null ;
		public xlsgen.IXlsStyle HeaderStyle
		{
			get { return headerStyle ; }
		}
		
		private xlsgen.IXlsStyle totalsStyle = null ;
		public xlsgen.IXlsStyle TotalsStyle
		{
			get { return totalsStyle ; }
		}

		private xlsgen.IXlsStyle subtotalsStyle = null ;
		public xlsgen.IXlsStyle SubtotalsStyle
		{
			get { return subtotalsStyle ; }
		}

		private xlsgen.IXlsStyle diagramStyle = null ;
		public xlsgen.IXlsStyle DiagramBreakStyle
		{
			get { return diagramStyle ; }
		}

		private xlsgen.IXlsStyle defaultRightStyle = null ;
		public xlsgen.IXlsStyle NumberStyle
		{
			get { return numberStyle ; }
		}

		private xlsgen.IXlsStyle numberStyle = null ;
		public xlsgen.IXlsStyle DefaultRightStyle
		{
			get { return defaultRightStyle ; }
		}


		/// <summary>
		/// Puts a thin solid border on all four sides in one colour. Every default style uses
		/// LightGray so the grid looks even.
		/// </summary>
		public void InitBorders ( xlsgen.IXlsStyle style, Color color )
		{
			int ncolor = RGB ( color ) ;
			style.Borders.Top.Style = xlsgen.enumBorderStyle.bsSolid ;
			style.Borders.Top.Color = ncolor ;
			style.Borders.Left.Style = xlsgen.enumBorderStyle.bsSolid ;
			style.Borders.Left.Color = ncolor ;
			style.Borders.Right.Style = xlsgen.enumBorderStyle.bsSolid ;
			style.Borders.Right.Color = ncolor ;
			style.Borders.Bottom.Style = xlsgen.enumBorderStyle.bsSolid ;
			style.Borders.Bottom.Color = ncolor ;
		}

		/// <summary>
		/// Copies font name, size, bold and colour, alignment, background colour and borders. It
		/// does not copy italic, underline or the fill pattern, so a destination keeps its own
		/// values for those.
		/// </summary>
		public void CopyStyle ( xlsgen.IXlsStyle ds, xlsgen.IXlsStyle ss )
		{
			ds.Font.Name = ss.Font.Name ;
			ds.Font.Size = ss.Font.Size ;
			ds.Font.Bold = ss.Font.Bold ;
			ds.Font.Color = ss.Font.Color ;

			ds.Alignment.Horizontal = ss.Alignment.Horizontal ;
			ds.Alignment.Vertical = ss.Alignment.Vertical ;
			ds.Alignment.Orientation = ss.Alignment.Orientation ;
			ds.Alignment.Wrap = ss.Alignment.Wrap ;

			ds.Pattern.BackgroundColor = ss.Pattern.BackgroundColor ;

			ds.Borders.Top.Style = ss.Borders.Top.Style ;
			ds.Borders.Top.Color = ss.Borders.Top.Color ;

			ds.Borders.Left.Style = ss.Borders.Left.Style ;
			ds.Borders.Left.Color = ss.Borders.Left.Color ;

			ds.Borders.Bottom.Style = ss.Borders.Bottom.Style ;
			ds.Borders.Bottom.Color = ss.Borders.Bottom.Color ;

			ds.Borders.Right.Style = ss.Borders.Right.Style ;
			ds.Borders.Right.Color = ss.Borders.Right.Color ;
		}

		/// <summary>
		/// Virtual function to create default document global styles.
		/// This is virtual to allow subclasses to have more styles, ie. Process Model Element Report has more just by calling this
		/// </summary>
		public virtual void CreateDefaultStyles ()
		{
			// Default cell style
			defaultStyle = Worksheet.NewStyle () ;
			defaultStyle.Font.Name = cellfont.Name ;
			defaultStyle.Font.Size = Convert.ToInt32 ( cellfont.Size ) ;
			defaultStyle.Font.Bold = Convert.ToInt32 ( cellfont.Bold ) ;
			defaultStyle.Font.Italic = Convert.ToInt32 ( cellfont.Italic ) ;
			defaultStyle.Font.Color = RGB ( cellfontcolor ) ;
			defaultStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft ;
			defaultStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaCenter ;
			defaultStyle.Alignment.Wrap = 0 ;
			defaultStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			defaultStyle.Pattern.BackgroundColor = RGB ( Color.White ) ;
			InitBorders ( defaultStyle, Color.LightGray ) ;

			//hyperlink
			hyperlinkStyle = Worksheet.NewStyle () ;
			// The hyperlink style takes the default look and only changes underline and colour, so
			// edits to the default style carry over.
			CopyStyle ( hyperlinkStyle, defaultStyle ) ;
			hyperlinkStyle.Font.Underlined =  xlsgen.enumUnderline.ulSingle ;
			hyperlinkStyle.Font.Color = RGB ( Color.Blue );

			// Lane break style - make above default style and then modify
			laneStyle = Worksheet.NewStyle () ;
			laneStyle.Font.Name = cellfont.Name ;
			laneStyle.Font.Size = Convert.ToInt32 ( cellfont.Size ) ;
			laneStyle.Font.Bold = Convert.ToInt32 ( cellfont.Bold ) ;
			laneStyle.Font.Italic = Convert.ToInt32 ( cellfont.Italic ) ;
			laneStyle.Font.Color = RGB ( cellfontcolor ) ;
			laneStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft ;
			laneStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaCenter ;
			laneStyle.Alignment.Wrap = 0 ;
			laneStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			laneStyle.Pattern.BackgroundColor = RGB ( lanebreakcolor ) ;
			InitBorders ( laneStyle, Color.LightGray ) ;

			// Pool break style - make above default style and then modify
			poolStyle = Worksheet.NewStyle () ;
			poolStyle.Font.Name = cellfont.Name ;
			poolStyle.Font.Size = Convert.ToInt32 ( cellfont.Size ) ;
			poolStyle.Font.Bold = Convert.ToInt32 ( cellfont.Bold ) ;
			poolStyle.Font.Italic = Convert.ToInt32 ( cellfont.Italic ) ;
			poolStyle.Font.Color = RGB ( cellfontcolor ) ;
			poolStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft ;
			poolStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaCenter ;
			poolStyle.Alignment.Wrap = 0 ;
			poolStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			poolStyle.Pattern.BackgroundColor = RGB ( poolbreakcolor ) ;
			InitBorders ( poolStyle, Color.LightGray ) ;

			// Header row style - make above default style and then modify
			headerStyle = Worksheet.NewStyle () ;
			headerStyle.Font.Name = headerfont.Name ;
			headerStyle.Font.Size = Convert.ToInt32 ( headerfont.Size ) ;
			headerStyle.Font.Bold = Convert.ToInt32 ( headerfont.Bold ) ;
			headerStyle.Font.Italic = Convert.ToInt32 ( headerfont.Italic ) ;
			headerStyle.Font.Color = RGB ( headerfontcolor ) ;
			headerStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft ;
			headerStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaTop ;
			headerStyle.Alignment.Wrap = 0 ;
			headerStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			headerStyle.Pattern.BackgroundColor = RGB ( headercellcolor ) ;
			InitBorders ( headerStyle, Color.LightGray ) ;

			// Vertical Header row style - make above default style and then modify
			headerVerticalStyle = Worksheet.NewStyle () ;
			CopyStyle ( headerVerticalStyle, headerStyle ) ;
			// Turns the header text 90 degrees, with wrapping on and centred, for narrow column
			// headers.
			headerVerticalStyle.Alignment.Orientation = 90 ;  
			headerVerticalStyle.Alignment.Wrap = 1 ;  
			headerVerticalStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haCenter ;  

			// Alternating rows have different style
			altStyle = Worksheet.NewStyle () ;
			altStyle.Font.Name = headerfont.Name ;
			altStyle.Font.Size = Convert.ToInt32 ( cellfont.Size ) ;
			altStyle.Font.Bold = Convert.ToInt32 ( cellfont.Bold ) ;
			altStyle.Font.Italic = Convert.ToInt32 ( cellfont.Italic ) ;
			altStyle.Font.Color = RGB ( cellfontcolor ) ;
			altStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft ;
			altStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaTop ;
			altStyle.Alignment.Wrap = 0 ;
			altStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			altStyle.Pattern.BackgroundColor = RGB ( Color.LightYellow ) ;
			InitBorders ( altStyle, Color.LightGray ) ;

			// Totals row style - make above default style and then modify
			totalsStyle = Worksheet.NewStyle () ;
			totalsStyle.Font.Name = totalsfont.Name ;
			totalsStyle.Font.Size = Convert.ToInt32 ( totalsfont.Size ) ;
			totalsStyle.Font.Bold = Convert.ToInt32 ( totalsfont.Bold ) ;
			totalsStyle.Font.Italic = Convert.ToInt32 ( totalsfont.Italic ) ;
			totalsStyle.Font.Color = RGB ( totalsfontcolor ) ;
			totalsStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haRight ;
			totalsStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaCenter ;
			totalsStyle.Alignment.Wrap = 0 ;
			totalsStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			totalsStyle.Pattern.BackgroundColor = RGB ( totalscolor ) ;
			InitBorders ( totalsStyle, Color.LightGray ) ;

			// SubTotals row style - make above default style and then modify
			subtotalsStyle = Worksheet.NewStyle () ;
			subtotalsStyle.Font.Name = subtotalsfont.Name ;
			subtotalsStyle.Font.Size = Convert.ToInt32 ( subtotalsfont.Size ) ;
			subtotalsStyle.Font.Bold = Convert.ToInt32 ( subtotalsfont.Bold ) ;
			subtotalsStyle.Font.Italic = Convert.ToInt32 ( subtotalsfont.Italic ) ;
			subtotalsStyle.Font.Color = RGB ( subtotalsfontcolor ) ;
			subtotalsStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haRight ;
			subtotalsStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaCenter ;
			subtotalsStyle.Alignment.Wrap = 0 ;
			subtotalsStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			subtotalsStyle.Pattern.BackgroundColor = RGB ( subtotalscolor ) ;
			InitBorders ( subtotalsStyle, Color.LightGray ) ;

			// Diagram break style - make above default style and then modify
			diagramStyle = Worksheet.NewStyle () ;
			diagramStyle.Font.Name = cellfont.Name ;
			diagramStyle.Font.Size = Convert.ToInt32 ( cellfont.Size ) ;
			diagramStyle.Font.Bold = Convert.ToInt32 ( cellfont.Bold ) ;
			diagramStyle.Font.Italic = Convert.ToInt32 ( cellfont.Italic ) ;
			diagramStyle.Font.Color = RGB ( cellfontcolor ) ;
			diagramStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft ;
			diagramStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaCenter ;
			diagramStyle.Alignment.Wrap = 0 ;
			diagramStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			diagramStyle.Pattern.BackgroundColor = RGB ( diagrambreakcolor ) ;
			InitBorders ( diagramStyle, Color.LightGray ) ;

			// Right Aligned Style
			defaultRightStyle = Worksheet.NewStyle () ;
			defaultRightStyle.Font.Name = subtotalsfont.Name ;
			defaultRightStyle.Font.Size = Convert.ToInt32 ( cellfont.Size ) ;
			defaultRightStyle.Font.Bold = Convert.ToInt32 ( cellfont.Bold ) ;
			defaultRightStyle.Font.Italic = Convert.ToInt32 ( cellfont.Italic ) ;
			defaultRightStyle.Font.Color = RGB ( cellfontcolor ) ;
			defaultRightStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haRight ;
			defaultRightStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaCenter ;
			defaultRightStyle.Alignment.Wrap = 0 ;
			defaultRightStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			defaultRightStyle.Pattern.BackgroundColor = RGB ( Color.White ) ;
			InitBorders ( defaultRightStyle, Color.LightGray ) ;


			// Option Format Number
			numberStyle = Worksheet.NewStyle () ;
			numberStyle.Font.Name = subtotalsfont.Name ;
			numberStyle.Font.Size = Convert.ToInt32 ( cellfont.Size ) ;
			numberStyle.Font.Bold = Convert.ToInt32 ( cellfont.Bold ) ;
			numberStyle.Font.Italic = Convert.ToInt32 ( cellfont.Italic ) ;
			numberStyle.Font.Color = RGB ( cellfontcolor ) ;
			numberStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haRight ;
			numberStyle.Alignment.Vertical = xlsgen.enumVerticalAlignment.vaCenter ;
			numberStyle.Alignment.Wrap = 0 ;
			numberStyle.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			numberStyle.Pattern.BackgroundColor = RGB ( Color.White ) ;
			InitBorders ( numberStyle, Color.LightGray ) ;

			// Message Box Style
			msgBoxStyle = Worksheet.NewStyle () ;
			// The message style starts from the lane style, which is why it must be created after
			// laneStyle. The fill is then forced to red with bold white wrapped text for the
			// limitation notice.
			CopyStyle ( msgBoxStyle/* dest */, laneStyle/* source */ );
			msgBoxStyle.Pattern.BackgroundColor = RGB ( Color.Red ) ;
			msgBoxStyle.Font.Bold  = 1 ;
			msgBoxStyle.Alignment.Wrap = 1 ;
			msgBoxStyle.Font.Color = RGB ( Color.White ) ;
		}
		#endregion

		private const string ExcelPreferencesSection = "LANRITEC.Analysis.Core.Preferences";
		/// <summary>
		/// The row ceiling for Protected theme, used by CreateEmptyRow.
		/// </summary>
		private const int rowLimit = 16 ;

		/// <summary>
		/// The order matters. The constructor uses reportname in MakeFileName, so it must be set
		/// first. Preferences must load before CreateDefaultStyles reads the font and colour
		/// fields. A sheet must exist before styles are made, since they come from
		/// Worksheet.NewStyle.
		/// </summary>
		public GeneralReportTypeNativeXL ( object selectedObject, string sheetname )
		{
			SelectedObject = selectedObject ;

			//start excel
			if ( null == engine ) engine = Start () ;

			// The stack holds four entries per pushed sheet, so the initial capacity of 400 covers
			// 100 nested sheets before it grows.
			SheetStack = new Stack ( 400 ) ;
			//Secret page sheets for presentation only
			sheets = new Hashtable ();

			//Clean up the name of the dump location
			reportname = SafeName ( sheetname ) ;

			//get the default user colors
			GetDefaultSettings () ;

			//Make the filename
			OutputFileName = MakeFileName ( selectedObject ) ;

			//create the workbook
			book = engine.New ( OutputFileName ) ;

			//set the properties
			SetProperties ( "Obdevo BPM Foundation", "Obdevo BPM Foundation: Process Analytics Plugin", "" ) ;

			//Add the desired sheet
			NewSheet ( SafeName ( sheetname ) ) ;

			//Global Default Styles
			CreateDefaultStyles () ;
		}

		/// <summary>
		/// Add a sheet to the workbook and set it to the active workbook.
		/// NOTE: will throw an error if the sheet requested already exists - so should construct names carefully
		/// </summary>
		/// 
		/// <param name="sheetname"></param>
		/// 
		public xlsgen.IXlsWorksheet NewSheet ( string sheetname )
		{
			// Adding a name that is already in the sheets table makes Hashtable.Add throw. Callers
			// must build unique names, for example through SafeName.
			wksht = book.AddWorksheet ( sheetname ) ;
			//Hold sheet names for access to presentations
			sheets.Add ( sheetname, wksht ) ;

			// PageOrientation 0 is set together with A4 for every new sheet.
			Worksheet.PageSetup.PaperSize = "A4" ;
			Worksheet.PageSetup.PageOrientation = 0 ;
			return Worksheet ;
		}

		public bool SheetStackEmpty () { return SheetStack.Count == 0 ; }
		/// <summary>
		/// Saves four values in a fixed order: sheet, selected object, current row, column count.
		/// Pop must take them off in exactly the reverse order, or the casts in Pop fail or restore
		/// the wrong values.
		/// </summary>
		public void Push ( xlsgen.IXlsWorksheet sheet )
		{
			SheetStack.Push ( sheet ) ;
			SheetStack.Push ( SelectedObject ) ;
			SheetStack.Push ( CurrentRow ) ;
			SheetStack.Push ( ColumnCount ) ;
		}

		public xlsgen.IXlsWorksheet Pop ()
		{
			// Reverse of Push. Column count was pushed last, so it comes off first. Calling this
			// on an empty stack throws, so each Pop needs an earlier Push.
			ColumnCount = (int)SheetStack.Pop () ;
			CurrentRow = (int)SheetStack.Pop () ;
			SelectedObject = SheetStack.Pop () ;
			Worksheet = SheetStack.Pop () as xlsgen.IXlsWorksheet ;
			return Worksheet ;
		}

		public xlsgen.IXlsWorkbook Workbook
		{
			get { return book ; }
		}

		/// <summary>
		/// Closes, opens and releases only when every pushed sheet has been popped. A call made
		/// while sheets are still stacked does nothing, so only the outermost report finishes the
		/// file.
		/// </summary>
		public void Close ()
		{
			//if we don't close the book you can't access the file then
			//close the application
			if ( SheetStackEmpty () )
			{
				Workbook.Close () ;
				// Opening the file comes after Workbook.Close, because the file cannot be accessed
				// while the book is still open.
				// Through the workbench's shell start, which off Windows asks the desktop's xdg-open
				// (Mono's own shell start finds no opener for a document).
				LANRITEC.Util.Win32Api.Shell.ShellExecute ( IntPtr.Zero, "open", OutputFileName, null, null, 1 ) ;
				
				//Make sure to clean up
				if ( Marshal.IsComObject ( engine ) ) Marshal.ReleaseComObject ( engine ) ;
				// The engine field is cleared after release so a later call cannot reuse a
				// released COM object.
				engine = null ;
			}
		}

		public xlsgen.IXlsWorksheet Worksheet
		{
			get
			{
				//Get the actual worksheet, not thre range
				if ( null == book ) throw new Exception ( "No workbook" ) ;
				else return wksht ;
			}
			set
			{
				if ( null == book ) throw new Exception ( "No workbook" ) ;
				wksht = value ;
			}
		}

		/// <summary>
		/// The lookup uses the same SafeName transform as NewSheet, so it finds only sheets named
		/// from an object name. It returns null when no sheet matches.
		/// </summary>
		protected xlsgen.IXlsWorksheet FindExistingSheet ( BPObject obj )
		{
			//exact name match
			return sheets [ SafeName ( obj.Name ) ] as xlsgen.IXlsWorksheet ;
		}

		#region Column and Row Access
		public int ColumnCount
		{
			get { return nColumnCount ; }
			set { nColumnCount = value ; }
		}

		/// <summary>
		/// CurrentRow and LastRow share one field, so setting either one moves both.
		/// </summary>
		public int CurrentRow
		{
			get { return lastrow ; }
			set { lastrow = value ; }
		}

		public int LastRow
		{
			get { return lastrow ; }
			set { lastrow = value ; }
		}

		public int LastColumn
		{
			get { return lastcol ; }
			set { lastcol = value ; }
		}

		private int Offset () { return 0 ; }

		protected void Freeze ()
		{

		}

		protected void UnFreeze ()
		{

		}
		#endregion

		#region Actual Document Accessors

		public object Control
		{
			get { return null ; }
		}

		#endregion

		#region EmptyRow
		/// <summary>
		/// Every new row goes through here. In Protected theme the row counter never passes
		/// rowLimit (16). Each call past it rewrites the limitation notice two rows below, at row
		/// 18, column 3, with row height 64.
		/// </summary>
		protected void CreateEmptyRow ()
		{
			lastrow ++ ;
			//in protected mode the report is limited to a fixed number of rows,
			//followed by a notice about the limitation.
			if ( AnalysisPlugin.DefaultTheme == Theme.Protected && lastrow > rowLimit )
			{
				lastrow = rowLimit ;
				String stext = AnalysisPlugin.Message.GetString ( "Analysis.Limitations" ) ;
				Worksheet.set_RowHeight ( lastrow + 2, 64 ) ;
				SetCellText ( lastrow + 2, 3, stext, MsgBoxStyle ) ;
			}
		}
		#endregion

		#region IReport Implementation
		public virtual void Print ()
		{

		}

		/// <summary>
		/// The range runs from row 1 to CurrentRow, so fitting only measures rows written so far.
		/// Call it after the data is filled in.
		/// </summary>
		public void AutoFitColumn ( int col )
		{
			string s = Worksheet.get_AreaToRangeAXAX ( 1, col, CurrentRow, col );
			xlsgen.IXlsWorksheetColumns cols = Worksheet.get_Columns(s) ;	
			if ( null != cols ) cols.AutoFit = 1 ;
		}

		public void AutoFitColumn ( int startcol, int endcol )
		{
			string s = Worksheet.get_AreaToRangeAXAX ( 1, startcol, CurrentRow, endcol );
			xlsgen.IXlsWorksheetColumns cols = Worksheet.get_Columns (s) ;	
			if ( null != cols ) cols.AutoFit = 1 ;
		}

		public void HideColumn ( int column, bool hideshow )
		{	
			// Only row 1 of the column is used to address the whole column.
			string s = Worksheet.get_AreaToRangeAXAX (1, column, 1, column ) ;
			xlsgen.IXlsWorksheetColumns cols = Worksheet.get_Columns ( s ) ;
			cols.Hide = Convert.ToInt32 ( hideshow ) ;
		}

		public void SetColumnWidth ( int col, int width )
		{
			Worksheet.set_ColWidth ( col, Convert.ToDouble ( width ) ) ;
		}

		#region Text functions

		/// <summary>
		/// Without a style, the cell gets the user's cell font and a white solid fill instead of
		/// one of the shared styles.
		/// </summary>
		public void SetCellText ( int row, int column, string text )
		{
			if ( null == text ) text = "" ;

			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			range.Style.Font.Name = cellfont.Name ;
			range.Style.Font.Size = (int)cellfont.Size ;
			range.Style.Font.Bold = Convert.ToInt32 ( cellfont.Bold );
			range.Style.Font.Color = RGB ( cellfontcolor ) ;
			range.Style.Pattern.Pattern = xlsgen.enumPattern.patSolid ;
			range.Style.Pattern.BackgroundColor = RGB ( Color.White ) ;
			range.Apply () ;
			//then assign it to the cell
			wksht.set_Label ( row, column, text ) ;
		}

		/// <summary>
		/// A null text is written as an empty label. The style is copied onto a temporary one-cell
		/// range and applied after the label.
		/// </summary>
		public void SetCellText ( int row, int column, string text, xlsgen.IXlsStyle style )
		{
			if ( null == text ) text = "" ;

			wksht.set_Label ( row, column, text ) ;

			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			CopyStyle ( range.Style/* dest */, style/* source */ ) ;
			range.Apply () ;
		}

		/// <summary>
		/// A style argument that is not an IXlsStyle becomes null after the as-cast and is passed
		/// to CopyStyle as null.
		/// </summary>
		public void SetCellText ( int row, int column, string text, object style )
		{
			if ( null == text ) text = "" ;
			wksht.set_Label ( row, column, text ) ;
			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			CopyStyle ( range.Style/* dest */, style as xlsgen.IXlsStyle /* source */ ) ;
			range.Apply () ;
		}
		#endregion

		#region Float functions
		public void SetCellFloat ( int row, int column, string text, xlsgen.IXlsStyle style )
		{
			if ( null == text ) text = "" ;

			double val = Convert.ToDouble ( text ) ;
			wksht.set_Float ( row, column, val ) ;
			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			CopyStyle ( range.Style/* dest */, style/* source */ ) ;
			range.Apply () ;
		}

		public void SetCellFloat ( int row, int column, string text, object style )
		{
			if ( null == text ) text = "" ;
			double val = Convert.ToDouble ( text ) ;
			wksht.set_Float ( row, column, val ) ;
			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			CopyStyle ( range.Style/* dest */, style as xlsgen.IXlsStyle /* source */ ) ;
			range.Apply () ;
		}
		#endregion

		#region Int functions
		/// <summary>
		/// Convert.ToInt32 rejects empty and non-integer text with a FormatException, and it
		/// rejects values beyond Int32 with an OverflowException.
		/// </summary>
		public void SetCellInt ( int row, int column, string text, xlsgen.IXlsStyle style )
		{
			if ( null == text ) text = "" ;

			int val = Convert.ToInt32 ( text ) ;
			wksht.set_Number ( row, column, val ) ;
			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			CopyStyle ( range.Style/* dest */, style/* source */ ) ;
			range.Apply () ;
		}

		public void SetCellInt ( int row, int column, string text, object style )
		{
			if ( null == text ) text = "" ;

			int val = Convert.ToInt32 ( text ) ;
			wksht.set_Number ( row, column, val ) ;
			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			CopyStyle ( range.Style/* dest */, style as xlsgen.IXlsStyle /* source */ ) ;
			range.Apply () ;
		}
		#endregion

		#region Other Cell Mods
		public void SetCellText ( int row, int column, string txt, string name, float size, bool bold, Color color )
		{
			if ( null == txt ) txt = "" ;

			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			range.Style.Font.Name = name ;
			// The size is truncated to a whole number, so 8.25 becomes 8.
			range.Style.Font.Size = (int)size ;
			range.Style.Font.Bold = Convert.ToInt32 ( bold );
			range.Style.Font.Color = RGB ( color ) ;

			wksht.set_Label ( row, column, txt ) ;
			range.Apply () ;
		}

		public void SetCellText ( int row, int column, string txt, string name, float size, bool bold, Color color, Color cellColor )
		{
			if ( null == txt ) txt = "" ;

			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			range.Style.Font.Name = name ;
			range.Style.Font.Size = (int)size ;
			range.Style.Font.Bold = Convert.ToInt32 ( bold );
			range.Style.Font.Color = RGB ( color ) ;
			range.Style.Pattern.BackgroundColor = RGB ( cellColor ) ;

			wksht.set_Label ( row, column, txt ) ;
			range.Apply () ;
		}

		public void SetCellText ( int row, int column, string txt, string name, float size, bool bold, Color color, Color cellColor, bool wrap )
		{
			if ( null == txt ) txt = "" ;

			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			range.Style.Font.Name = name ;
			range.Style.Font.Size = (int)size ;
			range.Style.Font.Bold = Convert.ToInt32 ( bold );
			range.Style.Font.Color = RGB ( color ) ;
			range.Style.Pattern.BackgroundColor = RGB ( cellColor ) ;
			range.Style.Alignment.Wrap = Convert.ToInt32 ( wrap );

			wksht.set_Label ( row, column, txt ) ;
			range.Apply () ;
		}

		/// <summary>
		/// Set the formatting of a single cell
		/// </summary>
		///		general full set of functions
		public void SetCellFont ( int row, int column, string name, Color color, int size, bool bold, bool italic, bool underline )
		{
			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = wksht.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			range.Style.Font.Name = name ;
			range.Style.Font.Size = size ;
			range.Style.Font.Bold = Convert.ToInt32 ( bold );
			range.Style.Font.Italic = Convert.ToInt32 ( italic ) ;
			range.Style.Font.Color = RGB ( color ) ;
			range.Apply () ;
		}

		/// <summary>
		/// Set a row font.
		/// </summary>
		public void SetRowFont ( int row, string name, Color color, int size, bool bold, bool italic )
		{
			// The range covers columns 1 through ColumnCount, so ColumnCount must be set before
			// any row-wide formatting call.
			string range = Worksheet.get_AreaToRangeAXAX ( row, 1, row, ColumnCount ) ;
			xlsgen.IXlsRange cells = Worksheet.NewRange ( range ) ;
			cells.Style.Font.Name = name ;
			cells.Style.Font.Color = RGB ( color ) ;
			cells.Style.Font.Size = size ;
			cells.Style.Font.Bold = Convert.ToInt32 ( bold );
			cells.Style.Font.Italic = Convert.ToInt32 ( italic ) ;
			cells.Apply () ;
		}

		public void SetTextWrap ( int row, int column )
		{
			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = Worksheet.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			//wrap it right - own style
			range.Style.Alignment.Wrap = 1 ;
			range.Style.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft ;
			range.Apply () ;
		}

		/// <summary>
		/// Color fill a range of cells
		/// </summary>
		public void ColorFill ( int row, int start, int end, Color color )
		{
			string range = Worksheet.get_AreaToRangeAXAX ( row, start, row, end ) ;
			xlsgen.IXlsRange cells = Worksheet.NewRange ( range ) ;
			cells.Style.Pattern.BackgroundColor = RGB ( color ) ;
			cells.Apply () ;
		}

		public void SetCellColor ( int row, int column, Color color )
		{
			//create a temporary range then assign it the cell style being used
			xlsgen.IXlsRange range = Worksheet.NewRange ( wksht.get_CellToRangeAX ( row, column ) ) ;
			range.Style.Pattern.BackgroundColor = RGB ( color /* source */ ) ;
			range.Apply () ;
		}

		public void SetRowColor ( int row, Color color )
		{
			string range = Worksheet.get_AreaToRangeAXAX ( row, 1, row, ColumnCount ) ;
			xlsgen.IXlsRange cells = Worksheet.NewRange ( range ) ;
			cells.Style.Pattern.BackgroundColor = RGB ( color ) ;
			cells.Apply () ;
		}

		/// <summary>
		/// The row height is set after the range style, and it is the row's height in points.
		/// </summary>
		public void SetRowAlignment ( int row, xlsgen.enumVerticalAlignment v, xlsgen.enumHorizontalAlignment h, int height, bool wraptext )
		{
			string range = Worksheet.get_AreaToRangeAXAX ( row, 1, row, ColumnCount ) ;
			xlsgen.IXlsRange range2 = Worksheet.NewRange ( range ) ;
			range2.Style.Alignment.Wrap = Convert.ToInt32 ( wraptext ) ;
			range2.Style.Alignment.Vertical = v ;
			range2.Style.Alignment.Horizontal = h ;
			range2.Apply () ;
			Worksheet.set_RowHeight ( row, Convert.ToDouble ( height ) );
		}

		/// <summary>
		/// Locks the content of the current worksheet only, not the other sheets in the book.
		/// </summary>
		public void ProtectContents ( bool protect )
		{
			//protect all the stuff in the book
			Worksheet.LockProperties.Content = Convert.ToInt32 ( protect ) ;
		}
		#endregion
		#endregion

		#region Selected Object
		public object SelectedObject
		{
			get { return selectedObject ; }
			set { selectedObject = value ; }
		}
		#endregion

		/// <summary>
		/// Packs the colour as 0xRRGGBB, with red in the high byte, and drops alpha. Color.Red
		/// (255,0,0) gives 0xFF0000 = 16711680, and Color.Blue gives 255. Every style colour in
		/// this class goes through here, so changing the byte order recolours every report.
		/// </summary>
		public int RGB ( Color col )
		{
			int retval = 0 ;
			retval = (int)col.R ;
			retval = retval << 8 ;
			retval = retval | ( col.G ) ;
			retval = retval << 8 ;
			retval = retval | ( col.B ) ;
			return retval ;
		}

		#region IReport Implementation
		public object Table
		{
			get { return Worksheet ; }
		}
		#endregion

		#region File Name Suggestion
		/// <summary>
		/// Removes only these characters. Environment.NewLine is matched as one whole sequence, so
		/// a lone line feed or carriage return survives.
		/// </summary>
		public string SafeFileName ( string proposed )
		{
			string safe = proposed ;
			safe = safe.Replace ( "<", "" ) ;
			safe = safe.Replace ( ">", "" ) ;
			safe = safe.Replace ( "|", "" ) ;
			safe = safe.Replace ( "=", "" ) ;
			safe = safe.Replace ( Environment.NewLine, "" ) ;

			return safe ;
		}
		#endregion

		#region Safe Sheet Name
		/// <summary>
		/// Makes a worksheet tab name. Only leading characters from the list are trimmed; the same
		/// characters later in the name stay. Spaces become underscores, dashes and full-width
		/// brackets are dropped, and the result is capped at 31 characters. For example, "My
		/// Pool-A" becomes "My_PoolA". A null argument throws at TrimStart.
		/// </summary>
		public string SafeName ( string proposed )
		{
			string safe = "" ;

			//strip leading punctuation, replace spaces and drop dashes
			char [] tobeignored = { '㯿', '㷿', '=', '(', ')', ']', '.', '?', '!', '*', '[', '/', ']', '[', ']', '\\', '\'' } ;
			safe = proposed.TrimStart ( tobeignored ) ;
			safe = safe.Replace ( " ", "_" ) ;
			safe = safe.Replace ( "-", "" ) ;

			char [] arr = { '［' } ;
			char [] arr2 = { '］' } ;

			//remove the full width brackets
			System.Text.StringBuilder sb = new System.Text.StringBuilder () ;
			char [] safeLetters = safe.ToCharArray () ;
			foreach ( char c in safeLetters )
			{
				if ( c == arr [ 0 ] || c == arr2 [ 0 ] ) 
				{
					// We want to remove this character from our string
				}
				else
				{
					// this character is OK - add it
					sb.Append ( c ) ;
				}
			}
			safe = sb.ToString () ;
			//confine to  31 char
			safe = safe.Substring ( 0, Math.Min ( 31, safe.Length ) ) ;
			return safe ;
		}
		#endregion

		#region Private Member Variables
		//GUI components
		private xlsgen.IXlsEngine engine = null ;
		private xlsgen.IXlsWorkbook book = null ;
		private xlsgen.IXlsWorksheet wksht = null ;
		//span rows and columns
		private int lastrow = 1 ;
		private int lastcol = 1 ;
		//support minimal formatting - in older classes
		protected int nColumnCount = 0 ;

		//Support the stack for sheets.
		private Stack SheetStack = null ;
		private Hashtable sheets = null ;

		//report name equals tab - name cannot exceed 31 characters
		private string reportname = null ;

		#endregion
		#region Count how many tasks in list
		/// <summary>
		/// Counts only BPD_Task entries and ignores all other objects. A null list throws at
		/// foreach.
		/// </summary>
		public int TaskCount ( ArrayList list )
		{
			int nTasks = 0 ;
			foreach ( object obj in list )
			{
				if ( obj is BPD_Task )
				{
					nTasks ++ ;
				}
			}

			return nTasks ;
		}
		#endregion

		/// <summary>
		/// Create a save and open file name based on the management report selected
		/// </summary>
		/// <returns></returns>
		public string MakeFileName ( object selectedObject )
		{
			string safeName = "" ;
			IProject project = null ;
			//proposed - primarily for runtime model analysis objects
			if ( selectedObject is BPObject ) safeName = SafeFileName ( ( selectedObject as BPObject ).Name ) ;
			else safeName = SafeFileName ( selectedObject.ToString () ) ;
			//Is it a file/project node?
			if ( selectedObject is IProjectNode ) project = ( selectedObject as IProjectNode ).Project ;
			//is it a bpd object?
			else if ( selectedObject is BPObject )
			{
				//find the file that this thing belongs to if it has been saved before, getting the lost access must save.
				BPMNTree tree = ( selectedObject as BPObject ).Tree as BPMNTree ;
				// No tree or no known file leaves project null. The name is then not prefixed, and
				// the Personal folder is used.
				IFile knownfile = null != tree ? ModelFileManager.GetFile ( tree ) : null ;
				project = null != knownfile ? knownfile.Project : null ;
				//if it knows a parent, then prepend the parent name plus _ for convenience
				if ( null != project ) safeName = knownfile.Name + "_" + safeName ;
			}

			//Get the best save path
			string safedir = "" ;
			//testing for existence is covered by constructor - create of XlEngine
			if ( project == null ) safedir = Environment.GetFolderPath ( Environment.SpecialFolder.Personal ).ToString () ;
			else safedir = Path.GetDirectoryName ( project.URI ) ;

			//build the whole path and return it
			string totalname = SafeName ( safeName ) + "_" + reportname + ".xls" ;
			return Path.Combine ( safedir, SafeFileName ( totalname ) ) ;
		}

		protected Color lanebreakcolor = Color.Wheat ;
		protected Color headercellcolor = Color.Gray ;
		protected Color poolbreakcolor = Color.LightCyan ;
		protected Color diagrambreakcolor = Color.LightSteelBlue ;
		protected Font cellfont = new Font ( "Microsoft Sans Serif", 8.25f ) ;
		protected Font headerfont = new Font ( "Microsoft Sans Serif", 8.25f ) ;
		protected Color headerfontcolor = Color.White ;
		protected Color cellfontcolor = Color.Black ;
		protected Color totalscolor = Color.LightSeaGreen ;
		protected Color subtotalscolor = Color.LightYellow ;
		protected Color totalsfontcolor = Color.Black ;
		protected Color subtotalsfontcolor = Color.Black ;
		protected Font totalsfont = new Font ( "Microsoft Sans Serif", 8.25f ) ;
		protected Font subtotalsfont = new Font ( "Microsoft Sans Serif", 8.25f ) ;
		protected int headerrowheight = 35 ;
		protected bool wraptext = true ;

		protected IProgressMonitor progressmonitor = null ;
		protected object selectedObject = null ;
		protected ArrayList rowvalues = null ;

		/// <summary>
		/// Get the settings for the Excel preferences
		/// </summary>
		protected void GetDefaultSettings ()
		{
			//Get User settings
			string setting = GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "DiagramBreakColor", "LightSteelBlue" ) ;
			if ( setting != "" && null != setting ) diagrambreakcolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "HeaderCellColor", "Gray" ) ;
			if ( setting != "" && null != setting ) headercellcolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "PoolBreakColor", "LightCyan" ) ;
			if ( setting != "" && null != setting ) poolbreakcolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "LaneBreakColor", "Wheat" ) ;
			if ( setting != "" && null != setting ) lanebreakcolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "HeaderRowHeight", "35" ) ;
			if ( setting != "" && null != setting ) headerrowheight = Convert.ToInt32 ( setting ) ;

			setting = GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "WrapHeaderCellText", "true" ) ;
			// Convert.ToBoolean accepts only "true" or "false", in any case.
			if ( setting != "" && null != setting ) wraptext = Convert.ToBoolean ( setting ) ;

			FontConverter converter = new FontConverter () ;
			// Font settings have no default value, so a missing preference keeps the built-in
			// font.
			setting = ( string )GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "HeaderFont" ) ;
			if ( null != setting ) headerfont = ( Font )converter.ConvertFromString ( setting ) ;

			setting = ( string )GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "CellFont" ) ;
			if ( null != setting ) cellfont = ( Font )converter.ConvertFromString ( setting ) ;

			setting = GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "HeaderFontColor", "White" ) ;
			if ( setting != "" && null != setting ) headerfontcolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "CellFontColor", "Black" ) ;
			if ( setting != "" && null != setting ) cellfontcolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = ( string )GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "TotalsFont" ) ;
			if ( null != setting ) totalsfont = ( Font )converter.ConvertFromString ( setting ) ;

			setting = ( string )GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "SubTotalsFont" ) ;
			if ( null != setting ) subtotalsfont = ( Font )converter.ConvertFromString ( setting ) ;

			setting = ( string )GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "SubTotalsColor" ) ;
			if ( setting != "" && null != setting ) subtotalscolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = ( string )GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "SubTotalsFontColor" ) ;
			if ( setting != "" && null != setting ) subtotalsfontcolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = ( string )GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "TotalsColor" ) ;
			if ( setting != "" && null != setting ) totalscolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;

			setting = ( string )GUIPlugin.Workbench.Preferences.GetValue ( ExcelPreferencesSection, "TotalsFontColor" ) ;
			if ( setting != "" && null != setting ) totalsfontcolor = LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage.ColorFromName ( setting ) ;
		}

		#region IReportType Implementation
		/// <summary>
		/// Does nothing here. Subclasses override it to write their report into the sheet built by
		/// the constructor.
		/// </summary>
		public virtual void Do ( IProgressMonitor monitor )
		{
		}
		#endregion
	}
}
