/*
 * Wraps one shared, hidden Excel Application and its current workbook in static fields, so every
 * ExcelHelper instance reads and writes the same workbook. The constructor starts Excel if needed
 * and hooks application events. OpenXLSFile then loads a file and caches the active sheet's shapes
 * in the static FastShapes list. The cell helpers format the active sheet. Satellites and
 * ParseLanes read shape layout and bordered header cells. TakeDown or closing the tracked workbook
 * unhooks the events, quits Excel and clears the statics, so the next constructor call starts a
 * new Excel instance.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.VisualBasic;
using Microsoft.Office;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using System.Text;
using LANRITEC.Import.ExcelAutoShapes.Preferences;


namespace LANRITEC.Import.ExcelAutoShapes
{
	public partial class ExcelHelper 
	{
		/// <summary>
		/// Static and shared by all instances; it stays null until the first constructor call and
		/// is set back to null by TakeDown or BeforeBookClose.
		/// </summary>
		protected static Microsoft.Office.Interop.Excel.Application application=null;
		protected static Microsoft.Office.Interop.Excel.Workbook book=null;
		/// <summary>
		/// UnHook detaches these delegate fields from the application events, so they must still
		/// hold the same delegate instances that were attached.
		/// </summary>
		private static Excel.AppEvents_WorkbookBeforeCloseEventHandler EventDel_BeforeBookClose=null;
		private static Excel.AppEvents_SheetBeforeDoubleClickEventHandler Event_SheetBeforeDoubleClick=null;
		private static Excel.AppEvents_SheetSelectionChangeEventHandler    Event_SelectionChange=null;
		/// <summary>
		/// Dereferences application without a null check, so call it only while Excel is running.
		/// </summary>
		public static void UnHook()
		{
			application.WorkbookBeforeClose -= EventDel_BeforeBookClose;
			application.SheetBeforeDoubleClick -= Event_SheetBeforeDoubleClick;
			application.SheetSelectionChange -=  Event_SelectionChange;
		}
		/// <summary>
		/// Releases the shape cache, detaches the events and quits Excel, in that order. Any
		/// failure is logged rather than thrown. When application is already null, nothing happens.
		/// </summary>
		public static void TakeDown()
		{
			try
			{
				if(application!=null)
				{
					// Clears each cached COM shape reference before the list itself is dropped.
					// The FastShapes getter recreates an empty list on its next use.
					for (int i=0; i<FastShapes.Count; i++)
						FastShapes[i]=null;
					FastShapes=null;
					if(book!=null)book=null;
					ExcelHelper.UnHook();
					// Setting application to null afterwards makes the next constructor start a
					// fresh Excel instance instead of using the one that has quit.
					application.Quit();
					application=null;
				}
			}
			catch(Exception ex)
			{
				LogHelper.Exception(ex);
			}
		}

		protected object selectedObject = null;

		/// <summary>
		/// Reuses the Excel instance if one is already running. A failure in Hook or in reading
		/// ActiveWorkbook is logged and the events are unhooked, but the constructor still returns
		/// normally.
		/// </summary>
		public ExcelHelper(object  selectedObject)
		{
			this.selectedObject = selectedObject;
			// The only start-up point for Excel; later instances skip this and share the existing
			// application.
			if(application==null)
				application = new Microsoft.Office.Interop.Excel.ApplicationClass();
			if(application==null)
			{
				String excel = ExcelFlowReaderPlugin.Message.GetString("Message.NoExcel");
				LogHelper.Error(excel);
				throw new Exception(excel);
			}     
			// Excel runs hidden; the workbook is driven only through this class.
			application.Visible = false;    
			try
			{
				Hook();
				// Captures whatever workbook is active at construction, which may be null until
				// OpenXLSFile is called.
				book = application.ActiveWorkbook;
			}
			catch(Exception err)
			{
				LogHelper.Exception(err);
				UnHook();
			}
		}
        public Microsoft.Office.Interop.Excel.Workbook OpenXLSFile(String fileName)
        {
            // Returns null once TakeDown or BeforeBookClose has quit Excel.
            if (application == null) return null;
            // Every optional Open argument is passed as Missing, so Excel applies its defaults.
            // The static book is replaced for all instances.
            book = application.Workbooks.Open(fileName,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value);
            if (book != null)
            {
                // Caches each shape of the active sheet in the static FastShapes list. Excel
                // collections are 1-based, hence Item(i + 1). Each open replaces the list with the
                // shapes of the newly opened workbook.
                ExcelHelper.FastShapes.Clear();
                int shapesCount = this.Shapes.Count;
                for (int i = 0; i < shapesCount; i++)
                {
                    Microsoft.Office.Interop.Excel.Shape s = this.Shapes.Item(i + 1);
                    ExcelHelper.FastShapes.Add(s);
                }

            }
            return book;
        }
		
		public Excel.Workbook Workbook
		{
			get {return book;}
		}


		/// <summary>
		/// Created lazily, so reading it never yields null even after TakeDown has set it to null.
		/// </summary>
		public static ArrayList FastShapes
		{
			get 
			{
				if (shapes==null)
					shapes=new ArrayList();
				return shapes;
			}
			set {shapes=value;}
		}

		private static ArrayList shapes=null;

		public Excel.Shapes Shapes
		{
			get 
			{
				return Worksheet.Shapes;
			}
		}
		/// <summary>
		/// Always resolves through the static book's currently active sheet, so every cell helper
		/// below acts on that sheet. If the active sheet is not a Worksheet, the 'as' cast yields
		/// null.
		/// </summary>
		public Excel.Worksheet Worksheet
		{
			get 
			{
				if (book == null)
					throw new Exception("No workbook");
                return book.ActiveSheet as Worksheet;
			}
		}
		protected int nColumnCount=0;
		public int ColumnCount
		{
			get {return nColumnCount;}
			set {nColumnCount=value;}
		}

		/// <summary>
		/// Both row and column cursors start at 1 because Excel indexes are 1-based. CreateEmptyRow
		/// only advances the row counter.
		/// </summary>
		private int lastrow=1;
		public int LastRow
		{
			get {return lastrow;}
			set {lastrow=value;}
		}
		private int lastcol=1;
		public int LastColumn
		{
			get {return lastcol;}
			set {lastcol=value;}
		}
		private int Offset()
		{
			return 0;
		}

		/// <summary>
		/// Freeze and UnFreeze are meant to be called as a pair around bulk edits; while frozen,
		/// Excel does not redraw.
		/// </summary>
		protected void Freeze()
		{
			application.ScreenUpdating=false;
		}

		protected void UnFreeze()
		{
			application.ScreenUpdating=true;
		}

		public void Zoom(int scale)
		{
			Worksheet.Application.ActiveWindow.Zoom=scale;
		}
		/// <summary>
		/// Passes the flag in the third (Contents) position of Worksheet.Protect and Missing in
		/// every other position, so no password is set.
		/// </summary>
		public void ProtectContents(bool protect)
		{
			object enableSelection = Missing.Value;
			object password = protect;

			Worksheet.Protect(enableSelection, enableSelection, password, enableSelection, enableSelection,
				enableSelection, enableSelection, enableSelection, enableSelection, enableSelection,
				enableSelection,enableSelection, enableSelection, enableSelection,enableSelection, enableSelection); 
		}
		public Microsoft.Office.Interop.Excel.Application Control
		{
			get {return application;}
		}

		protected void CreateEmptyRow()
		{
			lastrow++;
		}

		public virtual void Print()
		{

		}

		public void AutoFitColumn(int col)
		{
			Excel.Range rg=(Excel.Range) Worksheet.Columns[col,Type.Missing];
			rg.EntireColumn.AutoFit();
		}


		public void SetColumnWidth(int col,int width)
		{
            (Worksheet.Cells[1, col] as Excel.Range).EntireColumn.ColumnWidth=width;
		}

		/// <summary>
		/// Null text is written as an empty string. Value2 stores the text without any number
		/// formatting.
		/// </summary>
		public void SetCellText(int row, int column, String text)
		{
			if (text==null) text="";
            Range rg = Worksheet.Cells[row, column] as Range;
            rg.Value2 = text;
		}

		/// <summary>
		/// Returns null for an empty cell, because calling ToString on a null Value2 throws and the
		/// exception is swallowed. Any other failure also returns null.
		/// </summary>
		public String GetCellText(int row, int column)
		{
			String rtn=null;
			try
			{
                Range rg = Worksheet.Cells[row, column] as Range;
				if(rg!=null)
					rtn=rg.Value2.ToString();
			}
			catch(Exception)
			{
			}
			return rtn;
		}

		/// <summary>
		/// Adds a large text-effect shape at 85% transparency, locks it and protects the sheet. Any
		/// COM error is ignored, so the mark may silently be absent.
		/// </summary>
		public void SetWatermark(String mark,float top,float left)
		{
			try
			{
				Excel.Shape shape=Worksheet.Shapes.AddTextEffect(
					Microsoft.Office.Core.MsoPresetTextEffect.msoTextEffect1,mark,"Arial",90.0f,Microsoft.Office.Core.MsoTriState.msoTrue,Microsoft.Office.Core.MsoTriState.msoTrue, left,top);
				shape.Fill.Transparency = .85f;
				shape.Line.Transparency = .85f;
				shape.Fill.ForeColor.SchemeColor= 22;
				shape.Locked=true;
				ProtectContents(true);
			}
			catch(Exception)
			{
			}
		}
		public void SetOrientation(int row, int column,XlOrientation orientation)
		{
            (Worksheet.Cells[row, column] as Range).Orientation = orientation;
		}

		/// <summary>
		/// Writes and styles the cell first, then turns the text downward through SetOrientation.
		/// </summary>
		public void SetVerticalCellText(int row, int column, String txt, String name, float size, bool bold, Color color)
		{
			if (txt==null) txt="";
            Range rg = Worksheet.Cells[row, column] as Range;
			rg.Value2 = txt;
			// Information.RGB packs colours as red + green*256 + blue*65536, which is the integer
			// Excel expects. For example, pure blue (0,0,255) becomes 16711680.
			rg.Font.Color =Information.RGB(color.R,color.G,color.B);
			rg.Font.Name = name;
			rg.Font.Size = size;
			rg.Font.Bold = bold;
			SetOrientation(row,column,XlOrientation.xlDownward);
		}

		/// <summary>
		/// Merges columns startcol through endcol in one row into a single cell and centres the
		/// text across it.
		/// </summary>
		public void SetCoveredCells(int row, int startcol,  int endcol,String txt,String name, float size, bool bold, Color color)
		{
			if (txt==null) txt="";
            Range rg1 = Worksheet.Cells[row, startcol] as Range;
            Range rg2 = Worksheet.Cells[row, endcol] as Range;
            Range rg3=Worksheet.get_Range(rg1,rg2);
			rg3.MergeCells=true;
			rg3.Value2=txt;
			rg3.Font.Color =Information.RGB(color.R,color.G,color.B);
			rg3.Font.Name = name;
			rg3.Font.Size = size;
			rg3.Font.Bold = bold;
			rg3.HorizontalAlignment=XlHAlign.xlHAlignCenter;
		}
		public void SetCellText(int row, int column, String txt,String name, float size, bool bold, Color color)
		{
			if (txt==null) txt="";
            Range rg = Worksheet.Cells[row, column] as Range;
			rg.Value2=txt;
			rg.Font.Color =Information.RGB(color.R,color.G,color.B);
			rg.Font.Name = name;
			rg.Font.Size = size;
			rg.Font.Bold = bold;
		}

		public void SetCellFont(int row,  int column, String name,Color color, int size, bool bold, bool italic)
		{
            Range rg = Worksheet.Cells[row, column] as Range;
			rg.Font.Color =Information.RGB(color.R,color.G,color.B);
			rg.Font.Name = name;
			rg.Font.Bold = bold;
			rg.Font.Italic = italic;
			rg.Font.Size = size;
		}

		public void SetRowFont(int row, String name,Color color, int size, bool bold, bool italic)
		{
            Excel.Range rg = (Excel.Range)Worksheet.Rows[row, Type.Missing];
			rg.EntireRow.Font.Color =Information.RGB(color.R,color.G,color.B);
			rg.EntireRow.Font.Name = name;
			rg.EntireRow.Font.Bold = bold;
			rg.EntireRow.Font.Italic = italic;
			rg.EntireRow.Font.Size = size;
		}

		public void SetTextWrap(int row, int column)
		{
            Range rg = Worksheet.Cells[row, column] as Range;
			rg.HorizontalAlignment=XlHAlign.xlHAlignLeft;
			rg.WrapText=true;
		}

		/// <summary>
		/// Fills the cells of one row from column start to column end. With border set, it draws a
		/// thin box around the whole block rather than around each cell. Errors are swallowed.
		/// </summary>
		public void ColorFill(int row, int start, int end, Color color, bool border)
		{
			try
			{
                Range rg1 = Worksheet.Cells[row, start] as Range;
                Range rg2 = Worksheet.Cells[row, end] as Range;
                Range rg3 = Worksheet.get_Range(rg1, rg2);
				rg3.Interior.Color = Information.RGB(color.R,(int)color.G,(int)color.B);
				if (border)
					rg3.BorderAround(XlLineStyle.xlContinuous,XlBorderWeight.xlThin,XlColorIndex.xlColorIndexAutomatic,null);
			}
			catch(Exception)
			{}
		}

		/// <summary>
		/// Builds the rectangular range between two corner cells. It returns null when Excel
		/// rejects the coordinates, for example a row of 0.
		/// </summary>
		public Range ToRange(int startrow, int startcol,int endrow, int endcol)
		{
			try
			{
                Range rg2 = Worksheet.Cells[endrow, endcol] as Range;
                Range rg1 = Worksheet.Cells[startrow, startcol] as Range;
                return Worksheet.get_Range(rg1, rg2);
			}
			catch(Exception)
			{}

			return null;
		}

		/// <summary>
		/// Draws continuous lines on all four outer edges and on every inner row and column
		/// divider.
		/// </summary>
		public void Borders(int startrow, int startcol,int endrow, int endcol)
		{
			Range rg = ToRange(startrow,startcol,endrow,endcol);
			rg.Borders[XlBordersIndex.xlEdgeBottom].LineStyle=XlLineStyle.xlContinuous;
			rg.Borders[XlBordersIndex.xlInsideHorizontal].LineStyle=XlLineStyle.xlContinuous;
			rg.Borders[XlBordersIndex.xlInsideVertical].LineStyle=XlLineStyle.xlContinuous;
			rg.Borders[XlBordersIndex.xlEdgeTop].LineStyle=XlLineStyle.xlContinuous;
			rg.Borders[XlBordersIndex.xlEdgeLeft].LineStyle=XlLineStyle.xlContinuous;
			rg.Borders[XlBordersIndex.xlEdgeRight].LineStyle=XlLineStyle.xlContinuous;
		}

		/// <summary>
		/// Maps a 1-based column number to a letter by offsetting from 'A', so 3 gives 'C'. It
		/// yields a single character, which only covers columns 1 to 26.
		/// </summary>
		private String ColLeter(int col)
		{
			return Convert.ToChar(((int)'A')+col-1).ToString();
		}

		/// <summary>
		/// Reads numberOfCols cells of one row with a single COM call, using an A1-style address.
		/// For example, startCol 2, numberOfCols 3 and row 5 give "B5:D5".
		/// </summary>
		private Object[] RowValues(int row, int startCol, int numberOfCols)
		{
			if (Worksheet==null)
			{
				return null;
			}

			Object[] text;

			// A one-cell range returns a scalar from Value2 rather than an array, so it is wrapped
			// in a one-element array.
			if (numberOfCols==1)
			{
				object[] oa = new object[] { 
                    Worksheet.get_Range(ColLeter(startCol)+row,
				ColLeter(startCol+numberOfCols-1)+row).Value2};
				text=oa;
			}
			else
			{  
				// A multi-cell Value2 is a 1-based [1, n] array; the loop copies it into a 0-based
				// array of length numberOfCols.
				Object[,] interT=(Object[,])  Worksheet.get_Range(ColLeter(startCol)+row,
					ColLeter(startCol+numberOfCols-1)+row).Value2;
				text=new Object[numberOfCols];
				for (int i=1;i<=numberOfCols;i++)
					text[i-1]= interT[1,i];  
			}

			return text;
		}

		/// <summary>
		/// Chooses the header row that ParseLanes scans: row 10 for the msoShapeFlowchart strategy,
		/// row 1 for every other strategy.
		/// </summary>
		private int VerticalOffset()
		{
			int rtn=1;
			switch (Conversion.Preferences.Strategy)
			{
				case Conversion.Preferences.FlowChartStrategy.AutoShapeType_msoShapeFlowchart:	
					rtn=10;
					break;
				case Conversion.Preferences.FlowChartStrategy.ABeam:
					rtn= 1;
					break;
				default:
					rtn= 1;
					break;
			}

			return rtn;
		}

		/// <summary>
		/// Returns the horizontal centre of the range with Y fixed at 0. The halving uses integer
		/// division, so Left 100 and Width 51 give 100 + 25 = 125.
		/// </summary>
		public System.Drawing.Point CentrePoint(Excel.Range rg)
		{
			int x=Convert.ToInt32(rg.Left) + (Convert.ToInt32(rg.Width) / 2);

			return new System.Drawing.Point(x,0);
		}

                   
		/// <summary>
		/// Converts the shape's point-based position and size to integers with Convert.ToInt32,
		/// which rounds to the nearest whole number and sends halves to the even neighbour.
		/// </summary>
		public System.Drawing.Rectangle ShapeBounds(Microsoft.Office.Interop.Excel.Shape shape)
		{
             
			return new System.Drawing.Rectangle(Convert.ToInt32(shape.Left),
				Convert.ToInt32(shape.Top),
				Convert.ToInt32(shape.Width),
				Convert.ToInt32(shape.Height));
		}

		/// <summary>
		/// Recursive flood fill over the static shape cache. Each shape whose bounds intersect
		/// theshape is added to group and overlapList, and its own overlaps are then followed. For
		/// example, if A touches B and B touches C, then Satellites(A) returns B and C even when A
		/// and C do not touch.
		/// </summary>
		public void Overlaps(Hashtable group, ArrayList overlapList, Microsoft.Office.Interop.Excel.Shape theshape, Microsoft.Office.Interop.Excel.Shape mastershape)
		{

			System.Drawing.Rectangle masterbounds = new System.Drawing.Rectangle(0,0,0,0);
			System.Drawing.Rectangle othershapebounds = new System.Drawing.Rectangle(0,0,0,0);
			masterbounds=this.ShapeBounds(theshape);
			foreach (Microsoft.Office.Interop.Excel.Shape othershape in shapes)
			{
				if (othershape==null)
					continue;
				// Shapes are compared by ID, not by reference, because each COM wrapper may be a
				// different object for the same shape.
				if (othershape.ID==theshape.ID)
					continue;
				if (othershape.ID==mastershape.ID)
					continue;
				// The group table stops a shape from being visited twice, which also ends the
				// recursion once no new overlaps remain.
				if (group.Contains(othershape))continue;

                othershapebounds = this.ShapeBounds(othershape);
				if (othershapebounds.IntersectsWith(masterbounds))
				{
					group[othershape]=othershape;
					overlapList.Add(othershape);
					Overlaps(group, overlapList, othershape,mastershape);
				}
			}

		}

		/// <summary>
		/// The master shape itself is never part of the result; only the shapes reachable from it
		/// through chains of overlap are returned.
		/// </summary>
		public ArrayList Satellites(Excel.Shape mastershape)
		{
			ArrayList overlapList=new ArrayList();
			Hashtable group=new Hashtable();
      
			ArrayList lol=new ArrayList();
			Overlaps(group,overlapList, mastershape,mastershape);
            overlapList.AddRange(lol);
            return overlapList;
		}

		/// <summary>
		/// Scans columns 2 to 99 of the header row. Each cell with a left border marks a lane
		/// boundary: it closes the previous lane's right edge and, if the cell has text, starts a
		/// new LaneDescriptor. A bordered but empty cell sets the right edge without starting a
		/// lane, so a later border moves that edge again. Errors in a column are swallowed and the
		/// scan continues.
		/// </summary>
		public  ArrayList ParseLanes()
		{
			ArrayList rtn=new ArrayList();

			LaneDescriptor prevLane=null;

			int verticalOffset=VerticalOffset();

			for (int i=2;i<100; i++)
			{
				try
				{
                    Range rg = ToRange(verticalOffset, i, verticalOffset, i);
					if (rg!=null)
					{
						int style=Convert.ToInt32(rg.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].LineStyle);
						// Converts the left border's LineStyle to an integer. Zero counts as no
						// boundary.
						if (style!=0)
						{
							if (prevLane!=null)
							{
								prevLane.Right = Convert.ToInt32(rg.Left);
								prevLane.Width=prevLane.Right - prevLane.Left;
							}
							String cell=GetCellText(verticalOffset,i);
							// Only the first scanned column gets a generated "[n]" name when it
							// has no text. Other blank columns produce no lane.
							if (cell==null && i==2)
								cell  = "[" + LaneDescriptor.NextSequenceNumber().ToString() + "]";
							if (cell!=null && cell!="")
							{
							   
								LaneDescriptor lane=new LaneDescriptor(this);
								lane.Name=cell;
								lane.Row=verticalOffset;
								lane.Column=i;
								prevLane=lane;
								lane.Left = Convert.ToInt32 (rg.Left);
								rtn.Add(lane);
							}                  
						}                                                    
					}
				}
				catch(Exception)
				{}

			}

			return rtn;
		}

		/// <summary>
		/// A null shape yields an empty string. Unless RawAlternativeText is set, only the text
		/// after the last colon is returned, so "Group:Task" gives "Task". A colon at index 0 is
		/// kept, because pos must be greater than 0.
		/// </summary>
		public static String AlternativeText(Microsoft.Office.Interop.Excel.Shape shape)
		{
			String rtn="";
			String raw="";

			if (shape!=null)
				rtn=shape.AlternativeText;
			int pos=rtn.LastIndexOf(":");
			if (pos>0 &&Conversion.Preferences.RawAlternativeText==false) 
				raw =rtn.Substring(pos+1);
			else 
				raw =rtn;
			return raw;

		}

		public void SetCellColor(int row, int column, System.Drawing.Color color)
		{
            Range rg = Worksheet.Cells[row, column] as Range;
			object oColor= Information.RGB(color.R,color.G,color.B);
			rg.Interior.Color =oColor;
		}
		public void SetRowColor(int row, System.Drawing.Color color)
		{
            Excel.Range rg = (Excel.Range)Worksheet.Rows[row, Type.Missing];
			object oColor= Information.RGB(color.R,color.G,color.B);
			rg.EntireRow.Interior.Color =oColor;
		}

		public void SetRowAlignment(int row,XlVAlign v,XlHAlign h, int height, bool  wraptext)
		{
			Excel.Range rg = (Excel.Range) Worksheet.Rows[row,Type.Missing];
			 rg.EntireRow.VerticalAlignment=v;
	 		 rg.EntireRow.HorizontalAlignment=h;
			 rg.EntireRow.RowHeight=height;
			 rg.EntireRow.WrapText=wraptext;
		}

		/// <summary>
		/// An unnamed colour's Name is its hex ARGB text, and an opaque one starts with "ff". Such
		/// a colour is rebuilt from that text through ColorTranslator.FromHtml; every other colour
		/// is returned unchanged.
		/// </summary>
		public  Color Munge(Color c)
		{
			if (c.Name.StartsWith("ff"))
				return ColorTranslator.FromHtml("#"+c.Name);
			else return c;
		}

		public object SelectedObject
		{
			get {return selectedObject;}
			set {selectedObject=value;}
		}
		public object Table
		{
			get {return Worksheet;}
		}

		public static void OnBeforeDoubleClick(object sheet,Microsoft.Office.Interop.Excel.Range target, ref bool cancel)
		{
		}

		public static void OnSelectionChange(object sheet,Microsoft.Office.Interop.Excel.Range target)
		{
		}

		private static void DocEvents_SelectionChange(object sheet,Microsoft.Office.Interop.Excel.Range target)
		{
			OnSelectionChange(sheet,target);
		}
      
		private static void DoSheetBeforeDoubleClick(object sheet,Microsoft.Office.Interop.Excel.Range target, ref bool cancel)
		{
			OnBeforeDoubleClick(sheet,target,ref cancel);
		}

		public virtual void OnCellChange(Microsoft.Office.Interop.Excel.Range Target)
		{
		}

		private void CellsChange(Microsoft.Office.Interop.Excel.Range Target)
		{
			OnCellChange(Target);
		}

		
		public static void OnBeforeBookClose(Microsoft.Office.Interop.Excel.Workbook Wb, ref bool Cancel)
		{
		}

		/// <summary>
		/// Reacts only when the closing workbook has the same name as the tracked book. In that
		/// case it runs the static OnBeforeBookClose callback first, then detaches the events and
		/// quits Excel, mirroring TakeDown.
		/// </summary>
		private static void BeforeBookClose(Microsoft.Office.Interop.Excel.Workbook Wb, ref bool Cancel)
		{
			if(Wb.Name == book.Name)
			{
				OnBeforeBookClose(Wb,ref Cancel);
				UnHook();
				book=null;
				// application is cleared afterwards, so a later ExcelHelper constructor starts a
				// new Excel instance.
				application.Quit();
				application=null;
			}
		}

		public virtual  void Do()
		{
		}

	}
}
