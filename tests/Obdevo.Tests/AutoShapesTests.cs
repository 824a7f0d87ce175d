/*
 * Tests of the workbook import. Each test builds one or more .xlsx files by hand as zip archives
 * of Open XML parts, with lane headers in row 10 and shapes and glued connectors in the sheet's
 * drawing. It runs ToBPMN.Convert into a measure point of a model file saved and opened in a
 * scratch project, then walks the resulting diagram's tree to check lanes, tasks, events, flows,
 * associations and documentation. The workbench must be open and the reader plugin loaded before
 * any conversion. The strategy tests also edit or plant a strategy file, and reset Decoder's
 * static Project and Lookups afterwards, since those values outlive a single test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Editors;
using LANRITEC.Import.ExcelAutoShapes;
using LANRITEC.Import.ExcelAutoShapes.Conversion;
using LANRITEC.Import.ExcelAutoShapes.Editors;
using Xunit;
using Path = System.IO.Path;
using Decoder = LANRITEC.Import.ExcelAutoShapes.Conversion.Decoder;

namespace Obdevo.Tests
{
	/// <summary>
	/// The Excel AutoShapes import (LANRITEC.Import.ExcelAutoShapes) on the Excel stand-in: a workbook the test writes becomes a diagram under a
	/// measure point, as the import action runs it; the strategy editor's table decides the types.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class AutoShapesTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for every Fact, so each Fact gets its own ScratchProject,
		/// which Dispose removes afterwards.
		/// </summary>
		readonly ScratchProject scratch = new ScratchProject("autoshapes");

		/// <summary>
		/// The fixture parameter makes the collection's shared TestPlatform exist before the test
		/// runs; nothing from it is kept.
		/// </summary>
		public AutoShapesTests(TestPlatform platform)
		{
		}

		public void Dispose()
		{
			scratch.Dispose();
		}

		/// <summary>
		/// Each Fact passes its scratch project to the AutoShapesCase method of the same purpose,
		/// which holds all steps and assertions.
		/// </summary>
		[Fact]
		public void WorkbookBecomesADiagramWithLanesTasksEventsAndFlowsThenTheDefaultScriptRuns() { AutoShapesCase.Import(scratch); }

		[Fact]
		public void TwoWorkbooksWithTheSameShapeIdsAndLanesBothBecomeDiagrams() { AutoShapesCase.TwoWorkbooks(scratch); }

		[Fact]
		public void WorkbookThatFailsIsLoggedAndTheNextOneIsStillImported() { AutoShapesCase.FailingWorkbook(scratch); }

		[Fact]
		public void StrategySavedInTheEditorDecidesTheTypesOfTheNextImport() { AutoShapesCase.Strategy(scratch); }

		[Fact]
		public void StrategyFileHoldingAnotherTypeIsRefused() { AutoShapesCase.ForeignStrategy(scratch); }
	}

	/// <summary>
	/// The test bodies share no fields, but Decoder's static Project and Lookups carry over between
	/// calls, which is why Strategy and ForeignStrategy rebuild them.
	/// </summary>
	internal static class AutoShapesCase
	{
		/// <summary>
		/// A measure point in a model file of the project, opened as the navigator opens it.
		/// </summary>
		static BPD_MeasurePoint MeasurePoint(ScratchProject scratch)
		{
			BPMNTree tree = new BPMNTree();
			// A new tree gets one measure point named Imports under its root; Do must succeed
			// before TargetObject holds the new object.
			BPTreeTransactionBase t = new BPD_CreateMeasurePointTransaction("mp", tree, tree.BPMNRoot, "Imports", tree.BPMNRoot);
			Assert.True(t.Do());
			// Only the ID is kept, because the caller must get the measure point from the tree of
			// the opened file, not from this in-memory tree.
			string id = t.TargetObject.ID;
			tree.URI = Path.Combine(scratch.Project.RootFolder.URI, "imports.model");
			Assert.True(tree.Save());
			IFile file = ModelTests.Sample.AddFile(scratch.Project, "imports.model");
			// Opening the file through its type's manager lets ModelFileManager.GetTree return the
			// file's tree, which is then searched by the saved ID.
			ResourcesPlugin.StructuredFileTypeManager.GetManager(file).Open(file, null);
			return (BPD_MeasurePoint)ModelFileManager.GetTree(file).FindOneByID(id);
		}

		/// <summary>
		/// Two lanes (header cells with a left border in row 10), a start and an end terminator, two process boxes
		/// and three glued connectors, and a document shape glued to each process box.
		/// </summary>
		static string OrdersWorkbook(string dir)
		{
			// Lanes start at B (column 1) and F (column 5), so Check order at columns 1 to 4 falls
			// in Sales and Ship goods at 6 to 9 in Shipping. Connectors 6, 7 and 8 join shapes
			// 2>3>4>5 as three flows; connectors 10 and 12 join the two notes to the process
			// boxes. That makes six shapes and five connectors, eleven in all.
			string path = Path.Combine(dir, "orders.xlsx");
			WriteWorkbook(path, new[] { "B:Sales", "F:Shipping" }, new[]
			{
				"2|Start 1|Flow:Order received|flowChartTerminator|1,11,3,13",
				"3|Process 2|Flow:Check order|flowChartProcess|1,15,4,18",
				"4|Process 3|Flow:Ship goods|flowChartProcess|6,15,9,18",
				"5|End 4|Flow:Goods shipped|flowChartTerminator|6,21,8,23",
				"9|Note 9|Flow:Checked by hand|flowChartDocument|1,20,3,22",
				"11|Note 11|Flow:Packed in boxes|flowChartDocument|10,15,12,18"
			}, new[] { "6|2|3|2,13,3,15", "7|3|4|4,16,6,16", "8|4|5|7,18,7,21", "10|3|9|2,18,2,20", "12|11|4|10,16,9,16" });
			return path;
		}

		static BPD_Diagram RunImport(BPD_MeasurePoint mp, string workbook, IProject project)
		{
			// Convert runs with no progress monitor; the diagram is then found by the workbook's
			// name without extension, so orders.xlsx gives orders, and Single fails if there is
			// none or more than one.
			new ToBPMN(mp, new ArrayList { workbook }, project).Convert((IProgressMonitor)null);
			return ((ICollection)mp.Children.Values).OfType<BPD_Diagram>().Single(d => d.Name == Path.GetFileNameWithoutExtension(workbook));
		}

		/// <summary>
		/// Depth-first list of all descendants, each parent before its children; the starting
		/// object itself is left out.
		/// </summary>
		static List<BPObject> All(BPObject parent)
		{
			List<BPObject> all = new List<BPObject>();
			foreach (BPObject child in parent.Children.Values)
			{
				all.Add(child);
				all.AddRange(All(child));
			}
			return all;
		}

		public static void Import(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin(ExcelFlowReaderPlugin.Identifier);
			// The default script writes the shape count into the diagram's documentation, so the
			// final assertion proves it ran after conversion and saw the workbook's shapes.
			IFile script = scratch.AddFile("post.lua", "Convertor.Diagram.Documentation = 'post-processed ' .. Convertor.Excel.Shapes.Count");
			ExcelFlowReaderPlugin.DefaultLuaManager.SetDefault(scratch.Project, script);
			BPD_MeasurePoint mp = MeasurePoint(scratch);

			BPD_Diagram diagram = RunImport(mp, OrdersWorkbook(scratch.Root), scratch.Project);

			List<BPObject> all = All(diagram);
			BPD_Swimlane[] lanes = diagram.MainPool.Lanes.Cast<BPD_Swimlane>().ToArray();
			// Lane names are sorted because the test does not fix the order in which lanes are
			// created.
			Assert.Equal(new[] { "Sales", "Shipping" }, lanes.Select(l => l.Name).OrderBy(n => n));
			BPD_Task check = all.OfType<BPD_Task>().Single(t => t.Name == "Check order");
			BPD_Task ship = all.OfType<BPD_Task>().Single(t => t.Name == "Ship goods");
			// A task's parent is the lane whose header column its anchor falls under.
			Assert.Equal("Sales", ((BPObject)check.Parent).Name);
			Assert.Equal("Shipping", ((BPObject)ship.Parent).Name);
			Assert.Equal("Flow:Check order", check.Documentation);
			// The preset flowChartProcess comes back as a child property named msoShapeType
			// holding the matching shape type name.
			Assert.Equal("msoShapeFlowchartProcess", Convert.ToString(((ICollection)check.Children.Values).OfType<BPD_Property>().Single(p => p.Name == "msoShapeType").Value));
			BPD_StartEvent start = Assert.Single(all.OfType<BPD_StartEvent>());
			BPD_EndEvent end = Assert.Single(all.OfType<BPD_EndEvent>());
			Assert.Equal("Start 1", start.Name);
			// Flows become source>target strings and are sorted, so only the set of connections is
			// checked, not their creation order.
			string[] flows = all.OfType<BPD_SequenceFlow>().Select(f => f.Source.Name + ">" + f.Target.Name).OrderBy(f => f).ToArray();
			Assert.Equal(new[] { "Check order>Ship goods", "Ship goods>End 4", "Start 1>Check order" }, flows);
			// The two ends of each association are sorted within the pair: connector 10 runs from
			// the process to the note but connector 12 runs from the note to the process, and
			// direction is not checked.
			string[] notes = all.OfType<BPD_Association>().Select(a => string.Join("-", new[] { a.Source.Name, a.Target.Name }.OrderBy(n => n))).OrderBy(a => a).ToArray();
			Assert.Equal(new[] { "Check order-Note 9", "Note 11-Ship goods" }, notes);
			// Eleven is the six shapes plus the five connectors of OrdersWorkbook.
			Assert.Equal("post-processed 11", diagram.Documentation);

			// A workbook without shapes still gets its diagram with the lanes of its header row.
			string empty = Path.Combine(scratch.Root, "empty.xlsx");
			// No shapes and no connectors: the drawing part is still written, but it is empty.
			WriteWorkbook(empty, new[] { "B:Sales" }, new string[0], new string[0]);
			BPD_Diagram bare = RunImport(mp, empty, scratch.Project);
			Assert.Empty(All(bare).OfType<BPD_Task>());
			Assert.Equal("Sales", ((BPObject)bare.MainPool.Lanes[0]).Name);
		}

		/// <summary>
		/// Excel numbers the shapes of every sheet from 2, so two workbooks of one import share shape IDs (and here lane names).
		/// </summary>
		public static void TwoWorkbooks(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin(ExcelFlowReaderPlugin.Identifier);
			BPD_MeasurePoint mp = MeasurePoint(scratch);
			// The copy has the same shape IDs 2 to 12 and the same lane names; the diagrams differ
			// only by file name, orders and returns.
			string orders = OrdersWorkbook(scratch.Root), returns = Path.Combine(scratch.Root, "returns.xlsx");
			File.Copy(orders, returns);

			new ToBPMN(mp, new ArrayList { orders, returns }, scratch.Project).Convert((IProgressMonitor)null);

			foreach (BPD_Diagram diagram in ((ICollection)mp.Children.Values).OfType<BPD_Diagram>())
			{
				// Each diagram must hold its own two tasks and three flows, so IDs shared by both
				// workbooks must not join shapes across diagrams.
				Assert.Equal(new[] { "Check order", "Ship goods" }, All(diagram).OfType<BPD_Task>().Select(t => t.Name).OrderBy(n => n));
				Assert.Equal(3, All(diagram).OfType<BPD_SequenceFlow>().Count());
			}
			Assert.Equal(2, ((ICollection)mp.Children.Values).OfType<BPD_Diagram>().Count());
		}

		/// <summary>
		/// A workbook whose conversion throws (two lanes of one name) is logged as an error; the next workbook is imported.
		/// </summary>
		public static void FailingWorkbook(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin(ExcelFlowReaderPlugin.Identifier);
			BPD_MeasurePoint mp = MeasurePoint(scratch);
			string twice = Path.Combine(scratch.Root, "twice.xlsx");
			// Two header cells both named Sales make the conversion of this workbook throw.
			WriteWorkbook(twice, new[] { "B:Sales", "F:Sales" }, new string[0], new string[0]);
			ArrayList errors = new ArrayList();
			// Only messages of Error severity are collected; the handler is removed in finally so
			// a throw from Convert does not leave it on the platform event.
			LoggingEventHandler listener = delegate(object sender, LoggingEventArgs e) { if (e.Status.Severity == StatusSeverities.Error) errors.Add(e.Status.Message); };
			Platform.Logging += listener;
			try
			{
				// The failing workbook comes first, so the orders diagram proves Convert went on
				// to the next file.
				new ToBPMN(mp, new ArrayList { twice, OrdersWorkbook(scratch.Root) }, scratch.Project).Convert((IProgressMonitor)null);
			}
			finally
			{
				Platform.Logging -= listener;
			}

			Assert.Single(errors);
			BPD_Diagram orders = ((ICollection)mp.Children.Values).OfType<BPD_Diagram>().Single(d => d.Name == "orders");
			Assert.Equal(2, All(orders).OfType<BPD_Task>().Count());
		}

		public static void Strategy(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin(ExcelFlowReaderPlugin.Identifier);
			// An empty strategy file, so the editor shows the mapping the lookups start with.
			IFile file = scratch.AddFile("flow.autoshapes", "");
			// With no project set, the lookups are rebuilt before the editor reads them.
			Decoder.Project = null;
			Decoder.InitializeLookups();
			StrategyEditor editor = Assert.IsType<StrategyEditor>(GuiWorkbench.Layout.OpenEditor(new FileEditorInput(file), "LANRITEC.Import.ExcelAutoShapes.Editors.StrategyEditor"));
			try
			{
				// Each editor row holds a shape type name in cell 0 and the full name of the
				// target type in cell 1.
				XPTable.Models.Row process = editor.Table.TableModel.Rows.Cast<XPTable.Models.Row>().Single(r => r.Cells[0].Text == "msoShapeFlowchartProcess");
				Assert.Equal(typeof(BPD_Task).FullName, process.Cells[1].Text);
				process.Cells[1].Text = typeof(BPD_XOR).FullName;
				// Changing the cell text alone does not write anything; DoSave stores the edited
				// mapping in the file.
				editor.DoSave(null);
			}
			finally
			{
				// The editor is closed without saving again, in finally, so a failed assertion
				// does not leave it open.
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
			// Clearing the lookups keeps the import from using the ones built before the save; the
			// file is then made the project's default strategy.
			Decoder.Lookups = null;
			ExcelFlowReaderPlugin.DefaultStrategyFileManager.SetDefault(scratch.Project, file);

			BPD_Diagram diagram = RunImport(MeasurePoint(scratch), OrdersWorkbook(scratch.Root), scratch.Project);

			List<BPObject> all = All(diagram);
			// With the saved strategy both process boxes become XOR gateways and no task is made.
			Assert.Empty(all.OfType<BPD_Task>());
			Assert.Equal(new[] { "Check order", "Ship goods" }, all.OfType<BPD_XOR>().Select(g => g.Name).OrderBy(n => n));
			// The default strategy and the lookups are reset so later tests see the starting
			// mapping again.
			ExcelFlowReaderPlugin.DefaultStrategyFileManager.SetDefault(scratch.Project, null);
			Decoder.Project = null;
			Decoder.InitializeLookups();
		}

		/// <summary>
		/// A strategy file holding another serializable type than a strategy's is not read: the editor and the
		/// import keep the strategy they had.
		/// </summary>
		public static void ForeignStrategy(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin(ExcelFlowReaderPlugin.Identifier);
			IFile file = scratch.AddFile("foreign.autoshapes", "");
			// A Hashtable keyed by a shape type is serializable but is not a strategy, and is
			// written with BinaryFormatter in place of the file's content.
			Hashtable foreign = new Hashtable();
			foreign[Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle] = new ArrayList { "Check order" };
			using (FileStream stream = File.Create(file.URI))
				new BinaryFormatter().Serialize(stream, foreign);
			Decoder.Project = null;
			Decoder.InitializeLookups();

			// LoadStrategyFile returns null for this content instead of reading it.
			Assert.Null(StrategyEditor.LoadStrategyFile(file));
			StrategyEditor editor = Assert.IsType<StrategyEditor>(GuiWorkbench.Layout.OpenEditor(new FileEditorInput(file), "LANRITEC.Import.ExcelAutoShapes.Editors.StrategyEditor"));
			try
			{
				XPTable.Models.Row rectangle = editor.Table.TableModel.Rows.Cast<XPTable.Models.Row>().Single(r => r.Cells[0].Text == "msoShapeRectangle");
				// The editor still maps the rectangle to BPD_Task, the value from the starting
				// mapping.
				Assert.Equal(typeof(BPD_Task).FullName, rectangle.Cells[1].Text);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
			// The import's lookups are also unchanged: the rectangle still maps to the BPD_Task
			// type object itself.
			Assert.Same(typeof(BPD_Task), Decoder.Lookups[Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle]);
		}

		/// <summary>
		/// Namespace URIs of the spreadsheet main part, of office relationships and of package
		/// relationships, used by the parts below.
		/// </summary>
		const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
		const string Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		const string Pkg = "http://schemas.openxmlformats.org/package/2006/relationships";

		/// <summary>
		/// Writes an .xlsx: lanes "Column:Name" as header cells of row 10 with a left border, shapes
		/// "id|name|alternative text|preset|fromColumn,fromRow,toColumn,toRow" and connectors
		/// "id|from id|to id|fromColumn,fromRow,toColumn,toRow" (cells from 0) in the sheet's drawing.
		/// </summary>
		static void WriteWorkbook(string path, string[] lanes, string[] shapes, string[] connectors)
		{
			StringBuilder drawing = new StringBuilder();
			foreach (string s in shapes)
			{
				string[] f = s.Split('|');
				// Each shape is anchored over whole cells and carries its id, its name, its
				// alternative text as descr and its preset geometry.
				drawing.Append(Anchor(f[4], "<xdr:sp><xdr:nvSpPr><xdr:cNvPr id='" + f[0] + "' name='" + f[1] + "' descr='" + f[2]
					+ "'/><xdr:cNvSpPr/></xdr:nvSpPr><xdr:spPr><a:prstGeom prst='" + f[3] + "'/></xdr:spPr></xdr:sp>"));
			}
			foreach (string c in connectors)
			{
				string[] f = c.Split('|');
				// A connector names the shapes it is glued to through stCxn (start) and endCxn
				// (end), which is where the import reads each connection's source and target.
				drawing.Append(Anchor(f[3], "<xdr:cxnSp><xdr:nvCxnSpPr><xdr:cNvPr id='" + f[0] + "' name='Connector " + f[0] + "'/><xdr:cNvCxnSpPr><a:stCxn id='"
					+ f[1] + "' idx='3'/><a:endCxn id='" + f[2] + "' idx='1'/></xdr:cNvCxnSpPr></xdr:nvCxnSpPr><xdr:spPr><a:prstGeom prst='straightConnector1'/></xdr:spPr></xdr:cxnSp>"));
			}
			// Each "Column:Name" lane becomes an inline-string cell in row 10 with style 1, whose
			// border has a left side; for example "F:Shipping" gives cell F10.
			string cells = string.Concat(lanes.Select(l => "<c r='" + l.Split(':')[0] + "10' s='1' t='inlineStr'><is><t>" + l.Split(':')[1] + "</t></is></c>"));
			// Create mode opens the path as a new file, so it must not exist yet; each test writes
			// each file name once into its own scratch root.
			using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
			{
				Entry(zip, "[Content_Types].xml", "<Types xmlns='http://schemas.openxmlformats.org/package/2006/content-types'><Default Extension='rels' ContentType='application/vnd.openxmlformats-package.relationships+xml'/>"
					+ "<Default Extension='xml' ContentType='application/xml'/><Override PartName='/xl/workbook.xml' ContentType='application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml'/>"
					+ "<Override PartName='/xl/worksheets/sheet1.xml' ContentType='application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml'/>"
					+ "<Override PartName='/xl/styles.xml' ContentType='application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml'/>"
					+ "<Override PartName='/xl/drawings/drawing1.xml' ContentType='application/vnd.openxmlformats-officedocument.drawing+xml'/></Types>");
				// The parts are linked as a chain: package to workbook, workbook to sheet1 (rId1)
				// and styles (rId2), and the sheet's drawing element to drawing1 through its own
				// rId1.
				Entry(zip, "_rels/.rels", Rels("officeDocument", "xl/workbook.xml"));
				Entry(zip, "xl/workbook.xml", "<workbook xmlns='" + Main + "' xmlns:r='" + Rel + "'><sheets><sheet name='Flow' sheetId='1' r:id='rId1'/></sheets></workbook>");
				Entry(zip, "xl/_rels/workbook.xml.rels", Rels("worksheet", "worksheets/sheet1.xml", "styles", "styles.xml"));
				Entry(zip, "xl/styles.xml", "<styleSheet xmlns='" + Main + "'><fonts count='1'><font/></fonts><fills count='1'><fill/></fills><borders count='2'><border/>"
					+ "<border><left style='medium'/></border></borders><cellXfs count='2'><xf borderId='0'/><xf borderId='1'/></cellXfs></styleSheet>");
				Entry(zip, "xl/worksheets/sheet1.xml", "<worksheet xmlns='" + Main + "' xmlns:r='" + Rel + "'><sheetData><row r='10'>" + cells + "</row></sheetData><drawing r:id='rId1'/></worksheet>");
				Entry(zip, "xl/worksheets/_rels/sheet1.xml.rels", Rels("drawing", "../drawings/drawing1.xml"));
				Entry(zip, "xl/drawings/drawing1.xml", "<xdr:wsDr xmlns:xdr='http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing' xmlns:a='http://schemas.openxmlformats.org/drawingml/2006/main'>"
					+ drawing + "</xdr:wsDr>");
			}
		}

		/// <summary>
		/// Takes "fromColumn,fromRow,toColumn,toRow" with zero offsets; for example "1,15,4,18"
		/// spans from column 1, row 15 to column 4, row 18.
		/// </summary>
		static string Anchor(string cells, string shape)
		{
			string[] c = cells.Split(',');
			return "<xdr:twoCellAnchor><xdr:from><xdr:col>" + c[0] + "</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>" + c[1] + "</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from>"
				+ "<xdr:to><xdr:col>" + c[2] + "</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>" + c[3] + "</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:to>" + shape + "<xdr:clientData/></xdr:twoCellAnchor>";
		}

		/// <summary>
		/// A relationships part: pairs of type (of the office document's relationship types) and target.
		/// </summary>
		static string Rels(params string[] typesAndTargets)
		{
			// Takes pairs of type and target; IDs follow pair order, so the pair ("styles",
			// "styles.xml") in second place gets rId2.
			StringBuilder rels = new StringBuilder("<Relationships xmlns='" + Pkg + "'>");
			for (int i = 0; i < typesAndTargets.Length; i += 2)
				rels.Append("<Relationship Id='rId" + (i / 2 + 1) + "' Type='" + Rel + "/" + typesAndTargets[i] + "' Target='" + typesAndTargets[i + 1] + "'/>");
			return rels.Append("</Relationships>").ToString();
		}

		static void Entry(ZipArchive zip, string name, string xml)
		{
			// Disposing the writer closes the entry's stream, which Create mode needs before the
			// next entry can be created.
			using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
				writer.Write(xml);
		}
	}
}
