using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The Resource Navigator (LANRITEC.GUI.Views) and the call tree (LANRITEC.GUI.Views.CallTree) on the started platform and workbench:
	/// their actions are reached through the main menu, the navigator's context menu contributions
	/// and its global handlers, as the program joins them.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class NavigatorTests : IDisposable, IClassFixture<NavigatorFixture>
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-nav-" + Guid.NewGuid().ToString("N"));

		public NavigatorTests(TestPlatform platform)
		{
			Directory.CreateDirectory(root);
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin("LANRITEC.GUI.Views");
		}

		public void Dispose()
		{
			NavigatorCase.RemoveProjects(root);
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		[Fact]
		public void NewProjectAndModelFileThroughTheActionsShowInTheTree()
		{
			NavigatorCase.NewProjectAndModelFile(root);
		}

		[Fact]
		public void WelcomeScreensNewProjectShowsTheMainPoolsBorderAsThePreferenceSays()
		{
			NavigatorCase.WelcomeProjectBorder();
		}

		[Fact]
		public void BPMNObjectsAreCreatedRenamedAndJoinedWithASequenceFlow()
		{
			NavigatorCase.CreateAndJoin(root);
		}

		[Fact]
		public void TasksAndALaneMadeOnAnOpenDiagramLieInsideThePoolApartAndTheLanesTaskInTheLane()
		{
			NavigatorCase.NewShapesInThePool(root);
		}

		[Fact]
		public void ATaskCopiedAndPastedIntoAPoolWithALaneAndItsDiagramOpenIsAddedAndDrawn()
		{
			NavigatorCase.PasteIntoPoolOfOpenDiagram(root);
		}

		[Fact]
		public void AnUndoneDeleteOfTheOnlyChildOfAnOpenNodeShowsItsNodeWithItsLabel()
		{
			NavigatorCase.UndoneDeleteOfTheOnlyChild(root);
		}

		[Fact]
		public void RenameInTheTreeRefusesAnInvalidCharacterAndADuplicate()
		{
			NavigatorCase.RenameRefused(root);
		}

		[Fact]
		public void ShareOffersTheChangedDiagramForSavingByItsName()
		{
			NavigatorCase.SaveListBeforeShare(root);
		}

		[Fact]
		public void SaveOfTheModelFileWritesTheShapeMovedInTheOpenDiagram()
		{
			NavigatorCase.SaveWithOpenDiagram(root);
		}

		[Fact]
		public void ARenameWithNoDiagramOpenIsSavedWithTheProjectAndTheSaveListWritesTwoChangedDiagramsOnce()
		{
			NavigatorCase.SaveFromTheNavigator(root);
		}

		[Fact]
		public void PasteWithNothingSelectedAndAnEmptyClipboardIsOff()
		{
			NavigatorCase.PasteOnEmptyClipboard();
		}

		[Fact]
		public void AnEditorOpenedFromTheTreeIsTheActivePartAndTheDeleteKeyStaysInIt()
		{
			NavigatorCase.DeleteKeyInOpenedEditor(root);
		}

		[Fact]
		public void ADiagramOpenedAfterAnotherIsTheActiveEditorAndClosedItIsNoLonger()
		{
			NavigatorCase.ActiveEditor(root);
		}

		[Fact]
		public void SearchFindsATaskByRegexAndSelectsItInTheEditor()
		{
			NavigatorCase.SearchByRegex(root);
		}

		[Fact]
		public void ReplaceAllAfterTwoFindsReplacesEveryMatch()
		{
			NavigatorCase.ReplaceAllAfterFinds(root);
		}

		[Fact]
		public void ExpiredEvaluationRefusesANewFileInAFullFolder()
		{
			NavigatorCase.TrialGate(root);
		}

		[Fact]
		public void CallTreeShowsTheDiagramsCalledBySubProcessesOfTheSelectedDiagram()
		{
			NavigatorCase.CallTree(root);
		}

		[Fact]
		public void ViewLinkedDiagramOpensTheDiagramTheSubProcessIsLinkedTo()
		{
			NavigatorCase.ViewLinkedDiagram(root);
		}

		[Fact]
		public void UnlinkFromDiagramRunsInTheEditorOfTheSubProcessDiagram()
		{
			NavigatorCase.UnlinkFromDiagram(root);
		}

		[Fact]
		public void ARenameOfALinkedSubProcessInTheTreeRunsInTheEditorOfItsDiagram()
		{
			NavigatorCase.RenameLinkedSubProcess(root);
		}
	}

	/// <summary>
	/// After the navigator tests, their editors close and the navigator leaves, so that it opens no
	/// editor for the models other tests open.
	/// </summary>
	public sealed class NavigatorFixture : IDisposable
	{
		public void Dispose()
		{
			NavigatorCase.Close();
		}
	}

	/// <summary>
	/// Answers the next modal form the code opens (a dialog or a message box): a timer on the UI
	/// thread hands each open modal form to the answer until it takes one.
	/// </summary>
	internal sealed class ModalAnswer : IDisposable
	{
		readonly Timer timer = new Timer();
		readonly Func<Form, bool> answer;

		/// <summary>The captions of the forms answered.</summary>
		public readonly ArrayList Captions = new ArrayList();

		public ModalAnswer(Func<Form, bool> answer)
		{
			this.answer = answer;
			timer.Interval = 50;
			timer.Tick += Tick;
			timer.Start();
		}

		void Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.Modal && form.Visible && answer(form))
				{
					Captions.Add(form.Text);
					return;
				}
			}
		}

		/// <summary>
		/// Closes a message box with the answer.
		/// </summary>
		public static Func<Form, bool> MessageBox(DialogResult result)
		{
			return delegate(Form form)
			{
				if (form.GetType().Name != "MessageBoxForm")
					return false;
				form.DialogResult = result;
				return true;
			};
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}

	/// <summary>
	/// The test bodies (plug-in types stay out of the public test class's signatures).
	/// </summary>
	internal static class NavigatorCase
	{
		public static LANRITEC.GUI.Views.Navigator.ResourceNavigator Navigator
		{
			get { return LANRITEC.GUI.Views.Navigator.ResourceNavigator.Instance; }
		}

		public static void RemoveProjects(string root)
		{
			LANRITEC.Core.Resources.Workspace.IWorkspace ws = LANRITEC.Core.Resources.ResourcesPlugin.Workspace;
			foreach (LANRITEC.Core.Resources.Workspace.IProject p in ws.Projects)
				if (p.URI.StartsWith(root))
					new LANRITEC.Core.Resources.Impl.Workspace.Transactions.DeleteWorkspaceNodeTransaction("Remove", p).Do();
		}

		/// <summary>
		/// The action of the id (plug-in actions get a running number after it) among the items.
		/// </summary>
		internal static LANRITEC.GUI.Actions.IAction Find(LANRITEC.GUI.Actions.IContributionItem[] items, string id)
		{
			foreach (LANRITEC.GUI.Actions.IContributionItem item in items)
			{
				LANRITEC.GUI.Actions.IContributionItem inner = item is LANRITEC.GUI.Actions.ContributionItemWrapper ? ((LANRITEC.GUI.Actions.ContributionItemWrapper)item).WrappedItem : item;
				LANRITEC.GUI.Actions.ActionItem action = inner as LANRITEC.GUI.Actions.ActionItem;
				if (action != null && action.WrappedAction.Identifier.StartsWith(id))
					return action.WrappedAction;
				LANRITEC.GUI.Actions.MenuManager menu = inner as LANRITEC.GUI.Actions.MenuManager;
				LANRITEC.GUI.Actions.IAction found = menu == null ? null : Find(menu.Items, id);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Runs a main menu action.
		/// </summary>
		public static void RunMenuAction(string id)
		{
			LANRITEC.GUI.Actions.IAction action = Find(GuiWorkbench.Layout.MenuManager.Items, id);
			Assert.NotNull(action);
			action.Run();
		}

		/// <summary>
		/// Runs an action of the navigator's context menu of the element (an object contribution).
		/// </summary>
		public static void RunObjectAction(object element, string id)
		{
			LANRITEC.GUI.Actions.MenuManager menu = new LANRITEC.GUI.Actions.MenuManager();
			menu.Add(new LANRITEC.GUI.Actions.GroupMarkerItem("Additions"));
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(element);
			LANRITEC.GUI.Internal.ObjectActionContributorManager.Manager.ContributeObjectActions(Navigator, menu, Navigator.Viewer.Selection);
			LANRITEC.GUI.Actions.IAction action = Find(menu.Items, id);
			Assert.NotNull(action);
			Assert.True(action.Enabled);
			action.Run();
		}

		public static void Close()
		{
			LANRITEC.GUI.IWorkbenchLayout layout = GuiWorkbench.Layout;
			layout.CloseAllEditors(false);
			foreach (LANRITEC.GUI.IView view in layout.Views)
				if (view is LANRITEC.GUI.Views.Navigator.ResourceNavigator)
				{
					layout.HideView(view);
					// The workbench forgets it, so that a later test shows a new navigator.
					GuiWorkbench.Layout.GetViewFactory().DestroyView(((LANRITEC.GUI.Workbench.ViewSite)view.ViewSite).ViewDescriptor, view);
					view.Dispose();
				}
		}

		static string[] Texts(TreeNodeCollection nodes)
		{
			string[] texts = new string[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
				texts[i] = nodes[i].Text;
			return texts;
		}

		/// <summary>
		/// File > New project (the dialog filled in), then New > Model file on the project.
		/// </summary>
		public static LANRITEC.Core.Resources.Workspace.IProject NewProject(string root, string name)
		{
			using (new ModalAnswer(delegate(Form form)
			{
				LANRITEC.GUI.Views.Navigator.NewProjectDialog dialog = form as LANRITEC.GUI.Views.Navigator.NewProjectDialog;
				if (dialog == null)
					return false;
				dialog.ProjectLocation = root;
				dialog.ProjectName = name;
				((Button)dialog.AcceptButton).PerformClick();
				return true;
			}))
				RunMenuAction("LANRITEC.GUI.Views.Navigator.NewProjectAction");
			return LANRITEC.Core.Resources.ResourcesPlugin.Workspace.FindProject(new LANRITEC.Core.Runtime.Path(Path.Combine(root, name)));
		}

		public static void NewProjectAndModelFile(string root)
		{
			LANRITEC.Core.Resources.Workspace.IProject project = NewProject(root, "Alpha");
			Assert.NotNull(project);
			Assert.True(File.Exists(Path.Combine(root, "Alpha", ".amproject")));
			TreeView tree = (TreeView)Navigator.Viewer.Control;
			Assert.Contains("Alpha", Texts(tree.Nodes));

			RunObjectAction(project, "LANRITEC.GUI.Views.Navigator.AddBPMNFile");
			LANRITEC.Core.Resources.Workspace.IFile model = project.RootFolder.Files[0];
			Assert.Equal("New Model.model", Path.GetFileName(model.URI));
			Assert.True(File.Exists(model.URI));
			LANRITEC.Core.Resources.StructuredFile.IStructuredFileManager manager = LANRITEC.Core.Resources.ResourcesPlugin.StructuredFileTypeManager.GetManager(model);
			manager.Open(model, null);
			Assert.NotNull(LANRITEC.Core.Resources.ProcessModel.BPObjects.ModelFileManager.GetTree(model).BPMNRoot);
		}

		/// <summary>
		/// Welcome > Create a new project, with "Show the border of the main pool" ticked and then not:
		/// the new diagram's main pool shows its border, then none.
		/// </summary>
		public static void WelcomeProjectBorder()
		{
			LANRITEC.Core.Runtime.Preferences.IPreferences prefs = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences;
			bool kept = prefs.GetValue("ProcessModel.Preferences", "BoundaryVisible", false);
			foreach (bool visible in new bool[] { true, false })
			{
				string folder = Path.Combine(Platform.DocumentsLocation.ToOSString(), "Welcome " + visible);
				prefs.SetValue("ProcessModel.Preferences", "BoundaryVisible", visible);
				try
				{
					Assert.True(LANRITEC.GUI.Views.WelcomeScreen.WelcomeScreenStartup.CreateANewProject(Path.GetFileName(folder)));
					LANRITEC.Core.Resources.Workspace.IProject project = LANRITEC.Core.Resources.ResourcesPlugin.Workspace.FindProject(new LANRITEC.Core.Runtime.Path(folder));
					LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree tree = LANRITEC.Core.Resources.ProcessModel.BPObjects.ModelFileManager.GetTree(project.RootFolder.Files[0]);
					LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram diagram = (LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram)Assert.Single(((IDictionary)tree.BPMN_Diagrams).Values);
					Assert.Equal(visible, diagram.MainPool.BoundaryVisible);
				}
				finally
				{
					prefs.SetValue("ProcessModel.Preferences", "BoundaryVisible", kept);
					GuiWorkbench.Layout.CloseAllEditors(false);
					RemoveProjects(folder);
					Directory.Delete(folder, true);
				}
			}
		}

		/// <summary>
		/// A project with a model file (New > Model file) and, in its As-Is measure point, a diagram
		/// (New > Diagram) with two tasks in its pool (New > Task), named in the tree.
		/// </summary>
		sealed class Model
		{
			public LANRITEC.Core.Resources.Workspace.IProject Project;
			public LANRITEC.Core.Resources.Workspace.IFile File;
			public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree Tree;
			public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint AsIs;
			public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram Diagram;
			public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Pool Pool;
			public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task Receive, Ship;
		}

		static LANRITEC.Core.Resources.Workspace.IProject AddProject(string root, string name)
		{
			LANRITEC.Core.Resources.Workspace.IWorkspace ws = LANRITEC.Core.Resources.ResourcesPlugin.Workspace;
			LANRITEC.Core.Resources.Workspace.IProject project = ws.CreateProject(Path.Combine(root, name));
			new LANRITEC.Core.Resources.Impl.Workspace.Transactions.AddWorkspaceNodeTransaction("Add project", project, ws).Do();
			return project;
		}

		/// <summary>
		/// The object the action just made: a child of the parent that was not there before.
		/// </summary>
		static T NewChild<T>(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject parent, string actionId) where T : LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject
		{
			return NewChild<T>(parent, delegate { RunObjectAction(parent, actionId); });
		}

		static T NewChild<T>(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject parent, Action action) where T : LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject
		{
			ArrayList before = new ArrayList();
			foreach (DictionaryEntry child in parent.Children)
				before.Add(child.Value);
			action();
			foreach (DictionaryEntry child in parent.Children)
				if (child.Value is T && !before.Contains(child.Value))
					return (T)child.Value;
			return null;
		}

		static Model NewModel(string root, string name)
		{
			Model m = new Model();
			m.Project = AddProject(root, name);
			RunObjectAction(m.Project, "LANRITEC.GUI.Views.Navigator.AddBPMNFile");
			m.File = m.Project.RootFolder.Files[0];
			LANRITEC.Core.Resources.ResourcesPlugin.StructuredFileTypeManager.GetManager(m.File).Open(m.File, null);
			m.Tree = LANRITEC.Core.Resources.ProcessModel.BPObjects.ModelFileManager.GetTree(m.File);
			string asIs = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Message.GetString("Default.AsIs.Name");
			foreach (object child in m.Tree.BPMNRoot.VisualObjects)
				if (child is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint && ((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject)child).Name == asIs)
					m.AsIs = (LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint)child;
			m.Diagram = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram>(m.AsIs, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewDiagram");
			m.Pool = (LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Pool)m.Diagram.Pools[0];
			m.Receive = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task>(m.Pool, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewTask");
			m.Ship = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task>(m.Pool, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewTask");
			// Named as the tree's in-place rename names them.
			Navigator.OnValidated(m.Receive, new LANRITEC.GUI.Viewers.TextEventArgs("Receive order"));
			Navigator.OnValidated(m.Ship, new LANRITEC.GUI.Viewers.TextEventArgs("Ship order"));
			return m;
		}

		/// <summary>
		/// The node of the tree (or below it, expanding the nodes on the way) whose tag is the element.
		/// </summary>
		static TreeNode NodeOf(TreeNodeCollection nodes, object element)
		{
			foreach (TreeNode node in new ArrayList(nodes))
			{
				if (node.Tag == element)
					return node;
				node.Expand();
				TreeNode found = NodeOf(node.Nodes, element);
				if (found != null)
					return found;
			}
			return null;
		}

		static Control ControlNamed(Control parent, string name)
		{
			foreach (Control child in parent.Controls)
			{
				if (child.Name == name)
					return child;
				Control found = ControlNamed(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		public static void CreateAndJoin(string root)
		{
			Model m = NewModel(root, "Beta");
			Assert.Equal("Receive order", m.Receive.Name);
			Assert.Same(m.Pool, m.Ship.Parent);
			// The new diagram opened in the editor.
			Assert.NotNull(LANRITEC.GUI.Editors.EditorHelper.GetEditor(m.Diagram));

			// Join > Sequence flow: the dialog lists the objects of the diagram; the second task is chosen.
			using (new ModalAnswer(delegate(Form form)
			{
				if (!(form is LANRITEC.GUI.Views.Navigator.BPMN.Actions.BPMNJoinDialog))
					return false;
				TreeView joinTree = (TreeView)ControlNamed(form, "joinTree");
				joinTree.SelectedNode = NodeOf(joinTree.Nodes, m.Ship);
				((Button)form.AcceptButton).PerformClick();
				return true;
			}))
				RunObjectAction(m.Receive, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.JoinSequence");
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_SequenceFlow flow =
				(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_SequenceFlow)Assert.Single(m.Receive.GetTargetList());
			Assert.Same(m.Ship, flow.Target);
		}

		/// <summary>
		/// The two tasks of the new diagram's pool (New > Task, the diagram open in the editor), then
		/// New > Lane on the pool and New > Task on the lane: their shapes lie inside the pool apart,
		/// the lane's task within the lane, and the lane's tasks past its right edge on a row below.
		/// </summary>
		public static void NewShapesInThePool(string root)
		{
			Model m = NewModel(root, "Delta");
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Swimlane lane = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Swimlane>(m.Pool, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewSwimLane");
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task task = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task>(lane, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewTask");
			LANRITEC.GUI.Editors.BPMN.DiagramEditor editor = (LANRITEC.GUI.Editors.BPMN.DiagramEditor)LANRITEC.GUI.Editors.EditorHelper.GetEditor(m.Diagram);
			System.Drawing.Rectangle pool = editor.GetDrawingAdapter(m.Pool).Bounds;
			System.Drawing.Rectangle[] shapes = { editor.GetDrawingAdapter(m.Receive).Bounds, editor.GetDrawingAdapter(m.Ship).Bounds, editor.GetDrawingAdapter(lane).Bounds };
			for (int i = 0; i < shapes.Length; i++)
			{
				Assert.True(pool.Contains(shapes[i]), shapes[i] + " lies inside the pool " + pool);
				for (int j = i + 1; j < shapes.Length; j++)
					Assert.False(shapes[i].IntersectsWith(shapes[j]), shapes[i] + " overlaps " + shapes[j]);
			}
			System.Drawing.Rectangle inLane = editor.GetDrawingAdapter(task).Bounds;
			Assert.True(shapes[2].Contains(inLane), inLane + " lies within the lane " + shapes[2]);
			// A row full to the lane's right edge goes on below, within the lane as wide as it was.
			for (int i = 0; i < 9; i++)
				inLane = editor.GetDrawingAdapter(NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task>(lane, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewTask")).Bounds;
			System.Drawing.Rectangle grown = editor.GetDrawingAdapter(lane).Bounds;
			Assert.Equal(shapes[2].Right, grown.Right);
			Assert.True(grown.Contains(inLane) && inLane.Top > shapes[2].Top + inLane.Height, inLane + " lies on a second row within the lane " + grown);
		}

		/// <summary>
		/// A lane of the pool exported as a section and imported into the pool while the diagram is
		/// closed (the diagram keeps that import's adapter), the diagram opened again, then the task
		/// copied and pasted onto the pool with the navigator's Copy and Paste: the copy is in the
		/// pool and drawn on the diagram inside the pool; undone, it is gone from both.
		/// </summary>
		public static void PasteIntoPoolOfOpenDiagram(string root)
		{
			Model m = NewModel(root, "Kappa");
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Swimlane lane = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Swimlane>(m.Pool, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewSwimLane");
			string section = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BP_ClipboardSection(new ArrayList { lane }).CreateString();
			GuiWorkbench.Layout.CloseEditor(LANRITEC.GUI.Editors.EditorHelper.GetEditor(m.Diagram), false);
			new LANRITEC.GUI.Editors.BPMN.Transactions.ImportSectionTransaction("Import Section", LANRITEC.Core.Resources.ProcessModel.BPObjects.BP_ClipboardSection.CreateFromString(section), m.Pool).Do();
			LANRITEC.GUI.Editors.BPMN.DiagramEditor editor = (LANRITEC.GUI.Editors.BPMN.DiagramEditor)LANRITEC.GUI.Editors.EditorHelper.OpenEditor(m.Diagram);
			GuiWorkbench.Layout.Activate(Navigator);
			LANRITEC.GUI.Actions.ActionBars bars = (LANRITEC.GUI.Actions.ActionBars)Navigator.ViewSite.ActionBars;
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Receive);
			bars.GetGlobalActionHandler("copy").Run();
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Pool);
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task copy = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task>(m.Pool, bars.GetGlobalActionHandler("paste").Run);
			Assert.NotNull(copy);
			LANRITEC.GUI.Editors.BPMN.Adapters.BaseDeDa drawn = (LANRITEC.GUI.Editors.BPMN.Adapters.BaseDeDa)editor.GetDrawingAdapter(copy);
			Assert.True(drawn.IsShapeInitialized);
			Assert.True(editor.GetDrawingAdapter(m.Pool).Bounds.Contains(drawn.Bounds), drawn.Bounds + " lies inside the pool");
			// Undone (Edit > Undo with the navigator active), the copy leaves the pool and the diagram.
			LANRITEC.Core.Runtime.Command.UndoStackUtility.Instance.Undo(LANRITEC.GUI.Internal.Actions.DefaultRedoUndoFilter.Instance);
			Assert.False(m.Pool.Children.Contains(copy.ID));
			Assert.False(drawn.IsShapeInitialized);
		}

		/// <summary>
		/// The diagram's node open and selected in the tree, its only child, the pool, deleted (the
		/// navigator's Delete) and undone: the node shows the pool's node with its label again.
		/// </summary>
		public static void UndoneDeleteOfTheOnlyChild(string root)
		{
			Model m = NewModel(root, "Mu");
			GuiWorkbench.Layout.Activate(Navigator);
			Navigator.Viewer.EnsureVisible(m.Pool);
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Diagram);
			TreeNode diagram = NodeOf(((TreeView)Navigator.Viewer.Control).Nodes, m.Diagram);
			LANRITEC.GUI.Views.Navigator.DeleteActionHandler.DoDeleteOnBPObject(m.Pool);
			Assert.Empty(diagram.Nodes);
			LANRITEC.Core.Runtime.Command.UndoStackUtility.Instance.Undo(LANRITEC.GUI.Internal.Actions.DefaultRedoUndoFilter.Instance);
			TreeNode pool = (TreeNode)Assert.Single(diagram.Nodes);
			Assert.Same(m.Pool, pool.Tag);
			Assert.Equal(m.Pool.Name, pool.Text);
		}

		/// <summary>
		/// Ends an in-place edit of the element's node with the text, as the tree does.
		/// </summary>
		static void EditLabel(object element, string text)
		{
			TreeView tree = (TreeView)Navigator.Viewer.Control;
			Navigator.Viewer.EnsureVisible(element);
			TreeNode node = NodeOf(tree.Nodes, element);
			typeof(TreeView).GetMethod("OnAfterLabelEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(tree, new object[] { new NodeLabelEditEventArgs(node, text) });
		}

		public static void RenameRefused(string root)
		{
			LANRITEC.Core.Resources.Workspace.IProject project = AddProject(root, "Gamma");
			RunObjectAction(project, "LANRITEC.GUI.Views.Navigator.AddFolder");
			RunObjectAction(project, "LANRITEC.GUI.Views.Navigator.AddFolder");
			LANRITEC.Core.Resources.Workspace.IFolder first = project.RootFolder.Folders[0], second = project.RootFolder.Folders[1];
			Assert.Equal("New Folder (2)", second.Name);

			using (ModalAnswer answer = new ModalAnswer(ModalAnswer.MessageBox(DialogResult.Cancel)))
			{
				EditLabel(second, "New/Folder");
				Assert.Single(answer.Captions);
			}
			using (ModalAnswer answer = new ModalAnswer(ModalAnswer.MessageBox(DialogResult.OK)))
			{
				EditLabel(second, first.Name);
				Assert.Single(answer.Captions);
			}
			Assert.Equal("New Folder (2)", second.Name);
			Assert.True(Directory.Exists(Path.Combine(root, "Gamma", "New Folder (2)")));

			EditLabel(second, "Orders");
			Assert.Equal("Orders", second.Name);
			Assert.True(Directory.Exists(Path.Combine(root, "Gamma", "Orders")));
		}

		public static void SaveListBeforeShare(string root)
		{
			Model m = NewModel(root, "Eta");
			Assert.True(LANRITEC.GUI.Editors.EditorHelper.GetEditor(m.Diagram).IsDirty);
			ArrayList listed = new ArrayList();
			using (new ModalAnswer(delegate(Form form)
			{
				if (!(form is LANRITEC.GUI.Dialogs.ListSelectionDialog))
					return false;
				foreach (Control c in form.Controls)
					if (c is CheckedListBox)
						listed.AddRange(((CheckedListBox)c).Items);
				form.DialogResult = DialogResult.Cancel;
				return true;
			}))
				Assert.False(LANRITEC.GUI.VersionControl.Util.DialogHelper.SaveAndCloseEditors(m.Project));
			Assert.Contains(m.Diagram.Name, listed.ToArray());
		}

		public static void SaveWithOpenDiagram(string root)
		{
			Model m = NewModel(root, "Theta");
			LANRITEC.GUI.Editors.BPMN.DiagramEditor editor = (LANRITEC.GUI.Editors.BPMN.DiagramEditor)LANRITEC.GUI.Editors.EditorHelper.GetEditor(m.Diagram);
			LANRITEC.GUI.Editors.BPMN.Adapters.IDeDa ship = (LANRITEC.GUI.Editors.BPMN.Adapters.IDeDa)editor.GetDrawingAdapter(m.Ship);
			Assert.True(new LANRITEC.GUI.Editors.BPMN.Transactions.MoveShapesTransaction(new LANRITEC.GUI.Editors.BPMN.Adapters.IDeDa[] { ship }, editor, new System.Drawing.Size(0, 120)).Do());
			RunObjectAction(m.File, "LANRITEC.GUI.Views.Navigator.SaveHierarchyFileAction");
			// The file, read into a model of its own, holds the task's shape as the editor shows it.
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree copy = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree();
			copy.URI = m.File.URI;
			Assert.True(copy.RawOpen());
			Assert.Equal(ship.Persistence, copy.FindOneByID(m.Ship.ID).Persistence);
		}

		/// <summary>
		/// A task renamed in the tree with no diagram open makes the project's editor dirty, and its
		/// Save project writes the name; two diagrams of the model, a shape moved in each, saved
		/// through the save list of a Delete of their measure point: the file is written once.
		/// </summary>
		public static void SaveFromTheNavigator(string root)
		{
			Model m = NewModel(root, "Iota");
			GuiWorkbench.Layout.CloseEditor(LANRITEC.GUI.Editors.EditorHelper.GetEditor(m.Diagram), false);
			LANRITEC.GUI.IEditor project = GuiWorkbench.Layout.GetEditor(new LANRITEC.GUI.Workbench.ObjectEditorInput(m.Project));
			project.DoSave(null);
			Navigator.OnValidated(m.Receive, new LANRITEC.GUI.Viewers.TextEventArgs("Take order"));
			Assert.True(project.IsDirty);
			RunObjectAction(m.Project, "LANRITEC.GUI.Views.Navigator.SaveProjectAction");
			Func<string, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject> read = delegate(string id)
			{
				LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree copy = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree();
				copy.URI = m.File.URI;
				Assert.True(copy.RawOpen());
				return copy.FindOneByID(id);
			};
			Assert.Equal("Take order", read(m.Receive.ID).Name);

			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram second = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram>(m.AsIs, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewDiagram");
			LANRITEC.GUI.Editors.BPMN.DiagramEditor[] editors = { (LANRITEC.GUI.Editors.BPMN.DiagramEditor)LANRITEC.GUI.Editors.EditorHelper.OpenEditor(m.Diagram), (LANRITEC.GUI.Editors.BPMN.DiagramEditor)LANRITEC.GUI.Editors.EditorHelper.GetEditor(second) };
			project.DoSave(null);
			string before = File.ReadAllText(m.File.URI);
			LANRITEC.GUI.Editors.BPMN.Adapters.IDeDa[] moved = { (LANRITEC.GUI.Editors.BPMN.Adapters.IDeDa)editors[0].GetDrawingAdapter(m.Ship), (LANRITEC.GUI.Editors.BPMN.Adapters.IDeDa)editors[1].GetDrawingAdapter((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject)second.Pools[0]) };
			for (int i = 0; i < 2; i++)
				Assert.True(new LANRITEC.GUI.Editors.BPMN.Transactions.MoveShapesTransaction(moved[i], editors[i], new System.Drawing.Size(5, 0)).Do());
			using (new ModalAnswer(delegate(Form form)
			{
				if (!(form is LANRITEC.GUI.Dialogs.ListSelectionDialog))
					return false;
				form.DialogResult = DialogResult.OK;
				return true;
			}))
				Assert.True(LANRITEC.GUI.Views.Navigator.EditorUtil.SaveEditors(LANRITEC.GUI.Views.Navigator.EditorUtil.GetSortedDirtyEditors(m.AsIs), "Delete", "Save these editors?"));
			// written once: the backup holds the file as it was, and the file both moved shapes
			Assert.Equal(before, File.ReadAllText(m.File.URI + ".1"));
			foreach (LANRITEC.GUI.Editors.BPMN.Adapters.IDeDa shape in moved)
				Assert.Equal(shape.Persistence, read(((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject)shape.Target).ID).Persistence);
		}

		/// <summary>
		/// The navigator's Paste with nothing selected and nothing on the clipboard (Mono gives no
		/// data object then) is off, and running it does nothing.
		/// </summary>
		public static void PasteOnEmptyClipboard()
		{
			Clipboard.Clear();
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection();
			LANRITEC.GUI.Views.Navigator.PasteActionHandler paste = (LANRITEC.GUI.Views.Navigator.PasteActionHandler)((LANRITEC.GUI.Actions.ActionBars)Navigator.ViewSite.ActionBars).GetGlobalActionHandler("paste");
			paste.UpdateState();
			Assert.False(paste.Enabled);
			paste.Run();
		}

		/// <summary>
		/// F2 on a script in the tree renames it from the start of a session. The navigator's pop-up
		/// shown once (as for New > Lua script), a script opened with a double
		/// click in the tree: the editor is the active part, and no menu item takes the Delete key
		/// pressed in its text (the Edit menu's Delete has no handler there, the navigator's is not it);
		/// another editor closed after it leaves it active; closed while the navigator is active, it
		/// leaves the navigator active.
		/// </summary>
		public static void DeleteKeyInOpenedEditor(string root)
		{
			LANRITEC.Core.Resources.Workspace.IProject project = AddProject(root, "Theta");
			File.WriteAllText(Path.Combine(project.RootFolder.URI, "tally.lua"), "count = 42");
			LANRITEC.Core.Resources.Workspace.IFile script = ModelTests.Sample.AddFile(project, "tally.lua");
			TreeView tree = (TreeView)Navigator.Viewer.Control;
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(script);
			// F2 in the tree renames from the start, before the Edit menu was ever opened.
			GuiWorkbench.Layout.Activate(Navigator);
			Assert.True(EditorCase.Key(tree, Keys.F2));
			Assert.True(tree.SelectedNode.IsEditing);
			// the edit box keeps Delete: the file is not deleted
			Assert.False(EditorCase.Key(tree, Keys.Delete));
			Assert.Contains(script, project.RootFolder.Files);
			tree.SelectedNode.EndEdit(true);
			tree.ContextMenuStrip.Show(tree, 0, 0);
			tree.ContextMenuStrip.Close();
			typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(tree, new object[] { EventArgs.Empty });
			LANRITEC.GUI.IEditor editor = GuiWorkbench.Layout.ActiveEditor;
			Assert.Same(script, ((LANRITEC.GUI.Editors.FileEditorInput)Assert.IsType<LANRITEC.Lua.Editors.LuaEditor>(editor).EditorInput).File);
			Assert.Same(editor, GuiWorkbench.Layout.ActivePart);

			object[] key = { Message.Create(editor.Control.Handle, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero), Keys.Delete };
			Assert.False((bool)typeof(Control).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(editor.Control, key));
			Assert.Contains(script, project.RootFolder.Files);
			// A second editor opened and closed again leaves the first active, with File > Close on.
			File.WriteAllText(Path.Combine(project.RootFolder.URI, "other.lua"), "");
			LANRITEC.GUI.IEditor second = LANRITEC.GUI.Editors.EditorHelper.OpenEditor(ModelTests.Sample.AddFile(project, "other.lua"));
			GuiWorkbench.Layout.CloseEditor(second, false);
			Assert.Same(editor, GuiWorkbench.Layout.ActivePart);
			Assert.True(Find(GuiWorkbench.Layout.MenuManager.Items, "Close").Enabled);
			// An editor closed while the navigator is active (by one of its actions) leaves it active.
			GuiWorkbench.Layout.Activate(Navigator);
			GuiWorkbench.Layout.CloseEditor(editor, false);
			Assert.Same(Navigator, GuiWorkbench.Layout.ActivePart);
		}

		/// <summary>
		/// A diagram opened (New > Diagram) after another is the active editor, the one Metrics >
		/// Recalculate gets; closed while the navigator is active, it leaves the other one as the
		/// active editor, and that one closed too (while active) leaves none: the diagram actions, the
		/// shape properties tool bar and File > Page Setup have no editor, nothing logged.
		/// </summary>
		public static void ActiveEditor(string root)
		{
			Model m = NewModel(root, "Iota");
			LANRITEC.GUI.Workbench.DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			LANRITEC.GUI.IEditor first = LANRITEC.GUI.Editors.EditorHelper.GetEditor(m.Diagram);
			layout.Activate(Navigator);
			LANRITEC.GUI.IEditor second = LANRITEC.GUI.Editors.EditorHelper.GetEditor(NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram>(m.AsIs, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewDiagram"));
			LANRITEC.GUI.Actions.EditorActionDelegate recalculate = (LANRITEC.GUI.Actions.EditorActionDelegate)((LANRITEC.GUI.Internal.EditorPluginAction)Find(layout.MenuManager.Items, "LANRITEC.Metrics.Internal.MetricsAction_Refresh")).Delegate;
			Assert.Same(second, layout.ActiveEditor);
			Assert.Same(second, recalculate.Editor);
			LANRITEC.GUI.Actions.IAction rename = first.EditorSite.ActionBars.GetGlobalActionHandler("rename");
			ArrayList logged = new ArrayList();
			LANRITEC.Core.Runtime.LoggingEventHandler listener = delegate(object sender, LANRITEC.Core.Runtime.LoggingEventArgs e) { logged.Add(e.Status.Message); };
			Platform.Logging += listener;
			try
			{
				layout.CloseEditor(second, false);
				Assert.Same(Navigator, layout.ActivePart);
				Assert.Same(first, layout.ActiveEditor);
				Assert.Same(first, recalculate.Editor);
				layout.Activate(first);
				layout.CloseEditor(first, false);
				Assert.Null(layout.ActiveEditor);
				Assert.False(rename.Enabled);
				Type toolbar = typeof(LANRITEC.GUI.Editors.BPMN.DiagramEditor).Assembly.GetType("LANRITEC.GUI.Editors.BPMN.DiagramActions.CustomShapePropertiesToolbar");
				Assert.Null(toolbar.GetProperty("ActiveEditor").GetValue(toolbar.GetProperty("Instance").GetValue(null, null), null));
				Assert.Null(((LANRITEC.GUI.Internal.Actions.PageSetupAction)Find(layout.MenuManager.Items, "PageSetup")).ActiveEditor);
			}
			finally
			{
				Platform.Logging -= listener;
			}
			Assert.Empty(logged);
		}

		public static void SearchByRegex(string root)
		{
			Model m = NewModel(root, "Delta");
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Diagram);
			LANRITEC.GUI.Actions.IAction find = ((LANRITEC.GUI.Actions.ActionBars)Navigator.ViewSite.ActionBars).GetGlobalActionHandler("find");
			using (new ModalAnswer(delegate(Form form)
			{
				if (!(form is LANRITEC.GUI.Views.Navigator.BPMN.Actions.Search))
					return false;
				ControlNamed(form, "textSearch").Text = "^s.*ORDER$";
				((Button)ControlNamed(form, "buttonFind")).PerformClick();
				form.Close();
				return true;
			}))
				find.Run();
			LANRITEC.GUI.Editors.BPMN.DiagramEditor editor = (LANRITEC.GUI.Editors.BPMN.DiagramEditor)LANRITEC.GUI.Editors.EditorHelper.GetEditor(m.Diagram);
			Assert.Equal(new object[] { editor.GetDrawingAdapter(m.Ship) }, editor.SelectionAdapters);
		}

		/// <summary>
		/// Replace on the diagram: "order" found twice, then Replace All with "item" renames both tasks.
		/// </summary>
		public static void ReplaceAllAfterFinds(string root)
		{
			Model m = NewModel(root, "Omicron");
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Diagram);
			LANRITEC.GUI.Actions.IAction replace = ((LANRITEC.GUI.Actions.ActionBars)Navigator.ViewSite.ActionBars).GetGlobalActionHandler("replace");
			using (new ModalAnswer(delegate(Form form)
			{
				if (!(form is LANRITEC.GUI.Views.Navigator.BPMN.Actions.Search))
					return false;
				ControlNamed(form, "textSearch").Text = "order";
				((Button)ControlNamed(form, "buttonFind")).PerformClick();
				((Button)ControlNamed(form, "buttonFind")).PerformClick();
				ControlNamed(form, "textBoxReplace").Text = "item";
				((Button)ControlNamed(form, "buttonReplaceAll")).PerformClick();
				form.Close();
				return true;
			}))
				replace.Run();
			Assert.Equal("Receive item", m.Receive.Name);
			Assert.Equal("Ship item", m.Ship.Name);
		}

		public static void TrialGate(string root)
		{
			string state = LANRITEC.Core.Runtime.Impl.InternalPlatform.GetStateLocation(true).Append("ResourcesPlugin_COMMERCIAL.evaluation").ToOSString();
			string kept = File.Exists(state) ? File.ReadAllText(state) : null;
			try
			{
				// The evaluation is at day 29 at least (a first use kept earlier stays): expired.
				DateTime firstUse, expired = DateTime.Today.AddDays(-28);
				if (!(kept != null && DateTime.TryParseExact(kept.Trim(), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out firstUse) && firstUse <= expired))
					File.WriteAllText(state, expired.ToString("yyyy-MM-dd"));
				LANRITEC.Core.Resources.Workspace.IProject project = AddProject(root, "Epsilon");
				// A folder still takes files up to four; the fifth is refused with the evaluation message.
				for (int i = 0; i < 4; i++)
					RunObjectAction(project, "LANRITEC.GUI.Views.Navigator.AddTextFile");
				Assert.Equal(4, project.RootFolder.Resources.Length);
				using (ModalAnswer answer = new ModalAnswer(ModalAnswer.MessageBox(DialogResult.OK)))
				{
					RunObjectAction(project, "LANRITEC.GUI.Views.Navigator.AddTextFile");
					Assert.Equal(new object[] { LANRITEC.GUI.Views.ViewsPlugin.Message.GetString("Eval.Expired.Caption") }, answer.Captions.ToArray());
				}
				Assert.Equal(4, project.RootFolder.Resources.Length);
			}
			finally
			{
				if (kept != null)
					File.WriteAllText(state, kept);
				else
					File.Delete(state);
			}
		}

		public static void CallTree(string root)
		{
			Model m = NewModel(root, "Zeta");
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess pack = LinkedSubProcess(m);

			LANRITEC.GUI.IWorkbenchLayout layout = GuiWorkbench.Layout;
			layout.ShowView("LANRITEC.GUI.Views.CallTree.CallTreeView");
			layout.Activate(Navigator);
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Diagram);
			TreeView calls = (TreeView)ControlNamed(layout.GetView("LANRITEC.GUI.Views.CallTree.CallTreeView").Control, "treeView1");
			Assert.Equal(m.Diagram.Name, calls.Nodes[0].Text);
			Assert.Equal("[Pack] Packing", calls.Nodes[0].Nodes[0].Text);

			// A sub-process of "Packing" linked back to the first diagram: the tree ends at the call back.
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess back = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess>((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject)pack.DiagramRef.Pools[0], "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewSubProcess");
			Navigator.OnValidated(back, new LANRITEC.GUI.Viewers.TextEventArgs("Back"));
			LinkTo(back, m.Diagram);
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(pack.DiagramRef);
			Navigator.Viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(m.Diagram);
			TreeNode callBack = (TreeNode)Assert.Single(calls.Nodes[0].Nodes[0].Nodes);
			Assert.Equal("[Back] " + m.Diagram.Name, callBack.Text);
			Assert.Empty(callBack.Nodes);
		}

		/// <summary>
		/// View linked diagram on a sub-process linked to another diagram, with every editor closed:
		/// the linked diagram's editor opens and is the active editor.
		/// </summary>
		public static void ViewLinkedDiagram(string root)
		{
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess pack = LinkedSubProcess(NewModel(root, "Lambda"));
			GuiWorkbench.Layout.CloseAllEditors(false);
			RunObjectAction(pack, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.ViewExternalProcessAction");
			LANRITEC.GUI.IEditor editor = LANRITEC.GUI.Editors.EditorHelper.GetEditor(pack.DiagramRef);
			Assert.NotNull(editor);
			Assert.Same(editor, GuiWorkbench.Layout.ActiveEditor);
		}

		/// <summary>
		/// Unlink from diagram with the linked diagram's editor open and the sub-process's diagram's
		/// editor active: the sub-process is unlinked and its diagram's editor stays active.
		/// </summary>
		public static void UnlinkFromDiagram(string root)
		{
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess pack = LinkedSubProcess(NewModel(root, "Nu"));
			LANRITEC.GUI.Editors.EditorHelper.OpenEditor(pack.DiagramRef);
			LANRITEC.GUI.IEditor editor = LANRITEC.GUI.Editors.EditorHelper.OpenEditor(pack.ParentDiagram);
			RunObjectAction(pack, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.UnLinkFromExternalProcessAction");
			Assert.Null(pack.DiagramRef);
			Assert.Same(editor, GuiWorkbench.Layout.ActiveEditor);
		}

		/// <summary>
		/// A rename in the tree of a linked sub-process with the linked diagram's editor open and the
		/// sub-process's diagram's editor active: that editor stays active and its undo takes the name back.
		/// </summary>
		public static void RenameLinkedSubProcess(string root)
		{
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess pack = LinkedSubProcess(NewModel(root, "Xi"));
			LANRITEC.GUI.Editors.EditorHelper.OpenEditor(pack.DiagramRef);
			LANRITEC.GUI.IEditor editor = LANRITEC.GUI.Editors.EditorHelper.OpenEditor(pack.ParentDiagram);
			try
			{
				Navigator.OnValidated(pack, new LANRITEC.GUI.Viewers.TextEventArgs("Wrap"));
				Assert.Same(editor, GuiWorkbench.Layout.ActiveEditor);
				LANRITEC.Core.Runtime.Command.UndoStackUtility.Instance.Undo(LANRITEC.GUI.Internal.Actions.DefaultRedoUndoFilter.Instance);
				Assert.Equal("Pack", pack.Name);
			}
			finally
			{
				GuiWorkbench.Layout.CloseAllEditors(false);
			}
		}

		/// <summary>
		/// A sub-process "Pack" made in the model's pool (New > Sub-process) and linked (Link to
		/// diagram...) to a second diagram "Packing" of the As-Is measure point.
		/// </summary>
		static LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess LinkedSubProcess(Model m)
		{
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram called = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram>(m.AsIs, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewDiagram");
			Navigator.OnValidated(called, new LANRITEC.GUI.Viewers.TextEventArgs("Packing"));
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess pack = NewChild<LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess>(m.Pool, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.NewSubProcess");
			Navigator.OnValidated(pack, new LANRITEC.GUI.Viewers.TextEventArgs("Pack"));
			LinkTo(pack, called);
			return pack;
		}

		/// <summary>
		/// Link to diagram: the dialog lists the diagrams of the projects; the given one is chosen.
		/// </summary>
		static void LinkTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess sub, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram called)
		{
			using (new ModalAnswer(delegate(Form form)
			{
				if (!(form is LANRITEC.GUI.Views.Navigator.BPMN.Actions.LinkToDiagram))
					return false;
				TreeView projectTree = (TreeView)ControlNamed(form, "projectTree");
				projectTree.SelectedNode = NodeOf(projectTree.Nodes, called);
				((Button)form.AcceptButton).PerformClick();
				return true;
			}))
				RunObjectAction(sub, "LANRITEC.GUI.Views.Navigator.BPMN.Actions.LinkToExternalProcessAction");
			Assert.Same(called, sub.DiagramRef);
		}
	}
}
