using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Runtime;
using LANRITEC.Export.MSProject;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Viewers;
using LANRITEC.Metrics;
using LANRITEC.Metrics.Properties.Time;
using Microsoft.Office.Interop.MSProject;
using Xunit;

namespace Obdevo.Tests
{
	/// <summary>
	/// The MS Project export (LANRITEC.Export.MSProject) into the Microsoft Project stand-in.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class MSProjectTests
	{
		public MSProjectTests(TestPlatform platform)
		{
			Platform.GetPlugin("LANRITEC.Export.MSProject");
		}

		[Fact]
		public void ADiagramIsExportedWithoutALicenceAsATaskTreeOfTenTasksALevelWithDurationsAndDependencies()
		{
			MSProjectCase.Export();
		}

		[Fact]
		public void ADiagramExportedWhileClosedIsExportedWithTheSameTasksWhenOpenInItsEditor()
		{
			MSProjectCase.ExportClosedThenOpen();
		}
	}

	/// <summary>
	/// The test bodies (plug-in types stay out of the public test class's signatures).
	/// </summary>
	internal static class MSProjectCase
	{
		/// <summary>
		/// Keeps a total time in the object's metrics, as the metrics inspector does.
		/// </summary>
		static void TotalTime(BPD_Object obj, TimeSpan value)
		{
			MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(obj);
			PropertyTable table = manager.GetPropertyTable(obj);
			FormatedTime time = new FormatedTime();
			time.Value = value;
			table[Exporter.TotalTimeProperty] = time.ToStoredData(null);
			manager.SaveMetricsValues(obj, table);
		}

		/// <summary>
		/// The diagram's Export to MS Project, without a licence; the wizard as the user leaves it: a
		/// new project, and the limits message answered. The tasks of the plan made.
		/// </summary>
		static Task[] ExportTasks(BPD_Diagram diagram)
		{
			MenuManager menu = new MenuManager();
			ObjectActionContributorManager.Manager.ContributeObjectActions(null, menu, new StructuredSelection(diagram));
			IAction export = menu.Items.OfType<ActionItem>().Single(i => i.WrappedAction.Identifier.StartsWith("LANRITEC.Export.MSProject.ExportToMSProject")).WrappedAction;
			EventHandler finish = delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f is WizardDialog)
						f.Controls.OfType<Button>().Single(b => b.Text == "Finish").PerformClick();
			};
			Application.Idle += finish;
			try
			{
				using (new ModalAnswer(ModalAnswer.MessageBox(DialogResult.OK)))
					export.Run();
			}
			finally
			{
				Application.Idle -= finish;
			}

			return new ApplicationClass().ActiveProject.Tasks.Cast<Task>().ToArray();
		}

		public static void Export()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			BPD_SubProcess pack = (BPD_SubProcess)m.Do(new BPD_CreateSubProcessTransaction("sub", m.Tree, m.Lane2, "Pack", m.Diagram));
			// eleven tasks in the sub-process, with given IDs: the order the limit takes them in is the
			// same each run, and leaves Step 10 out
			BPD_Task[] steps = new BPD_Task[11];
			for (int i = 0; i <= 10; i++)
				steps[i] = (BPD_Task)m.Do(new BPD_CreateTaskTransaction("task", m.Tree, pack, i == 0 ? "Box" : "Step " + i, m.Diagram, "step" + i));
			// a flow to the task left out, then one between two exported tasks
			m.Do(new BPD_CreateSequenceFlowTransaction("flow", m.Tree, steps[4], "", steps[4], steps[10], m.Diagram, "flow1"));
			m.Do(new BPD_CreateSequenceFlowTransaction("flow", m.Tree, steps[1], "", steps[1], steps[2], m.Diagram, "flow2"));
			m.Flow(m.Ship, pack);
			m.Flow(pack, m.End);
			TotalTime(m.Check, TimeSpan.FromMinutes(90));
			TotalTime(m.Ship, TimeSpan.FromHours(2));

			// looked at in the editor and closed: the export reads the diagram from the model, laid out
			GuiWorkbench.Layout.CloseEditor(EditorHelper.OpenEditor(m.Diagram), false);

			Task[] tasks = ExportTasks(m.Diagram);
			try
			{
				// one task an activity, event and gateway, the sub-process's tasks below it, in flow order;
				// without a licence ten of its eleven
				Assert.Equal(new[] { "Order in", "Check order", "In stock?", "Ship", "Pack", "Done" }, tasks.Where(t => t.OutlineLevel == 1).Select(t => t.Name));
				Assert.Equal(10, tasks.Count(t => t.OutlineLevel == 2));
				Task check = tasks[1], ship = tasks[3];
				Assert.Equal(m.Check.ID, check.WBS);
				Assert.Equal(90.0, check.Duration);
				Assert.Equal(120.0, ship.Duration);
				Assert.False(check.Milestone);
				Assert.True(tasks[0].Milestone);
				// sequence flows are finish-start dependencies
				Assert.Equal("2", tasks[2].Predecessors);
				Assert.Equal("3", ship.Predecessors);
				Assert.Equal("4", tasks[4].Predecessors);
				Assert.Equal(new[] { "3", "4", "5" }, tasks.Last().Predecessors.Split(',').OrderBy(p => p));
				// in the sub-process, the flow to the task left out is left out, the other one is kept
				Assert.DoesNotContain("Step 10", tasks.Select(t => t.Name));
				Assert.Equal(new[] { "Step 2" }, tasks.Where(t => t.OutlineLevel == 2 && t.Predecessors != "").Select(t => t.Name));
				Assert.Equal(tasks.Single(t => t.Name == "Step 1").ID.ToString(), tasks.Single(t => t.Name == "Step 2").Predecessors);
			}
			finally
			{
				new ApplicationClass().AppMinimize();
			}
		}

		/// <summary>
		/// Exported while closed, then opened in its editor (which keeps that export's adapters with
		/// its own) and exported again: the same tasks, in the same order, with the same links; the
		/// pool's process is none of them.
		/// </summary>
		public static void ExportClosedThenOpen()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			// the pool's process, as an XPDL export gives it one: drawn as the pool, no task
			m.Do(new BPD_CreateProcessTransaction("process", m.Tree, m.Pool.Name, m.Pool, m.Pool.ID, true, "", m.Diagram));
			GuiWorkbench.Layout.CloseEditor(EditorHelper.OpenEditor(m.Diagram), false);
			Func<Task, string> task = t => t.Name + ":" + string.Join(",", t.Predecessors.Split(',').OrderBy(p => p));
			string[] closed = ExportTasks(m.Diagram).Select(task).ToArray();
			IEditor editor = EditorHelper.OpenEditor(m.Diagram);
			try
			{
				Assert.Equal(5, closed.Length);
				Assert.Equal(closed, ExportTasks(m.Diagram).Select(task));
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
				new ApplicationClass().AppMinimize();
			}
		}
	}
}
