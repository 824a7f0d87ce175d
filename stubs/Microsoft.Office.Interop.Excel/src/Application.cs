// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel). Excel is a host program that these machines
// lack; this replacement holds only the members the AutoShapes import calls. It opens a real .xlsx workbook through
// DocumentFormat.OpenXml and gives its sheets, cells (values, borders, fonts) and drawing shapes. There is no window:
// Visible, ScreenUpdating and Zoom are kept but show nothing, and the application's events are never raised.
// Changes made through it (cell values, formats) stay in memory; nothing is written back to the file.
using System.Collections;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
	public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);

	public delegate void AppEvents_SheetBeforeDoubleClickEventHandler(object Sh, Range Target, ref bool Cancel);

	public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);

	/// <summary>
	/// The application: its open workbooks, the active one and a window that shows nothing.
	/// </summary>
	public class Application
	{
		private readonly Workbooks workbooks;
		private readonly Window window = new Window();

		public Application()
		{
			workbooks = new Workbooks(this);
		}

		public bool Visible { get; set; }

		public bool ScreenUpdating { get; set; } = true;

		public Workbooks Workbooks => workbooks;

		public Workbook ActiveWorkbook { get; internal set; }

		public Window ActiveWindow => window;

		public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;

		public event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;

		public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

		/// <summary>
		/// Closes every workbook.
		/// </summary>
		public void Quit()
		{
			workbooks.Clear();
			ActiveWorkbook = null;
		}
	}

	public class ApplicationClass : Application
	{
	}

	/// <summary>
	/// The application's window; it is never shown.
	/// </summary>
	public class Window
	{
		public object Zoom { get; set; } = 100;
	}

	/// <summary>
	/// The open workbooks.
	/// </summary>
	public class Workbooks : IEnumerable
	{
		private readonly Application application;
		private readonly ArrayList books = new ArrayList();

		internal Workbooks(Application application)
		{
			this.application = application;
		}

		public int Count => books.Count;

		/// <summary>
		/// Reads the .xlsx file and makes it the active workbook; the other arguments are ignored, as Excel does with
		/// missing ones.
		/// </summary>
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
			object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			Workbook book = new Workbook(application, Path.GetFullPath(Filename));
			books.Add(book);
			application.ActiveWorkbook = book;
			return book;
		}

		internal void Clear()
		{
			books.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return books.GetEnumerator();
		}
	}
}
