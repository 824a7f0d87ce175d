using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.ColorScheme;
using LANRITEC.GUI.Editors.PreferencePages;
using LANRITEC.GUI.Editors.BPMN.Layout;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The BPMN diagram editor (LANRITEC.GUI.Editors.BPMN) on the started platform and workbench.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class EditorTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-editor-" + Guid.NewGuid().ToString("N"));

		public EditorTests(TestPlatform platform)
		{
			Directory.CreateDirectory(root);
			Platform.GetPlugin("LANRITEC.Core.Resources.ProcessModel");
			Platform.GetPlugin("LANRITEC.GUI.Editors.BPMN");
		}

		public void Dispose()
		{
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		[Fact]
		public void DiagramOpensInTheEditorAndAShapePropertyChangeIsUndone()
		{
			EditorCase.OpenAndUndo(root);
		}

		[Fact]
		public void PreferencePageFromTheRegistrySendsItsSettingsToOpenEditors()
		{
			EditorCase.PreferencePage();
		}

		[Fact]
		public void PreferencePageOkWithAnEmptyDistanceAndAWordAsPercentageKeepsTheirStoredValuesAndSavesTheRest()
		{
			EditorCase.PreferencePageNoNumbers();
		}

		[Fact]
		public void ColorSchemePageFromTheRegistryKeepsTheSchemeMadeDefaultThereAndItColoursNewShapes()
		{
			EditorCase.ColorSchemePage();
		}

		[Fact]
		public void TheSchemeEditorDisposedLeavesTheSharedDefaultFontUsable()
		{
			GuiWorkbench.EnsureOpen();
			new SchemeEditor(null).Dispose();
			Assert.True(TextRenderer.MeasureText("Pool", Control.DefaultFont).Width > 0);
		}

		[Fact]
		public void AnExpressionOpensAsTextAndIsSavedBack()
		{
			EditorCase.ExpressionText();
		}

		[Fact]
		public void AlignAndNudgeMoveTheShapesAndAreUndone()
		{
			EditorCase.Arrange();
		}

		[Fact]
		public void CtrlZAndCtrlYOnTheDiagramUndoAndRedoItsLastTransaction()
		{
			EditorCase.UndoKeys();
		}

		[Fact]
		public void AShapeSelectedOnTheDiagramTurnsEditDeleteOnAndIsDeletedByIt()
		{
			EditorCase.DeleteSelected();
		}

		[Fact]
		public void ADeletedPoolTakesItsShapesOffTheDiagramAndItsUndoBringsThemBackInPlace()
		{
			EditorCase.DeletePool();
		}

		[Fact]
		public void ASubProcessMarkerClickedDrawsItsTaskInsideAndItsUndoCollapsesIt()
		{
			EditorCase.ExpandSubProcess();
		}

		[Fact]
		public void ASubProcessCollapsedByItsMarkerAfterItsTaskMovedHasItsBoundsBackOnUndo()
		{
			EditorCase.CollapseUndo();
		}

		[Fact]
		public void ASequenceFlowJoinedFromASubProcessOnTheOpenDiagramIsDrawn()
		{
			EditorCase.FlowFromSubProcess();
		}

		[Fact]
		public void AnInPlaceLabelEditRenamesTheTaskAndItsShapeAndARenamedDiagramItsEditor()
		{
			EditorCase.LabelEdit();
		}

		[Fact]
		public void ATaskRightClickedOnTheCanvasTakesPartInPartialLayoutAndLayOutNowMovesIt()
		{
			EditorCase.PartialLayout();
		}

		[Fact]
		public void PoolGraphOrdersTheFlowAndLinkEndsOfBoundaryEventsAreTheirActivity()
		{
			EditorCase.PoolGraph();
		}

		[Fact]
		public void SavingAllWritesAModelWithTwoChangedDiagramsOnceWithBothShapes()
		{
			EditorCase.SaveAllOnce();
		}
	}

	/// <summary>
	/// The test bodies (plug-in types stay out of the public test class's signatures).
	/// </summary>
	internal static class EditorCase
	{
		public static void OpenAndUndo(string root)
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			m.Tree.URI = Path.Combine(root, "orders.model");

			IEditor opened = EditorHelper.OpenEditor(m.Diagram);
			DiagramEditor editor = Assert.IsType<DiagramEditor>(opened);
			try
			{
				Assert.Same(editor, EditorHelper.GetEditor(m.Check));
				Assert.Same(m.Diagram, editor.Diagram);
				IDeDa task = (IDeDa)editor.GetDrawingAdapter(m.Check);
				Assert.True(task.ShapeHandle >= 0, "the task has a shape on the canvas");
				Assert.Same(task, editor.FindDrawingAdapter(task.ShapeHandle));
				Assert.Equal("Check order", editor.DiagramControl.GetShapeLabel(task.ShapeHandle));
				// the first layout put the tasks of the flow in order, left to right
				IDeDa start = (IDeDa)editor.GetDrawingAdapter(m.Start);
				Assert.True(start.Bounds.Right <= task.Bounds.Left, "start event left of the task after layout");
				// the first layout is kept in the diagram, so later layouts keep what the user moves
				Assert.False(string.IsNullOrWhiteSpace(m.Diagram.Persistence));
				// only drawn objects get shapes (not the gateway's gates)
				foreach (IDrawingAdapter a in editor.DiagramAdapter.AllChildren)
					Assert.True(BPDUtil.IsShape(a.Target), a.Target.GetType().Name + " has no shape");

				Assert.True(task.FontBold == false);
				ShapePropertyTransaction bold = new ShapePropertyTransaction("FontBold", task, editor, "FontBold", true);
				Assert.True(bold.Do());
				Assert.True(task.FontBold);
				Assert.True(editor.IsDirty);
				UndoStackUtility.Instance.Undo(new AnyCommand());
				Assert.False(task.FontBold);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
			Assert.Null(EditorHelper.GetEditor(m.Diagram));
		}

		public static void PreferencePage()
		{
			GuiWorkbench.EnsureOpen();
			IPreferences prefs = DefaultWorkbench.Instance.Preferences;
			prefs.SetValue(DiagramEditor.PreferencesSection, "txtDistanceFromLine", 35);
			ModelTests.Sample m = new ModelTests.Sample();
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				IWorkbenchPreferencePage page = Page("LANRITEC.GUI.Editors.Preferences");
				Assert.Equal("Diagram editor", page.Title);
				// the page shows the stored distance and writes it back on OK; the open editor takes it
				Assert.True(page.PerformOK());
				Assert.Equal(35, ((IReadOnlyPreferences)prefs).GetValue(DiagramEditor.PreferencesSection, "txtDistanceFromLine", 0));
				Assert.Contains("d=\"35\"", editor.DiagramControl.GetModelPersistence());
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// The page's distance box emptied, a word typed as the percentage and Gateways ticked, then
		/// OK: the page saves, both numbers keep their stored values and Gateways is stored.
		/// </summary>
		public static void PreferencePageNoNumbers()
		{
			GuiWorkbench.EnsureOpen();
			IPreferences prefs = DefaultWorkbench.Instance.Preferences;
			prefs.SetValue(DiagramEditor.PreferencesSection, "txtDistanceFromLine", 35);
			prefs.SetValue(DiagramEditor.PreferencesSection, "txtPercentageAlongLine", 60);
			prefs.SetValue(DiagramEditor.PreferencesSection, "chckGateways", 0);
			try
			{
				IWorkbenchPreferencePage page = Page("LANRITEC.GUI.Editors.Preferences");
				page.Control.Controls.Find("txtDistanceFromLine", true)[0].Text = "";
				page.Control.Controls.Find("txtPercentageAlongLine", true)[0].Text = "half";
				((CheckBox)page.Control.Controls.Find("chckGateways", true)[0]).Checked = true;
				Assert.True(page.PerformOK());
				IReadOnlyPreferences stored = prefs;
				Assert.Equal(35, stored.GetValue(DiagramEditor.PreferencesSection, "txtDistanceFromLine", 0));
				Assert.Equal(60, stored.GetValue(DiagramEditor.PreferencesSection, "txtPercentageAlongLine", 0));
				Assert.Equal(1, stored.GetValue(DiagramEditor.PreferencesSection, "chckGateways", 0));
			}
			finally
			{
				prefs.SetValue(DiagramEditor.PreferencesSection, "chckGateways", 0);
			}
		}

		/// <summary>
		/// The preference page of the id, from the registry's page tree, as the preferences dialog builds it.
		/// </summary>
		internal static IWorkbenchPreferencePage Page(string id)
		{
			WorkbenchPreferenceNode node = null;
			foreach (WorkbenchPreferenceNode top in new PreferencePagesRegistryReader().GetTreeNodes())
				foreach (WorkbenchPreferenceNode n in new[] { top }.Concat(top.Nodes.Cast<WorkbenchPreferenceNode>()))
					if (n.ID == id)
						node = n;
			Assert.NotNull(node);
			return node.GetPreferencePage(true, new WorkbenchPreferences());
		}

		public static void ColorSchemePage()
		{
			GuiWorkbench.EnsureOpen();
			IPreferences prefs = DefaultWorkbench.Instance.Preferences;
			string before = ((IReadOnlyPreferences)prefs).GetValue(BPMNColorScheme.ColorSchemePreferencesSection, BPMNColorScheme.ColorSchemePreferencesName, "");
			Directory.CreateDirectory(BPMNColorScheme.SchemeLocationPath);
			string harbour = Path.Combine(BPMNColorScheme.SchemeLocationPath, "test-harbour.bpmn-scheme");
			string task = "<BPMNShape><Style ff=\"FF0000FF\" fst=\"4\" /></BPMNShape>";
			File.WriteAllText(harbour, "<bpmn-color-scheme name='Harbour'><shape-scheme id='14'>" + task + "</shape-scheme></bpmn-color-scheme>");
			string made = null;
			try
			{
				// a new scheme and the one made default, as the page's buttons do
				using (Form form = new Form())
				{
					IWorkbenchPreferencePage page = Page("LANRITEC.GUI.Editors.Preferences.ColorScheme");
					Assert.Equal("Colour schemes", page.Title);
					ColorSchemePreferencesControl control = Assert.IsType<ColorSchemePreferencesControl>(page.Control);
					form.Controls.Add(control);
					form.Show();
					ListView list = (ListView)control.Controls["listViewColorScheme"];
					int count = list.Items.Count;
					((Button)control.Controls["buttonNew"]).PerformClick();
					Assert.Equal(count + 1, list.Items.Count);
					made = ((BPMNColorScheme)list.Items[count].Tag).FileName;
					list.Items.Cast<ListViewItem>().Single(i => ((BPMNColorScheme)i.Tag).FileName == harbour).Selected = true;
					((Button)control.Controls["buttonSetDefault"]).PerformClick();
					Assert.True(page.PerformOK());
				}
				// the page opened again reads both back from their files, Harbour as the default
				using (Form form = new Form())
				{
					ColorSchemePreferencesControl control = (ColorSchemePreferencesControl)Page("LANRITEC.GUI.Editors.Preferences.ColorScheme").Control;
					form.Controls.Add(control);
					form.Show();
					Assert.Equal(harbour, control.DefaultScheme.FileName);
					Assert.Equal("Harbour", control.DefaultScheme.SchemeName);
					Assert.Equal(task, control.DefaultScheme.GetSchemeFor(BPMNAdapterKind.Task));
					ListView list = (ListView)control.Controls["listViewColorScheme"];
					Assert.Contains(list.Items.Cast<ListViewItem>(), i => ((BPMNColorScheme)i.Tag).FileName == made);
				}
				// a task added to an open editor takes the default scheme's task fill
				ModelTests.Sample m = new ModelTests.Sample();
				DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
				try
				{
					BPD_Task added = (BPD_Task)m.Do(new BPD_CreateTaskTransaction("task", m.Tree, m.Lane1, "Pack", m.Diagram));
					IDeDa shape = (IDeDa)editor.GetDrawingAdapter(added);
					Assert.Equal(Color.FromArgb(unchecked((int)0xFF0000FF)), editor.DiagramControl.GetFillForeColor(shape.ShapeHandle, true));
				}
				finally
				{
					GuiWorkbench.Layout.CloseEditor(editor, false);
				}
			}
			finally
			{
				prefs.SetValue(BPMNColorScheme.ColorSchemePreferencesSection, BPMNColorScheme.ColorSchemePreferencesName, before);
				File.Delete(harbour);
				if (made != null)
					File.Delete(made);
			}
		}

		/// <summary>
		/// A page container on the workbench preferences, as the preferences dialog is.
		/// </summary>
		internal sealed class WorkbenchPreferences : IPreferencePageContainer
		{
			public void UpdateButtons() { }
			public void UpdateMessages() { }
			public void UpdateTitle() { }
			public IPreferences Preferences { get { return DefaultWorkbench.Instance.Preferences; } }
		}

		public static void Arrange()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				IDeDa check = (IDeDa)editor.GetDrawingAdapter(m.Check), ship = (IDeDa)editor.GetDrawingAdapter(m.Ship);
				Rectangle checkBefore = check.Bounds, shipBefore = ship.Bounds;
				Assert.NotEqual(checkBefore.Top, shipBefore.Top);
				// align to the first shape's top edge, and back
				Assert.True(new AlignShapesTransaction(new IDeDa[] { check, ship }, editor, AlignShapesTransaction.ShapeAlign.alignTop).Do());
				Assert.Equal(checkBefore, check.Bounds);
				Assert.Equal(checkBefore.Top, ship.Bounds.Top);
				Assert.Equal(shipBefore.Left, ship.Bounds.Left);
				UndoStackUtility.Instance.Undo(new AnyCommand());
				Assert.Equal(shipBefore, ship.Bounds);
				// nudge both 5 to the right, and back
				Assert.True(new MoveShapesTransaction(new IDeDa[] { check, ship }, editor, new Size(5, 0)).Do());
				Assert.Equal(checkBefore.Left + 5, check.Bounds.Left);
				Assert.Equal(shipBefore.Left + 5, ship.Bounds.Left);
				UndoStackUtility.Instance.Undo(new AnyCommand());
				Assert.Equal(checkBefore, check.Bounds);
				Assert.Equal(shipBefore, ship.Bounds);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// Two diagrams of one model file open, a shape moved in each, saved all as Exit's Save does.
		/// </summary>
		public static void SaveAllOnce()
		{
			GuiWorkbench.EnsureOpen();
			// The save of all saves every dirty editor: none of another test's (a project editor a
			// changed model of a project since removed left dirty) is among them.
			GuiWorkbench.Layout.CloseAllEditors(false);
			using (ScratchProject scratch = new ScratchProject("saving"))
			{
				ModelTests.Sample m = new ModelTests.Sample();
				BPD_Diagram returns = (BPD_Diagram)m.Do(new BPD_CreateDiagramTransaction("diagram", m.Tree, m.Tree.BPMNRoot, "Returns", "tester", "", true, m.Tree.BPMNRoot));
				BPObject refund = m.Do(new BPD_CreateTaskTransaction("task", m.Tree, (BPObject)returns.Pools[0], "Refund", returns));
				m.Tree.URI = Path.Combine(scratch.Project.RootFolder.URI, "orders.model");
				Assert.True(m.Tree.Save());
				string before = File.ReadAllText(m.Tree.URI);
				IFile file = ModelTests.Sample.AddFile(scratch.Project, "orders.model");
				ResourcesPlugin.StructuredFileTypeManager.GetManager(file).Open(file, null);
				BPMNTree tree = ModelFileManager.GetTree(file);
				DiagramEditor[] editors = new[] { m.Diagram, returns }.Select(d => (DiagramEditor)EditorHelper.OpenEditor(tree.FindOneByID(d.ID))).ToArray();
				IDeDa[] moved = { (IDeDa)editors[0].GetDrawingAdapter(tree.FindOneByID(m.Check.ID)), (IDeDa)editors[1].GetDrawingAdapter(tree.FindOneByID(refund.ID)) };
				try
				{
					for (int i = 0; i < 2; i++)
						Assert.True(new MoveShapesTransaction(moved[i], editors[i], new Size(5, 0)).Do());
					// the save list (the one dialog asked) answered with Save
					using (new ModalAnswer(form => { form.DialogResult = DialogResult.Yes; return true; }))
						Assert.True(GuiWorkbench.Layout.SaveAllEditors(true));
					// written once: the backup holds the file as it was, and the file both moved shapes
					Assert.Equal(before, File.ReadAllText(file.URI + ".1"));
					BPMNTree read = new BPMNTree();
					read.URI = file.URI;
					read.Open(null);
					foreach (IDeDa shape in moved)
						Assert.Equal(shape.Persistence, read.FindOneByID(((BPObject)shape.Target).ID).Persistence);
				}
				finally
				{
					foreach (DiagramEditor editor in editors)
						GuiWorkbench.Layout.CloseEditor(editor, false);
					ResourcesPlugin.StructuredFileTypeManager.GetManager(file).Close(file, null);
				}
			}
		}

		public static void UndoKeys()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				IDeDa check = (IDeDa)editor.GetDrawingAdapter(m.Check);
				Rectangle before = check.Bounds;
				Assert.True(new MoveShapesTransaction(new IDeDa[] { check }, editor, new Size(5, 0)).Do());
				// the keys as the message loop hands them to the focused canvas
				Control canvas = editor.DiagramControl;
				Assert.True(Key(canvas, Keys.Control | Keys.Z));
				Assert.Equal(before, check.Bounds);
				Assert.True(Key(canvas, Keys.Control | Keys.Y));
				Assert.Equal(before.Left + 5, check.Bounds.Left);
				// a canvas change after a save (as a drag the engine moves) marks the editor changed again
				editor.DoSave(null);
				editor.DiagramControl.SetShapeOnlyBounds(check.ShapeHandle, new Rectangle(new Point(before.Left + 15, before.Top), before.Size));
				Assert.True(editor.IsDirty);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// A task selected on the open diagram (as a click on it selects it) turns Edit > Delete on,
		/// and the menu's Delete deletes the task.
		/// </summary>
		public static void DeleteSelected()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				LANRITEC.GUI.Actions.IAction delete = NavigatorCase.Find(GuiWorkbench.Layout.MenuManager.Items, "delete");
				Assert.False(delete.Enabled);
				editor.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Check);
				Assert.True(delete.Enabled);
				delete.Run();
				Assert.DoesNotContain(m.Check, m.Lane1.VisualObjects.Cast<object>());
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// The pool (with its lanes, two tasks and their flows) deleted with Edit > Delete on the open
		/// diagram leaves no shape on the canvas; Ctrl+Z brings the pool and its tasks back at their
		/// bounds.
		/// </summary>
		public static void DeletePool()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				DiagramControlBPMN canvas = editor.DiagramControl;
				IDeDa[] shapes = new BPObject[] { m.Pool, m.Check, m.Ship }.Select(o => (IDeDa)editor.GetDrawingAdapter(o)).ToArray();
				Rectangle[] bounds = shapes.Select(s => s.Bounds).ToArray();
				editor.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Pool);
				NavigatorCase.Find(GuiWorkbench.Layout.MenuManager.Items, "delete").Run();
				canvas.DoSelectAll();
				Assert.Empty(canvas.CanvasSelection);
				Assert.True(Key(canvas, Keys.Control | Keys.Z));
				Assert.Equal(bounds, shapes.Select(s => canvas.GetShapeOnlyBounds(s.ShapeHandle)));
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// A click on a collapsed sub-process's marker (the control's ExpanderClicked) draws its task
		/// inside its bounds; Ctrl+Z collapses it again.
		/// </summary>
		public static void ExpandSubProcess()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			BPD_SubProcess pack = (BPD_SubProcess)m.Do(new BPD_CreateSubProcessTransaction("sub", m.Tree, m.Lane2, "Pack", m.Diagram));
			BPD_Task wrap = (BPD_Task)m.Do(new BPD_CreateTaskTransaction("task", m.Tree, pack, "Wrap", m.Diagram));
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				DiagramControlBPMN canvas = editor.DiagramControl;
				canvas.RulersVisible = false;
				SubProcessDeDa sub = (SubProcessDeDa)editor.GetDrawingAdapter(pack);
				Assert.Null(editor.GetDrawingAdapter(wrap));
				ClickMarker(canvas, sub);
				IDeDa task = (IDeDa)editor.GetDrawingAdapter(wrap);
				Assert.True(task != null && task.ShapeHandle >= 0, "the task has a shape on the canvas");
				Rectangle inside = canvas.GetShapeOnlyBounds(task.ShapeHandle);
				Assert.True(sub.Bounds.Contains(inside), "the task is drawn inside the sub-process");
				Assert.True(Key(canvas, Keys.Control | Keys.Z));
				Assert.False(sub.IsExpanded);
				Assert.Null(editor.GetDrawingAdapter(wrap));
				Assert.DoesNotContain(task.ShapeHandle, canvas.GetBPMNShapesAt(inside.X + 5, inside.Y + 5));
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>A click on the sub-process's +/- marker, at the middle of its bottom edge.</summary>
		static void ClickMarker(DiagramControlBPMN canvas, IDeDa sub)
		{
			Point marker = new Point(sub.Bounds.Left + sub.Bounds.Width / 2, sub.Bounds.Bottom - 8);
			DiagramDriver.Drag(canvas, marker, marker);
		}

		/// <summary>
		/// An expanded sub-process whose task was dragged toward its lower right, collapsed by its
		/// marker, has on Ctrl+Z the bounds it had before the collapse, and its task where it was dragged.
		/// </summary>
		public static void CollapseUndo()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			BPD_SubProcess pack = (BPD_SubProcess)m.Do(new BPD_CreateSubProcessTransaction("sub", m.Tree, m.Lane2, "Pack", m.Diagram));
			BPD_Task wrap = (BPD_Task)m.Do(new BPD_CreateTaskTransaction("task", m.Tree, pack, "Wrap", m.Diagram));
			BPD_Task tie = (BPD_Task)m.Do(new BPD_CreateTaskTransaction("task", m.Tree, pack, "Tie", m.Diagram));
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				DiagramControlBPMN canvas = editor.DiagramControl;
				canvas.RulersVisible = false;
				SubProcessDeDa sub = (SubProcessDeDa)editor.GetDrawingAdapter(pack);
				ClickMarker(canvas, sub);
				// the upper task, which a new layout of the sub-process would move back to its corner
				if (((IDeDa)editor.GetDrawingAdapter(tie)).Bounds.Top < ((IDeDa)editor.GetDrawingAdapter(wrap)).Bounds.Top)
					wrap = tie;
				Rectangle task = ((IDeDa)editor.GetDrawingAdapter(wrap)).Bounds;
				Point from = new Point(task.Left + 10, task.Top + 10);
				DiagramDriver.Drag(canvas, from, from + new Size(30, 30));
				Rectangle before = sub.Bounds;
				Rectangle dragged = ((IDeDa)editor.GetDrawingAdapter(wrap)).Bounds;
				ClickMarker(canvas, sub);
				Assert.False(sub.IsExpanded);
				Assert.True(Key(canvas, Keys.Control | Keys.Z));
				Assert.Equal(before, sub.Bounds);
				Assert.Equal(dragged, ((IDeDa)editor.GetDrawingAdapter(wrap)).Bounds);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// A sequence flow joined from a collapsed sub-process to the end event on the open diagram
		/// gets a shape.
		/// </summary>
		public static void FlowFromSubProcess()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			BPD_SubProcess pack = (BPD_SubProcess)m.Do(new BPD_CreateSubProcessTransaction("sub", m.Tree, m.Lane2, "Pack", m.Diagram));
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				IDeDa flow = (IDeDa)editor.GetDrawingAdapter(m.Flow(pack, m.End));
				Assert.True(flow != null && flow.ShapeHandle >= 0, "the flow has a shape on the canvas");
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		public static void LabelEdit()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				IDeDa check = (IDeDa)editor.GetDrawingAdapter(m.Check);
				// the label's in-place box keeps the keys without Control (Delete deletes no task), typed into and closed with Enter
				editor.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Check);
				editor.DiagramControl.StartLabelEdit(check.ShapeHandle);
				TextBox box = editor.DiagramControl.Controls.OfType<TextBox>().Single();
				Assert.False(Key(box, Keys.Delete));
				Assert.Contains(m.Check, m.Lane1.VisualObjects.Cast<object>());
				box.Text = "Verify order";
				typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
				Assert.Equal("Verify order", m.Check.Name);
				Assert.Equal("Verify order", editor.DiagramControl.GetShapeLabel(check.ShapeHandle));
				UndoStackUtility.Instance.Undo(new AnyCommand());
				Assert.Equal("Check order", editor.DiagramControl.GetShapeLabel(check.ShapeHandle));
				// a diagram renamed (as the navigator renames) renames the editor's tab
				Assert.True(new BPObjectPropertyCommand(m.Diagram, "Name", "Returns").Do());
				Assert.Equal("Returns", editor.Title);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// A task moved down and right-clicked on the canvas: its context menu's "Take part in partial
		/// layout" makes Layout > Lay out now move it; undoing the layout leaves the move before it.
		/// </summary>
		public static void PartialLayout()
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			DiagramControlBPMN canvas = editor.DiagramControl;
			try
			{
				canvas.RulersVisible = false;
				IDeDa check = (IDeDa)editor.GetDrawingAdapter(m.Check);
				Assert.True(new MoveShapesTransaction(check, editor, new Size(0, 40)).Do());
				Rectangle moved = check.Bounds;
				typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(canvas, new object[] { new MouseEventArgs(MouseButtons.Right, 1, moved.Left + 10, moved.Top + 10, 0) });
				ContextMenuStrip menu = canvas.ContextMenuStrip;
				menu.Show(canvas, moved.Location);
				ToolStripItem item = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Take part in partial layout");
				Assert.True(item.Enabled);
				item.PerformClick();
				menu.Close();
				NavigatorCase.RunMenuAction("LANRITEC.GUI.Editors.BPMN.DiagramActions.ForceAutoLayout");
				Assert.NotEqual(moved, check.Bounds);
				UndoStackUtility.Instance.Undo(new AnyCommand());
				Assert.Equal(moved, check.Bounds);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// A key press (WM_KEYDOWN, modifiers in the key data) handed to the control as the message loop does.
		/// </summary>
		internal static bool Key(Control control, Keys keys)
		{
			Message down = Message.Create(control.Handle, 0x100, (IntPtr)(int)keys, IntPtr.Zero);
			return control.PreProcessMessage(ref down);
		}

		public static void ExpressionText()
		{
			GuiWorkbench.EnsureOpen();
			BPD_Expression expression = new BPD_Expression("amount > 100");
			LANRITEC.GUI.Editors.TextEditor.TextEditor editor =
				Assert.IsType<LANRITEC.GUI.Editors.TextEditor.TextEditor>(EditorHelper.OpenEditor(expression));
			try
			{
				Assert.Equal("amount > 100", editor.ScintillaControl.Text);
				Assert.False(editor.IsDirty);
				editor.ScintillaControl.Text = "amount > 200";
				Assert.True(editor.IsDirty);
				editor.DoSave(null);
				Assert.Equal("amount > 200", expression.Expression);
				Assert.False(editor.IsDirty);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		public static void PoolGraph()
		{
			// 0 -> 1 -> 2 and a loop back 2 -> 1: the loop does not break the order.
			bool[,] edges = new bool[3, 3];
			edges[0, 1] = edges[1, 2] = edges[2, 1] = true;
			Assert.Equal(new int[] { 0, 1, 2 }, new Graph(edges).GetTopologicalOrder());
			Graph closure = new Graph(edges).MakeTransitiveClosure();
			Assert.True(closure.Edges[0, 2]);
			Assert.False(closure.Edges[2, 0]);
			Graph sub = new Graph(edges).ComputeSubGraph(new Graph(edges), new ArrayList { 2, 1 });
			Assert.True(sub.Edges[0, 1] && sub.Edges[1, 0]);

			ModelTests.Sample m = new ModelTests.Sample();
			Assert.Equal(m.Lane2.ID, PoolParser.GetLaneId(m.Ship));
			Assert.Same(m.Ship, PoolParser.GetLinkEnd(m.Ship));
		}

		/// <summary>
		/// Undoes the last command on the stack.
		/// </summary>
		sealed class AnyCommand : ICommandFilter
		{
			public bool Accept(ICommand c) { return true; }
		}
	}
}
