/*
 * Each case builds a sample model, runs one analysis report or opens the analysis editor, and
 * checks the result. Reports are read back from the .xls with NPOI and checked for cell text, fill
 * colours and row heights. AnalysisTests only declares the facts, and each one calls a static
 * method of AnalysisCase. The cases share the Rows and RowOf helpers. Every case opens the
 * workbench first and deletes the report file after reading it. The categories and preferences
 * cases also undo their workspace or preference changes in finally blocks, so later facts in the
 * same collection start from the same state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANRITEC.Analysis;
using LANRITEC.Analysis.Core;
using LANRITEC.Analysis.Core.Reports;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.Core.Categories;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Workbench;
using LANRITEC.Metrics.Calculate;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The analysis reports (LANRITEC.Analysis): .xls workbooks written through the xlsgen stand-in and read
	/// back, and the in-app analysis editor.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class AnalysisTests
	{
		/// <summary>
		/// Loads the metrics and analysis plugins before any fact runs. The platform argument is
		/// not used in the body.
		/// </summary>
		public AnalysisTests(TestPlatform platform)
		{
			Platform.GetPlugin("LANRITEC.Metrics");
			Platform.GetPlugin("LANRITEC.Analysis");
		}

		[Fact]
		public void VolumesReportIsWrittenWithTheRowsAndTotalsOfTheDiagram()
		{
			AnalysisCase.Volumes();
		}

		[Fact]
		public void CategoriesReportHasAColumnForTheCategorySetWithTheTasksCategories()
		{
			AnalysisCase.Categories(true);
		}

		[Fact]
		public void CategoriesReportIsWrittenForASetWithoutAColourAttribute()
		{
			AnalysisCase.Categories(false);
		}

		[Fact]
		public void WhereUsedReportListsAnAttachedDocument()
		{
			AnalysisCase.WhereUsed();
		}

		[Fact]
		public void ReportPreferencesFromThePageShapeTheWorkbook()
		{
			AnalysisCase.Preferences();
		}

		[Fact]
		public void AnalysisEditorFillsItsTableFromTheReport()
		{
			AnalysisCase.Editor();
		}
	}

	internal static class AnalysisCase
	{
		/// <summary>
		/// The rows of the first sheet of the workbook, each as the text of its cells.
		/// </summary>
		public static List<string[]> Rows(string file)
		{
			List<string[]> rows = new List<string[]>();
			using (FileStream stream = File.OpenRead(file))
			{
				ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
				// LastRowNum is the last 0-based row index, so the list keeps one entry per sheet
				// row, empty rows included. This lets a row's position in the list be used as its
				// sheet row index.
				for (int r = 0; r <= sheet.LastRowNum; r++)
				{
					IRow row = sheet.GetRow(r);
					// LastCellNum is one past the last cell, or -1 for a row with no cells, so the
					// clamp gives an empty array for empty or missing rows.
					string[] cells = new string[row == null ? 0 : Math.Max(0, (int)row.LastCellNum)];
					for (int c = 0; c < cells.Length; c++)
					{
						ICell cell = row.GetCell(c);
						// Gaps inside a row read as "". Numeric cells go through double.ToString
						// under the current culture, so a stored 43.0 reads "43".
						cells[c] = cell == null ? "" : cell.CellType == CellType.Numeric ? cell.NumericCellValue.ToString() : cell.StringCellValue;
					}
					rows.Add(cells);
				}
			}
			return rows;
		}

		static string[] RowOf(List<string[]> rows, string name)
		{
			// Returns the first row with a cell exactly equal to name, or null. Callers that index
			// the result then throw.
			foreach (string[] row in rows)
				if (Array.IndexOf(row, name) >= 0)
					return row;
			return null;
		}

		public static void Volumes()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			MetricsCase.Fill(m);
			// As ReportManager.Execute does: the diagram's metrics are recalculated first.
			JobCalculate job = new JobCalculate(null, m.Diagram.ToString());
			job.SelectedObject = m.Diagram;
			job.Recalculate = true;
			job.JobType = JobCalculate.JobType_REFRESH_DIAGRAM;
			job.Schedule();
			// Polls until the diagram's total cost reads "43", so the report, which is handed the
			// same job, sees recalculated values.
			Assert.True(MetricsCase.WaitFor(() => MetricsCase.Value(m.Diagram, "Cost.TotalCost") == "43"), "the diagram is recalculated");

			ReportVolumeCosts_DiagramNativeXL report = new ReportVolumeCosts_DiagramNativeXL(m.Diagram, job);
			report.Do(new NullProgressMonitor());
			List<string[]> rows = Rows(report.OutputFileName);
			File.Delete(report.OutputFileName);
			// Rows: pool, lane, its events and tasks, the lane's subtotal, ..., the pool's subtotal, the total
			// (lanes, tasks and events in the order of their shapes).
			int sales = rows.FindIndex(r => Array.IndexOf(r, "Orders.Main Pool.Sales") >= 0);
			int store = rows.FindIndex(r => Array.IndexOf(r, "Orders.Main Pool.Store") >= 0);
			// Both lane rows must come after the header row at index 0. On failure the message
			// lists every row, with cells joined by "|".
			Assert.True(sales > 0 && store > 0, string.Join("\n", rows.ConvertAll(r => string.Join("|", r))));
			string[] check = RowOf(rows, "Check order");
			// Compares the fourteen cells from the fourth one onward (indexes 3 to 16) of the
			// task's row.
			Assert.Equal(new[] { "0.01", "0", "6", "6", "2", "20", "5", "31", "10", "0", "True", "30m", "5h", "1m" }, new ArraySegment<string>(check, 3, 14));
			// the lanes' subtotals
			Assert.True(rows.Exists(r => r[0] == "" && Array.IndexOf(r, "31") >= 0 && Array.IndexOf(r, "5h") >= 0));
			// A lane subtotal row has an empty first cell. This one holds the other lane's 12 and
			// 4h.
			Assert.True(rows.Exists(r => r[0] == "" && Array.IndexOf(r, "12") >= 0 && Array.IndexOf(r, "4h") >= 0));
			Assert.Contains("12", RowOf(rows, "Ship"));
			// the diagram's totals under their headers
			string[] total = rows[rows.Count - 1];
			// The last row holds the diagram totals. Columns are looked up by their header text in
			// row 0, so the checks do not depend on column order.
			Assert.Equal("43", total[Array.IndexOf(rows[0], "Total cost")]);
			Assert.Contains("4.3", total);
			Assert.Equal("9h", total[Array.IndexOf(rows[0], "Total time")]);
		}

		/// <param name="colour">Whether the set defines the backgroundColor attribute.</param>
		public static void Categories(bool colour)
		{
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin("LANRITEC.Core.Categories");
			// A Guid-named temporary folder keeps runs apart, and the finally block removes it.
			string dir = Path.Combine(Path.GetTempPath(), "obdevo-analysis-" + Guid.NewGuid().ToString("N"));
			IProject project = ResourcesPlugin.Workspace.CreateProject(dir);
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
			try
			{
				// Lookups use the id path "Prio.high", while the report's column header is
				// expected to read "Priority".
				CategorySet set = new CategorySet("Prio", "Priority");
				// the report colours a category's cell by its backgroundColor attribute
				if (colour)
					set.Definition.AddAttribute(new CategoryAttribute("backgroundColor", "Colour", CategoryAttributeType.Color));
				Category high = new Category("high", "High", set);
				// Defaults are filled first, so the colour set below overrides the default rather
				// than being replaced by it.
				Category.FillAttributeDefaults(high);
				if (colour)
					high.SetAttributeValue("backgroundColor", System.Drawing.Color.Orange);
				set.AddCategory(high);
				CategoriesManager source = new CategoriesManager();
				source.AddCategorySet(set);
				source.Write(Path.Combine(dir, "prio.categories"), null);
				// The written categories file becomes the project's default, which is where the
				// opened model finds its category sets.
				new ProjectDefaultFileManager(CategoriesManager.CategoriesFileExtension).SetDefault(project, ModelTests.Sample.AddFile(project, "prio.categories"));
				ModelTests.Sample m = new ModelTests.Sample();
				// a sub-process linked back to its own diagram: the report ends at the call back
				var back = (LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess)m.Do(new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions.BPD_CreateSubProcessTransaction("sub", m.Tree, m.Lane2, "Back", m.Diagram));
				Assert.True(new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions.BPD_LinkToExternalProcessTransaction("link", m.Tree, back, m.Diagram, m.Diagram).Do());
				m.Tree.URI = Path.Combine(dir, "orders.model");
				Assert.True(m.Tree.Save());
				// The model is saved into the project and opened as a workspace file. The task and
				// diagram are then taken from that file's tree by ID, not from m.Tree.
				IFile file = ModelTests.Sample.AddFile(project, "orders.model");
				ResourcesPlugin.StructuredFileTypeManager.GetManager(file).Open(file, null);
				BPObject check = ModelFileManager.GetTree(file).FindOneByID(m.Check.ID);
				CategoriesManager manager = CategoriesManager.GetManager(check);
				// Waits until the manager has loaded the set from the file before assigning the
				// category.
				CoreDataTests.Wait.Until(() => manager.GetCategory("Prio.high") != null);
				manager.AddCategory(check, manager.GetCategory("Prio.high"));

				Categories_DiagramNativeXL report = new Categories_DiagramNativeXL(ModelFileManager.GetTree(file).FindOneByID(m.Diagram.ID));
				report.Do(new NullProgressMonitor());
				List<string[]> rows = Rows(report.OutputFileName);
				int column = Array.IndexOf(rows[0], "Priority");
				// The category column must exist and must not be the first column; on failure the
				// message shows the header row.
				Assert.True(column > 0, string.Join("|", rows[0]));
				Assert.Equal("High", RowOf(rows, "Check order")[column]);
				// the category's cell is filled with its colour, else with the report's white
				using (FileStream stream = File.OpenRead(report.OutputFileName))
				{
					HSSFWorkbook book = new HSSFWorkbook(stream);
					// Because Rows keeps one entry per sheet row, the list index of the task's row
					// is also its sheet row index.
					ICellStyle style = book.GetSheetAt(0).GetRow(rows.IndexOf(RowOf(rows, "Check order"))).GetCell(column).CellStyle;
					Assert.Equal(FillPattern.SolidForeground, style.FillPattern);
					// System.Drawing.Color.Orange is 255, 165, 0. Without the attribute the cell
					// is still solid-filled, in white.
					Assert.Equal(colour ? new byte[] { 255, 165, 0 } : new byte[] { 255, 255, 255 }, book.GetCustomPalette().GetColor(style.FillForegroundColor).RGB);
				}
				File.Delete(report.OutputFileName);
			}
			finally
			{
				// Removes the project and deletes the folder even when an assertion has failed.
				new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
				Directory.Delete(dir, true);
			}
		}

		public static void WhereUsed()
		{
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin("LANRITEC.Core.AssociatedDocuments");
			ModelTests.Sample m = new ModelTests.Sample();
			IAssociatedDocumentsAdapter docs = (IAssociatedDocumentsAdapter)m.Ship.GetAdapter(typeof(IAssociatedDocumentsAdapter));
			// The adapter is loaded before the document is added and saved afterwards, so the
			// report sees the attachment.
			docs.Load();
			docs.CreateNew("http://example.org/packing-list");
			docs.Save();

			WhereUsedNativeXL report = new WhereUsedNativeXL(m.Diagram);
			report.Do(new NullProgressMonitor());
			List<string[]> rows = Rows(report.OutputFileName);
			File.Delete(report.OutputFileName);

			// The row is found by the document's address. It must also name the task and the path
			// of its lane.
			string[] row = RowOf(rows, "http://example.org/packing-list");
			Assert.NotNull(row);
			Assert.Contains("Ship", row);
			Assert.Contains("Orders.Main Pool.Store", row);
		}

		public static void Preferences()
		{
			GuiWorkbench.EnsureOpen();
			LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage page =
				Assert.IsType<LANRITEC.Analysis.Core.Preferences.ReportPreferencesPage>(EditorCase.Page("LANRITEC.Analysis.Core.Preferences"));
			Assert.Equal("Reports", page.Title);
			// The preference fields are changed directly, and PerformOK applies them as the page's
			// OK button would.
			page.prefs.HeaderRowHeight = 50;
			// a colour of the page's Custom tab is stored by its hex name
			page.prefs.HeaderCellColor = System.Drawing.Color.FromArgb(18, 52, 86);
			Assert.True(page.PerformOK());
			try
			{
				ModelTests.Sample m = new ModelTests.Sample();
				WhereUsedNativeXL report = new WhereUsedNativeXL(m.Diagram);
				report.Do(new NullProgressMonitor());
				using (FileStream stream = File.OpenRead(report.OutputFileName))
				{
					HSSFWorkbook book = new HSSFWorkbook(stream);
					// Row 0 is the header row, so its height and its first cell's fill reflect the
					// two preferences.
					Assert.Equal(50f, book.GetSheetAt(0).GetRow(0).HeightInPoints);
					ICellStyle header = book.GetSheetAt(0).GetRow(0).GetCell(0).CellStyle;
					// The RGB round-trips exactly because a colour missing from the palette gets a
					// palette place of its own when the workbook is written.
					Assert.Equal(new byte[] { 18, 52, 86 }, book.GetCustomPalette().GetColor(header.FillForegroundColor).RGB);
				}
				File.Delete(report.OutputFileName);
			}
			finally
			{
				// Applies 35 and Gray again so that reports in later facts do not carry this
				// test's values.
				page.prefs.HeaderRowHeight = 35;
				page.prefs.HeaderCellColor = System.Drawing.Color.Gray;
				page.PerformOK();
			}
		}

		public static void Editor()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			MetricsCase.Fill(m);
			new ManagerOperations().RefreshMetrics(m.Diagram);
			// Opens the analysis editor on the diagram with the volumes-and-costs analysis type,
			// under the editor's id.
			IEditor editor = GuiWorkbench.Layout.OpenEditor(new AnalysisEditorInput(m.Diagram, BaseAnalysisType.VolumesAndCosts), AnalysisEditor.EI_ANALYSIS);
			try
			{
				// The editor's control must be an XPTable table, and one of its cells must hold
				// the task's name.
				XPTable.Models.Table table = (XPTable.Models.Table)Assert.IsType<AnalysisEditor>(editor).Control;
				bool found = false;
				foreach (XPTable.Models.Row row in table.TableModel.Rows)
					foreach (XPTable.Models.Cell cell in row.Cells)
						found |= cell.Text == "Check order";
				Assert.True(found, "the task has a row");
				// select all and copy: the table as tab-separated text on the clipboard
				IActionBars bars = ((AnalysisEditor)editor).EditorSite.ActionBars;
				// Copy must be enabled before anything is selected. Select-all then copy puts the
				// table on the clipboard.
				Assert.True(bars.GetGlobalActionHandler("copy").Enabled);
				bars.GetGlobalActionHandler("selectAll").Run();
				bars.GetGlobalActionHandler("copy").Run();
				// The task's name is followed by its first three values, tab-separated. These are
				// the same values the volumes report writes for it.
				Assert.Contains("Check order\t0.01\t0\t6", System.Windows.Forms.Clipboard.GetText());
			}
			finally
			{
				// Closes the editor even when an assertion above has failed.
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}
	}
}
