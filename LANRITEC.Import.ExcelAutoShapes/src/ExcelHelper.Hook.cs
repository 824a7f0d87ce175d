using Excel = Microsoft.Office.Interop.Excel;

namespace LANRITEC.Import.ExcelAutoShapes
{
	public partial class ExcelHelper
	{
		/// <summary>
		/// Makes the delegates of the application's events and attaches them; UnHook detaches the same delegates.
		/// </summary>
		public static void Hook()
		{
			EventDel_BeforeBookClose = new Excel.AppEvents_WorkbookBeforeCloseEventHandler(BeforeBookClose);
			Event_SheetBeforeDoubleClick = new Excel.AppEvents_SheetBeforeDoubleClickEventHandler(DoSheetBeforeDoubleClick);
			Event_SelectionChange = new Excel.AppEvents_SheetSelectionChangeEventHandler(DocEvents_SelectionChange);
			application.WorkbookBeforeClose += EventDel_BeforeBookClose;
			application.SheetBeforeDoubleClick += Event_SheetBeforeDoubleClick;
			application.SheetSelectionChange += Event_SelectionChange;
		}
	}
}
