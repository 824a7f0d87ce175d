using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Metrics;
using LANRITEC.Metrics.Calculate;
using LANRITEC.Metrics.Views.MetricsInspector;
using Xunit;

namespace Obdevo.Tests
{
	/// <summary>
	/// The metrics plug-in (LANRITEC.Metrics): the calculations on a small diagram, the Metrics Inspector and
	/// the metrics dialog, with the metrics declared in its manifest.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class MetricsTests
	{
		public MetricsTests(TestPlatform platform)
		{
			Platform.GetPlugin("LANRITEC.Metrics");
		}

		[Fact]
		public void RecalculateGivesTaskTimesAndCostsContainerSumsAndFlowVolume()
		{
			MetricsCase.Recalculate();
		}

		[Fact]
		public void InspectorRecalculatesEditsAndRefusesAWrongTimeAndAPercentOver100()
		{
			MetricsCase.Inspector();
		}

		[Fact]
		public void MetricsDialogShowsTheMetricsOfTheSelection()
		{
			MetricsCase.Dialog();
		}

		[Fact]
		public void MetricsDialogStoresAnEditAndRecalculatesTheTotal()
		{
			MetricsCase.DialogEdit();
		}

		[Fact]
		public void InspectorShowsAndKeepsAValueSetInTheDialog()
		{
			MetricsCase.InspectorAfterDialog();
		}

		[Fact]
		public void AClosedInspectorNoLongerFollowsTheEditorsTree()
		{
			MetricsCase.ClosedInspector();
		}

		[Fact]
		public void AnItemAppendedToAGroupStaysBeforeTheNextGroup()
		{
			ContributionPropertyManager manager = new ContributionPropertyManager();
			manager.Add(new GroupMarkerPropertyItem("Cost"));
			manager.Add(new GroupMarkerPropertyItem("Time"));
			manager.AppendToGroup("Cost", new ContributionPropertyItem("Unit cost"));
			manager.AppendToGroup("Cost", new ContributionPropertyItem("Fixed cost"));
			manager.AppendToGroup("Time", new ContributionPropertyItem("Unit time"));
			Assert.Equal(new[] { "Cost", "Unit cost", "Fixed cost", "Time", "Unit time" }, manager.Items.Select(i => i.Identifier));
		}
	}

	internal static class MetricsCase
	{
		public const string P = "LANRITEC.Metrics.Properties.";

		public static PropertyTable Table(object o)
		{
			PropertyTable t = MetricsManagerHash.Instance.GetMetricsManager(o).GetPropertyTable(o);
			t.Owner = o;
			return t;
		}

		static void Expect(string expected, object o, string id)
		{
			string actual = Value(o, id);
			Assert.True(expected == actual, o + " " + id + ": " + actual + ", not " + expected);
		}

		public static string Value(object o, string id)
		{
			return Table(o)[P + id].ToString();
		}

		/// <summary>
		/// Stores metric values of an object as the inspector does (pairs of id and value).
		/// </summary>
		public static void Set(object o, params string[] pairs)
		{
			PropertyTable t = Table(o);
			for (int i = 0; i < pairs.Length; i += 2)
				t[P + pairs[i]] = pairs[i + 1];
			MetricsManagerHash.Instance.GetMetricsManager(o).SaveMetricsValues(o, t);
		}

		/// <summary>
		/// The sample's volumes, times and costs: Check 10 units of 30m, 2 a unit, fixed 5, a wait
		/// of 1m a unit at 0.01 a second; Ship 4 units of 1h, 3 a unit.
		/// </summary>
		public static void Fill(ModelTests.Sample m)
		{
			Set(m.Check, "Volume.ExternVolume", "10", "Time.UnitTime", "30m", "UnitCost.Variable", "2", "Cost.FixedCost", "5",
				"Time.WaitTime", "1m", "Time.WaitPerUnit", "True", "Cost.UnitCost.WaitTime", "0.01");
			Set(m.Ship, "Volume.ExternVolume", "4", "Time.UnitTime", "1h", "UnitCost.Variable", "3");
		}

		public static bool WaitFor(Func<bool> done)
		{
			for (int i = 0; i < 400 && !done(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(25);
			}
			return done();
		}

		public static ActionItem EditorAction(string menuPath, string id)
		{
			IMenuManager menu = GuiWorkbench.Layout.MenuManager.FindMenuUsingPath(menuPath);
			Assert.NotNull(menu);
			foreach (IContributionItem item in menu.Items)
			{
				IContributionItem inner = item is ContributionItemWrapper ? ((ContributionItemWrapper)item).WrappedItem : item;
				if (inner is ActionItem && inner.Identifier.StartsWith(id))
					return (ActionItem)inner;
			}
			return null;
		}

		public static void Recalculate()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			Fill(m);
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				ActionItem refresh = EditorAction("Metrics", "LANRITEC.Metrics.Internal.MetricsAction_Refresh");
				Assert.NotNull(refresh);
				refresh.WrappedAction.Run();
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}

			// Task: total time = unit time x volume; variable = 2 x 10; wait cost = 60 s x 10 x 0.01;
			// time-based total = wait cost (no department rate); total = 20 + 5 + 6.
			Expect("5h", m.Check, "Time.TotalTime");
			Expect("20", m.Check, "TotalCost.Variable");
			Expect("6", m.Check, "Cost.TotalCost.WaitTime");
			Expect("6", m.Check, "Cost.TotalCost.TimeBased");
			Expect("31", m.Check, "Cost.TotalCost");
			Expect("12", m.Ship, "Cost.TotalCost");

			// Containers: sums per lane, pool and diagram; the largest volume; unit cost of the diagram.
			Expect("31", m.Lane1, "Cost.TotalCost");
			Expect("12", m.Lane2, "Cost.TotalCost");
			Expect("43", m.Pool, "Cost.TotalCost");
			Expect("5", m.Diagram, "Cost.TotalFixedCost");
			Expect("9h", m.Diagram, "Time.TotalTime");
			Expect("10m", m.Diagram, "Time.TotalWaitTime");
			Expect("10", m.Diagram, "Volume.MaxVolume");
			Expect("4.3", m.Diagram, "Cost.UnitCost");

			// Flow: the source's volume times the flow's percent.
			PropertyTable t = Table(m.Check.GetTargetList()[0]);
			t[P + "Volume.Percent"] = "25";
			new ManagerOperations().Execute(t, new VF());
			Assert.Equal("2.5", t[P + "Volume.FlowVolume"].ToString());

			// "Metrics." property look-ups of reports and expressions.
			Assert.Equal("31", new MetricsPropertiesPrefixManager().GetValue(new Dictionary<string, object>(), "Metrics.Cost.TotalCost", m.Check));
			Assert.Null(new MetricsPropertiesPrefixManager().GetValue(new Dictionary<string, object>(), "Other.Cost.TotalCost", m.Check));
		}

		public static GridItem Item(PropertyGrid grid, string label)
		{
			// Mono's grid takes the same object again as no change; the objects array fills it anew.
			if (grid.SelectedGridItem == null)
				grid.SelectedObjects = grid.SelectedObjects;
			GridItem root = grid.SelectedGridItem;
			while (root.Parent != null)
				root = root.Parent;
			return GuiTests.FindItem(root, label);
		}

		/// <summary>
		/// Edits a row of the grid as its text box does: the row is selected and given the value.
		/// </summary>
		public static void Edit(PropertyGrid grid, string label, object value)
		{
			GridItem item = Item(grid, label);
			Assert.NotNull(item);
			grid.SelectedGridItem = item;
			MethodInfo setValue = null;
			foreach (MethodInfo mi in item.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (mi.Name == "SetValue")
					setValue = mi;
			setValue.Invoke(item, setValue.GetParameters().Length == 2 ? new object[] { value, null } : new object[] { value });
		}

		public static void Inspector()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			Set(m.Check, "Volume.ExternVolume", "10");
			const string id = "LANRITEC.Metrics.Views.MetricsInspector.MetricsInspector";
			GuiWorkbench.Layout.ShowView(id);
			MetricsInspector view = (MetricsInspector)GuiWorkbench.Layout.GetView(id);
			// The inspector is the part in use, so no other part's selection replaces the test's own.
			GuiWorkbench.Layout.Activate(view);
			Assert.Equal("Metrics Inspector", view.Title);
			PropertyGrid grid = (PropertyGrid)view.Control;

			view.viewer.CurrentSelection = new StructuredSelection(m.Check);
			PropertyTable t = (PropertyTable)grid.SelectedObject;
			Assert.Same(m.Check, t.Owner);
			// The job's refresh of the grid, which rebuilds the grid's tool strip, runs on the grid's thread.
			int uiThread = Thread.CurrentThread.ManagedThreadId, offThread = 0;
			foreach (Control c in grid.Controls)
				if (c is ToolStrip)
					((ToolStrip)c).ItemAdded += delegate { if (Thread.CurrentThread.ManagedThreadId != uiThread) offThread++; };
			Edit(grid, "Unit time", "30m");
			Assert.True(WaitFor(() => t[P + "Time.TotalTime"].ToString() == "5h"), "total time recalculated");
			Assert.True(WaitFor(() => Value(m.Check, "Time.UnitTime") == "30m"), "the edit is stored");
			Assert.Equal(0, offThread);
			Edit(grid, "Unit time", "half an hour");
			Assert.Equal("30m", t[P + "Time.UnitTime"]);

			BPD_SequenceFlow flow = (BPD_SequenceFlow)m.Check.GetTargetList()[0];
			view.viewer.CurrentSelection = new StructuredSelection(flow);
			t = (PropertyTable)grid.SelectedObject;
			Edit(grid, "Percent", 150.0);
			Assert.Equal("100", t[P + "Volume.Percent"].ToString());
			Edit(grid, "Percent", 40.0);
			Assert.True(WaitFor(() => t[P + "Volume.FlowVolume"].ToString() == "4"), "flow volume recalculated");
			// The view leaves the workbench's selection, so later tests' editors start no jobs of it.
			GuiWorkbench.Layout.HideView(view);
			view.Dispose();
		}

		public static void Dialog()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			Fill(m);
			using (LANRITEC.Metrics.Forms.MPropertyBrowser dialog = new LANRITEC.Metrics.Forms.MPropertyBrowser(m.Ship, null, new StructuredSelection(m.Ship)))
			{
				PropertyGrid grid = (PropertyGrid)dialog.Controls[0];
				PropertyTable t = Assert.IsType<PropertyTable>(grid.SelectedObject);
				Assert.Same(m.Ship, t.Owner);
				Assert.Equal("1h", t[P + "Time.UnitTime"]);
				Assert.True(WaitFor(() => t[P + "Time.TotalTime"].ToString() == "4h"), "the shown metrics are recalculated");
			}
		}

		public static void DialogEdit()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			Fill(m);
			using (LANRITEC.Metrics.Forms.MPropertyBrowser dialog = new LANRITEC.Metrics.Forms.MPropertyBrowser(m.Ship, null, new StructuredSelection(m.Ship)))
			{
				// Shown, as the action shows it, so the jobs' refreshes of its grid run on this thread.
				dialog.Show();
				// The recalculation of the shown task has ended: it marks the task as not modified.
				Assert.True(WaitFor(() => m.Ship.Property.Contains(MetricsPropertyGrid.MODIFIED) && !(bool)m.Ship.Property[MetricsPropertyGrid.MODIFIED].Value));
				Edit((PropertyGrid)dialog.Controls[0], "Fixed cost", 150.0);
				Assert.True(WaitFor(() => Value(m.Ship, "Cost.FixedCost") == "150" && Value(m.Ship, "Cost.TotalCost") == "162"), "the edit is stored and the total recalculated");
			}
		}

		/// <summary>
		/// The inspector shows the task that the dialog edits: it shows the dialog's fixed cost and
		/// the stored total, and its next edit keeps the fixed cost.
		/// </summary>
		public static void InspectorAfterDialog()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			Fill(m);
			const string id = "LANRITEC.Metrics.Views.MetricsInspector.MetricsInspector";
			GuiWorkbench.Layout.ShowView(id);
			MetricsInspector view = (MetricsInspector)GuiWorkbench.Layout.GetView(id);
			GuiWorkbench.Layout.Activate(view);
			PropertyGrid grid = (PropertyGrid)view.Control;
			try
			{
				view.viewer.CurrentSelection = new StructuredSelection(m.Ship);
				Assert.True(WaitFor(() => m.Ship.Property.Contains(MetricsPropertyGrid.MODIFIED) && !(bool)m.Ship.Property[MetricsPropertyGrid.MODIFIED].Value));
				using (LANRITEC.Metrics.Forms.MPropertyBrowser dialog = new LANRITEC.Metrics.Forms.MPropertyBrowser(m.Ship, null, new StructuredSelection(m.Ship)))
				{
					dialog.Show();
					Edit((PropertyGrid)dialog.Controls[0], "Fixed cost", 150.0);
					Assert.True(WaitFor(() => ((PropertyTable)grid.SelectedObject)[P + "Cost.FixedCost"].ToString() == "150"), "the inspector shows the dialog's fixed cost");
					Assert.Equal(Value(m.Ship, "Cost.TotalCost"), ((PropertyTable)grid.SelectedObject)[P + "Cost.TotalCost"].ToString());
				}
				Edit(grid, "Unit time", "2h");
				Assert.True(WaitFor(() => Value(m.Ship, "Time.TotalTime") == "8h"), "the inspector's edit is stored");
				Assert.Equal("150", Value(m.Ship, "Cost.FixedCost"));
			}
			finally
			{
				GuiWorkbench.Layout.HideView(view);
				view.Dispose();
			}
		}

		/// <summary>
		/// A closed (disposed) inspector leaves the part events: the diagram editor activated after
		/// it gets no handler of its viewer on its tree.
		/// </summary>
		public static void ClosedInspector()
		{
			GuiWorkbench.EnsureOpen();
			const string id = "LANRITEC.Metrics.Views.MetricsInspector.MetricsInspector";
			GuiWorkbench.Layout.ShowView(id);
			MetricsInspector view = (MetricsInspector)GuiWorkbench.Layout.GetView(id);
			GuiWorkbench.Layout.HideView(view);
			view.Dispose();
			ModelTests.Sample m = new ModelTests.Sample();
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				GuiWorkbench.Layout.Activate(editor);
				Delegate added = (Delegate)typeof(BPTree).GetField("AddEvent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m.Tree);
				Assert.DoesNotContain(view.viewer, added == null ? new object[0] : added.GetInvocationList().Select(d => d.Target));
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}
	}
}
