/*
 * Tests XPDL import and export against the platform that the shared collection fixture has
 * started. The public xunit class only makes a temporary folder for each test and passes each fact
 * to XpdlCase, whose static methods are the only place plug-in types appear. Each case first calls
 * Start. It then either writes an XPDL file and checks its text, or reads a file through Import,
 * which picks the reader by version, converts the result into a BPMNTree and returns the newest
 * diagram. All, Collect, Names and Links flatten the object trees into sorted string arrays, so
 * assertions can compare them. Because the workbench preferences outlive a single test, Dispose
 * resets the ImportExternalIDs switch that PreferencePage turns on.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.XPDL.Conversion;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The XPDL plug-in (027) on the started platform: XPDL 2.0 and 1.0 files imported under a measure
	/// point, a diagram exported from its open editor and imported back, and the preference page.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class XpdlPluginTests : IDisposable
	{
		/// <summary>
		/// xunit builds a new instance for every fact, so each fact gets its own folder, and
		/// Dispose removes it afterwards.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-xpdl-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// The platform argument is never read. Taking the fixture makes xunit create it, and so
		/// start the platform, before any case runs.
		/// </summary>
		public XpdlPluginTests(TestPlatform platform)
		{
			Directory.CreateDirectory(root);
		}

		public void Dispose()
		{
			// PreferencePage stores true under this key, and the workbench keeps it for the whole
			// process. Without this reset, later imports would keep the file's ids, and
			// PreferencePage's own check for false would fail on a second run.
			XpdlCase.SetPreference("ImportExternalIDs", false);
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		[Fact]
		public void Xpdl20ImportGivesPoolsLanesTasksGatewayAndFlows()
		{
			XpdlCase.Import20();
		}

		[Fact]
		public void DiagramExportedFromItsEditorAndImportedBackKeepsItsObjectsAndFlows()
		{
			XpdlCase.RoundTrip(Path.Combine(root, "orders.xpdl"));
		}

		[Fact]
		public void ExceptionTransitionImportedAndExportedKeepsItsTypeAndCondition()
		{
			XpdlCase.ExceptionRoundTrip(Path.Combine(root, "late.xpdl"), Path.Combine(root, "late-out.xpdl"));
		}

		[Fact]
		public void Xpdl10ImportGivesOnePoolAProcess()
		{
			XpdlCase.Import10();
		}

		[Fact]
		public void MalformedFileGivesTheErrorAndNoDiagram()
		{
			XpdlCase.Malformed(Path.Combine(root, "notes.xpdl"));
		}

		[Fact]
		public void NewXpdlFileActionCreatesNumberedEmptyFilesInTheSelectedFolder()
		{
			XpdlCase.NewFile(root);
		}

		[Fact]
		public void PreferencePageStoresTheSettingsTheImportReads()
		{
			XpdlCase.PreferencePage();
		}
	}

	/// <summary>
	/// The test bodies (plug-in types stay out of the public test class's signatures).
	/// </summary>
	internal static class XpdlCase
	{
		static string Data(string name)
		{
			// The XPDL samples are read from Data/Xpdl beside the test assembly, not from the
			// source tree.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Xpdl", name);
		}

		/// <summary>
		/// The workbench (whose preferences the conversion reads) and the XPDL plug-in are started.
		/// </summary>
		static void Start()
		{
			GuiWorkbench.EnsureOpen();
			// The returned plug-in is not used; the call is made only to get the plug-in started
			// before its types are used.
			Platform.GetPlugin("LANRITEC.XPDL");
		}

		public static void SetPreference(string key, bool value)
		{
			// This is the same section and key that PreferencePage reads back through
			// IReadOnlyPreferences.
			DefaultWorkbench.Instance.Preferences.SetValue("LANRITEC.XPDL.Preferences", key, value);
		}

		/// <summary>
		/// Reads the file with the reader of its version and converts it under the tree's measure point, as
		/// the import actions do; returns the new diagram.
		/// </summary>
		static BPD_Diagram Import(BPMNTree tree, string file, bool xpdl10, string status)
		{
			ToBPMN proxy = new ToBPMN(tree.BPMNRoot);
			string errors = "";
			// Both readers report problems only through the errors string and return null on
			// failure. Malformed checks those messages directly.
			object package = xpdl10 ? proxy.ReadPackage_deprecated(file, ref errors) : proxy.ReadPackage(file, ref errors);
			// The errors text becomes the assertion message, so a failed read shows the reader's
			// own explanation.
			Assert.True(package != null, errors);
			// The status message tells which reader's path the conversion took, for example
			// "Converted from XPDL 2.0" or "Converted from XPDL 1.0".
			Assert.Equal(status, proxy.Convert().Message);
			// Taking the last diagram relies on the conversion adding its diagram after any
			// existing children. With the fresh trees passed in here, it is the only diagram.
			return ((ICollection)tree.BPMNRoot.Children.Values).Cast<object>().OfType<BPD_Diagram>().Last();
		}

		static T[] All<T>(BPObject parent) where T : BPObject
		{
			// Children.Values is a non-generic collection, so results are gathered in an ArrayList
			// and filtered by type afterwards.
			ArrayList found = new ArrayList();
			Collect(parent, found);
			return found.OfType<T>().ToArray();
		}

		/// <summary>
		/// This walks depth-first and adds each descendant before its own children. The parent
		/// itself is never added, so All on a lane returns only what stands inside it.
		/// </summary>
		static void Collect(BPObject parent, ArrayList found)
		{
			foreach (BPObject child in ((ICollection)parent.Children.Values).Cast<object>().OfType<BPObject>())
			{
				found.Add(child);
				Collect(child, found);
			}
		}

		static string[] Names<T>(BPObject parent) where T : BPObject
		{
			// The names are sorted so the assertions don't depend on the order in which the
			// conversion added children.
			return All<T>(parent).Select(o => o.Name).OrderBy(n => n).ToArray();
		}

		/// <summary>
		/// "source > target" of each connection of the type, sorted.
		/// </summary>
		static string[] Links<T>(BPObject parent) where T : BPD_Connection
		{
			// For example, a flow from task "Check claim" to gateway "Covered?" gives "Check claim
			// > Covered?". Sorting makes the array comparable across diagrams.
			return All<T>(parent).Select(c => ((BPObject)c.SourceObject).Name + " > " + ((BPObject)c.TargetObject).Name).OrderBy(n => n).ToArray();
		}

		public static void Import20()
		{
			Start();
			BPMNTree tree = new BPMNTree();
			BPD_Diagram diagram = Import(tree, Data("Claims.xpdl"), false, "Converted from XPDL 2.0");
			Assert.Equal("Claims", diagram.Name);
			// Single requires the file's one role to become exactly one participant in the tree,
			// not one per pool.
			BPD_Participant adjuster = ((ICollection)tree.BPMN_Participants.Values).Cast<BPD_Participant>().Single();
			Assert.Equal("Adjuster", adjuster.Name);
			Assert.Equal(ParticipantTypes.Role, adjuster.ParticipantType);
			// After sorting, pools[0] is Customer and pools[1] is Insurer, which is what the
			// indexed assertions below rely on.
			BPD_Pool[] pools = All<BPD_Pool>(diagram).OrderBy(p => p.Name).ToArray();
			Assert.Equal(new[] { "Customer", "Insurer" }, pools.Select(p => p.Name));
			Assert.Equal(new[] { "File claim" }, Names<BPD_Process>(pools[0]));
			Assert.Equal(new[] { "Claimant" }, Names<BPD_Swimlane>(pools[0]));
			Assert.Equal(new[] { "Claims desk" }, Names<BPD_Swimlane>(pools[1]));
			// The activities stand in the lanes their graphics name.
			BPD_Swimlane desk = All<BPD_Swimlane>(pools[1]).Single();
			Assert.Equal(new[] { "Check claim" }, Names<BPD_Task>(desk));
			Assert.Equal(new[] { "Covered?" }, Names<BPD_XOR>(desk));
			Assert.Equal(new[] { "Claim closed" }, Names<BPD_EndEvent>(desk));
			Assert.Equal(new[] { "Damage noticed" }, Names<BPD_StartEvent>(pools[0]));
			Assert.Equal(new[] { "Send claim" }, Names<BPD_Task>(pools[0]));
			// Message flows and associations are not counted here. Links filters by connection
			// type, so each kind is checked separately.
			Assert.Equal(new[] { "Check claim > Covered?", "Covered? > Claim closed", "Damage noticed > Send claim" }, Links<BPD_SequenceFlow>(diagram));
			BPD_SequenceFlow yes = All<BPD_SequenceFlow>(diagram).Single(f => f.Name == "yes");
			Assert.Equal(BPD_SequenceFlow.FlowCondition.Expression, yes.ConditionType);
			Assert.Equal(new[] { "Send claim > Check claim" }, Links<BPD_MessageFlow>(diagram));
			BPD_Artifact note = All<BPD_Artifact>(diagram).Single();
			Assert.Equal(BPD_Artifact.ArtifactKind.Annotation, note.ArtifactType);
			Assert.Equal("Within 5 days", note.Text);
			Assert.Equal(new[] { "Note > Check claim" }, Links<BPD_Association>(diagram));
			// The imported diagram, which has no stored shapes, opens laid out; its pools' processes are
			// neither drawn nor laid out.
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(diagram);
			try
			{
				Assert.NotNull(editor.GetDrawingAdapter(desk));
				Assert.Null(editor.GetDrawingAdapter(All<BPD_Process>(pools[0]).Single()));
			}
			finally
			{
				// The editor is closed in finally, so a failed assertion leaves no open editor
				// behind for the next test in the collection.
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		public static void RoundTrip(string file)
		{
			Start();
			ModelTests.Sample m = new ModelTests.Sample();
			// An intermediate event with an exception trigger and a performer of a task are written too.
			BPD_IntermediateEvent failed = (BPD_IntermediateEvent)m.Do(new BPD_CreateIntermediateEventTransaction("event", m.Tree, m.Lane2, "Failed", m.Diagram));
			// Exception is the trigger chosen here, and the written file is checked below for
			// Trigger="Error".
			Assert.True(new BPD_CreateEventTriggerTransaction("trigger", m.Tree, failed, "Trigger ", BPD_EventTrigger.BPD_Triggers.Exception, "666", "0", m.Diagram).Do());
			// The performer is checked in the written text below, not after the re-import.
			m.Check.Performers.Add("clerk");
			// Exported as from the editor's action: with the diagram open, its shapes give the graphics.
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				// The editor's export action stands in the File menu while the diagram is open.
				Assert.NotNull(MetricsCase.EditorAction("File", "LANRITEC.XPDL.Actions.ExportAsXPDL2"));
				// The export runs while the editor is open, so the shapes on the canvas supply the
				// diagram's graphics.
				new FromBPMN(m.Diagram).WriteXPDL(file);
				// The export gave the pool its default process, which the canvas doesn't draw (its own
				// shape lay over a task and showed the process's name there).
				Assert.Null(editor.GetDrawingAdapter(All<BPD_Process>(m.Pool).Single()));
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}

			string written = File.ReadAllText(file);
			// Both checks work on the raw XML, prefix included, because the re-import doesn't
			// assert on these values.
			Assert.Contains("<xpdl:IntermediateEvent Trigger=\"Error\"", written);
			Assert.Contains("<xpdl:Performer>clerk</xpdl:Performer>", written);
			// Reading the file back into a new tree keeps the source diagram's objects from being
			// matched by mistake.
			BPD_Diagram back = Import(new BPMNTree(), file, false, "Converted from XPDL 2.0");
			Assert.Equal("Orders", back.Name);
			BPD_Pool pool = All<BPD_Pool>(back).Single();
			Assert.Equal(m.Pool.Name, pool.Name);
			Assert.Equal(new[] { "Sales", "Store" }, Names<BPD_Swimlane>(pool));
			BPD_Swimlane sales = All<BPD_Swimlane>(pool).Single(l => l.Name == "Sales");
			Assert.Equal(new[] { "Check order" }, Names<BPD_Task>(sales));
			Assert.Equal(new[] { "In stock?" }, Names<BPD_XOR>(sales));
			Assert.Equal(new[] { "Order in" }, Names<BPD_StartEvent>(sales));
			BPD_Swimlane store = All<BPD_Swimlane>(pool).Single(l => l.Name == "Store");
			Assert.Equal(new[] { "Ship" }, Names<BPD_Task>(store));
			Assert.Equal(new[] { "Done" }, Names<BPD_EndEvent>(store));
			Assert.Equal(new[] { "Failed" }, Names<BPD_IntermediateEvent>(store));
			// The sorted link lists must match one for one. The count check after it means two
			// empty lists cannot pass.
			Assert.Equal(Links<BPD_SequenceFlow>(m.Diagram), Links<BPD_SequenceFlow>(back));
			Assert.Equal(5, Links<BPD_SequenceFlow>(back).Length);
		}

		public static void ExceptionRoundTrip(string file, string exported)
		{
			Start();
			// A minimal 2.0 package with one transition whose condition type is EXCEPTION. It is
			// written inline so the exception case doesn't depend on the data files.
			File.WriteAllText(file, "<Package xmlns=\"http://www.wfmc.org/2004/XPDL2.0alpha\" Id=\"late\" Name=\"Late\">"
				+ "<PackageHeader><XPDLVersion>2.0</XPDLVersion><Vendor>v</Vendor><Created>today</Created></PackageHeader>"
				+ "<Pools><Pool Id=\"P1\" Name=\"Shop\" Process=\"WP1\" BoundaryVisible=\"true\"/></Pools>"
				+ "<WorkflowProcesses><WorkflowProcess Id=\"WP1\" Name=\"Deliver\"><Activities>"
				+ "<Activity Id=\"A1\" Name=\"Pack\"><Implementation><No/></Implementation></Activity>"
				+ "<Activity Id=\"A2\" Name=\"Apologise\"><Implementation><No/></Implementation></Activity></Activities>"
				+ "<Transitions><Transition Id=\"T1\" From=\"A1\" To=\"A2\" Name=\"too late\"><Condition Type=\"EXCEPTION\"><Expression>late</Expression></Condition></Transition></Transitions>"
				+ "</WorkflowProcess></WorkflowProcesses></Package>");
			BPD_Diagram diagram = Import(new BPMNTree(), file, false, "Converted from XPDL 2.0");
			BPD_SequenceFlow late = All<BPD_SequenceFlow>(diagram).Single(f => f.Name == "too late");
			// The import must mark the flow as an exception flow and still keep its expression as
			// the condition.
			Assert.True(late.IsExceptionFlow);
			Assert.Equal(BPD_SequenceFlow.FlowCondition.Expression, late.ConditionType);

			new FromBPMN(diagram).WriteXPDL(exported);
			string written = File.ReadAllText(exported);
			Assert.Contains("<xpdl:Condition Type=\"EXCEPTION\">", written);
			// The positive check cannot tell the two apart on its own, so this check makes sure
			// the flow is never written in the default-exception form.
			Assert.DoesNotContain("DEFAULTEXCEPTION", written);
		}

		public static void Import10()
		{
			Start();
			// The flag selects ReadPackage_deprecated, the 1.0 reader. The expected status
			// confirms the 1.0 conversion ran.
			BPD_Diagram diagram = Import(new BPMNTree(), Data("Leave.xpdl"), true, "Converted from XPDL 1.0");
			Assert.Equal("Leave requests_Example Vendor Co. Ltd.", diagram.Name);
			BPD_Pool[] pools = All<BPD_Pool>(diagram).OrderBy(p => p.Name).ToArray();
			// Each of the file's two processes gives its own pool, named after the process.
			Assert.Equal(new[] { "Archive request", "Request leave" }, pools.Select(p => p.Name));
			Assert.Equal(new[] { "Store" }, Names<BPD_Task>(pools[0]));
			Assert.Equal(new[] { "Decide", "Fill in form" }, Names<BPD_Task>(pools[1]));
			Assert.Equal("Dates and reason", All<BPD_Task>(pools[1]).Single(t => t.Name == "Fill in form").Description);
			Assert.Equal(new[] { "Fill in form > Decide" }, Links<BPD_SequenceFlow>(diagram));
		}

		public static void Malformed(string file)
		{
			Start();
			BPMNTree tree = new BPMNTree();
			// Plain text that isn't XML at all, so the reader fails at the well-formedness stage.
			File.WriteAllText(file, "Shopping list: milk, bread");
			string errors = "";
			ToBPMN proxy = new ToBPMN(tree.BPMNRoot);
			Assert.Null(proxy.ReadPackage(file, ref errors));
			Assert.StartsWith("The document '" + file + "' is not well-formed XML(", errors);
			// A 1.0 file is no 2.0 package, nor the other way round.
			Assert.Null(proxy.ReadPackage(Data("Leave.xpdl"), ref errors));
			// This exact match needs the reader to replace the earlier message in errors, not add
			// to it.
			Assert.Equal("Expected the element 'Package' of the namespace 'http://www.wfmc.org/2004/XPDL2.0alpha', found 'Package' of 'http://www.wfmc.org/2002/XPDL1.0'()", errors);
			Assert.Null(proxy.ReadPackage_deprecated(Data("Claims.xpdl"), ref errors));
			Assert.StartsWith("Expected the element 'Package' of the namespace 'http://www.wfmc.org/2002/XPDL1.0'", errors);
			// None of the three failed reads may leave a diagram behind in the tree.
			Assert.Empty(((ICollection)tree.BPMNRoot.Children.Values).Cast<object>().OfType<BPD_Diagram>());
		}

		public static void NewFile(string root)
		{
			Start();
			IProject project = ResourcesPlugin.Workspace.CreateProject(Path.Combine(root, "Demo"));
			// The project is added through a transaction, and the matching delete in finally takes
			// it out of the shared workspace even if an assertion fails.
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
			try
			{
				LANRITEC.XPDL.Actions.AddXPDLFile add = new LANRITEC.XPDL.Actions.AddXPDLFile();
				add.Selection = new StructuredSelection(project.RootFolder);
				add.Run(null);
				// Running the action again while "New XPDL file.xpdl" exists must choose the
				// numbered name "(2)" instead of overwriting.
				add.Run(null);
				string[] files = project.RootFolder.Files.Select(f => Path.GetFileName(f.URI)).OrderBy(n => n).ToArray();
				Assert.Equal(new[] { "New XPDL file (2).xpdl", "New XPDL file.xpdl" }, files);
				// Each new file is created empty, with zero bytes on disk.
				Assert.All(project.RootFolder.Files, f => Assert.Equal(0, new FileInfo(f.URI).Length));
			}
			finally
			{
				new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
			}
		}

		public static void PreferencePage()
		{
			Start();
			WorkbenchPreferenceNode node = new PreferencePagesRegistryReader().GetTreeNodes()
				.SelectMany(top => top.Nodes.Cast<WorkbenchPreferenceNode>()).Single(n => n.ID == "LANRITEC.XPDL.Preferences");
			LANRITEC.XPDL.Preferences.XPDLPreferencesPage page =
				Assert.IsType<LANRITEC.XPDL.Preferences.XPDLPreferencesPage>(node.GetPreferencePage(true, new EditorCase.WorkbenchPreferences()));
			Assert.Equal("XPDL", page.Title);
			// False here depends on Dispose having reset the key after every earlier test.
			Assert.False(page.prefs.ImportExternalIDs);
			page.prefs.ImportExternalIDs = true;
			// PerformOK must write the page's values into the workbench preferences. The read
			// below uses false as its default, so it only passes if true was really stored.
			Assert.True(page.PerformOK());
			Assert.True(((LANRITEC.Core.Runtime.Preferences.IReadOnlyPreferences)DefaultWorkbench.Instance.Preferences).GetValue("LANRITEC.XPDL.Preferences", "ImportExternalIDs", false));

			// The next import keeps the ids of the file.
			BPMNTree tree = new BPMNTree();
			BPD_Diagram diagram = Import(tree, Data("Claims.xpdl"), false, "Converted from XPDL 2.0");
			// With the switch on, the ids come from the file, for example "B1" for the task and
			// "T3" for the flow, not generated ones.
			Assert.Equal("claims", diagram.ID);
			Assert.Equal("Check claim", tree.FindOneByID("B1").Name);
			Assert.Equal("yes", tree.FindOneByID("T3").Name);
		}
	}
}
