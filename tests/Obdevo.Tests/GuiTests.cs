/*
 * Tests of the workbench that drive menus, views, editors, preference pages and dialogs much as a
 * user would, then assert on what the layout reports. Every test reaches the one main window
 * through GuiWorkbench, which opens it on first use and keeps its layout in a static field, so the
 * tests share one window and its state. The test parts below are the types the test manifest
 * names. The two action delegates pass what a run saw back to the tests through static fields.
 * Most tests close the editors they open in a finally block, and ModalAnswer answers the dialogs
 * they raise.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Workbench;
using Xunit;

namespace Obdevo.Tests
{
	/// <summary>
	/// The workbench (LANRITEC.GUI): start, main menu with plug-in action sets, preference pages,
	/// update check and licence list. The test manifest is Data/Plugins/Obdevo.Tests.Gui.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class GuiTests
	{
		/// <summary>
		/// Taking the collection's TestPlatform fixture makes xUnit create it before the test runs,
		/// so the body needs nothing more.
		/// </summary>
		public GuiTests(TestPlatform platform)
		{
		}

		[Fact]
		public void StartReachesRunnableAndCreatesTheWorkbench()
		{
			// Reads the class named by the "run" configuration of the Application extension and
			// creates it through the GUI plug-in, which checks the manifest's wiring without
			// running it.
			IExtension application = Platform.PluginRegistry.GetExtensionPoint("LANRITEC.Core.Runtime.Applications").GetExtension("Application");
			string runClass = application.GetConfigurations("run")[0].GetAttribute("class");
			object runnable = Platform.GetPlugin("LANRITEC.GUI").CreateObject(runClass);
			Assert.IsType<LANRITEC.GUI.Plugin.Runnable>(runnable);

			// Layout opens the workbench if needed, so it must be the same object the GUI
			// plug-in's workbench holds.
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			Assert.Same(layout, LANRITEC.GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout);
			IMenuManager menu = layout.MenuManager;
			foreach (string id in new string[] { "File", "Edit", "Window", "Help" })
				Assert.NotNull(menu.FindMenuUsingPath(id));
			Assert.NotNull(menu.FindMenuUsingPath("Window/ShowView"));
		}

		[Fact]
		public void ActionSetFromManifestLandsInTheMenuAndRunsItsDelegate()
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IMenuManager testMenu = layout.MenuManager.FindMenuUsingPath("TestMenu");
			Assert.NotNull(testMenu);
			// Plug-in actions get a running number after their manifest id.
			ActionItem actionItem = null;
			foreach (IContributionItem item in testMenu.Items)
			{
				// Menu items may come wrapped in a ContributionItemWrapper, so the wrapped item is
				// checked for being an ActionItem.
				IContributionItem inner = item is ContributionItemWrapper ? ((ContributionItemWrapper)item).WrappedItem : item;
				if (inner is ActionItem && inner.Identifier.StartsWith("Obdevo.Tests.Gui.Hello"))
					actionItem = (ActionItem)inner;
			}
			Assert.NotNull(actionItem);
			Assert.Equal("&Hello", actionItem.WrappedAction.Text);

			// Runs is static and counts every run in the process, so the test compares against the
			// count before its own run rather than against 1.
			int before = HelloDelegate.Runs;
			actionItem.WrappedAction.Run();
			Assert.Equal(before + 1, HelloDelegate.Runs);
		}

		[Fact]
		public void ShowViewListsTheRegisteredViewsAndOpensOne()
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IMenuManager showView = layout.MenuManager.FindMenuUsingPath("Window/ShowView");
			// The Show View items fill a detached menu item, so their entries can be read without
			// opening the menu bar.
			ToolStripMenuItem menu = new ToolStripMenuItem();
			foreach (IContributionItem item in showView.Items)
				item.FillMenu(menu.DropDownItems, -1);
			bool listed = false;
			foreach (ToolStripItem entry in menu.DropDownItems)
				listed |= entry.Text == "Test notes";
			Assert.True(listed);

			layout.ShowView("Obdevo.Tests.Gui.NotesView");
			IView view = layout.GetView("Obdevo.Tests.Gui.NotesView");
			Assert.IsType<NotesView>(view);
			Assert.Same(view, layout.ActivePart);

			// Its context menu holds the action contributed for it, once however often it opens.
			ContextMenuStrip context = view.Control.ContextMenuStrip;
			// The menu is opened and closed twice; if the contributed action were added on each
			// opening, the count below would be 2 or more, not 1.
			for (int i = 0; i < 2; i++)
			{
				context.Show(view.Control, 0, 0);
				context.Close();
			}
			int clear = 0;
			foreach (ToolStripItem entry in context.Items)
				if (entry.Text == "&Clear notes")
					clear++;
			Assert.Equal(1, clear);
		}

		[Fact]
		public void AnEditorIsOpenedOncePerInputAndClosedWithItsDocument()
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			// The handler only counts closes; it is removed in finally so the layout keeps no
			// handler of this test.
			int closed = 0;
			PartEventHandler onClosed = delegate { closed++; };
			layout.PartClosed += onClosed;
			try
			{
				IEditor editor = layout.OpenEditor(new ObjectEditorInput("notes.guitest"), "Obdevo.Tests.Gui.TextEditor");
				Assert.IsType<TestTextEditor>(editor);
				Assert.Equal("notes.guitest", editor.Title);
				// A second open with a new input object for the same name must return the editor
				// already open, not a second one.
				Assert.Same(editor, layout.OpenEditor(new ObjectEditorInput("notes.guitest"), "Obdevo.Tests.Gui.TextEditor"));
				Assert.Same(editor, layout.ActiveEditor);
				Assert.True(GuiWorkbench.ToolShown("Test tool"), "the editor's tool bar is shown while it is open");

				Assert.True(layout.CloseEditor(editor, false));
				Assert.Equal(1, closed);
				Assert.DoesNotContain(editor, layout.Editors);
				Assert.False(GuiWorkbench.ToolShown("Test tool"), "the editor's tool bar leaves with the editor");
				// After the close, the tool manager no longer holds anything under the editor's
				// id.
				Assert.Null(layout.ToolManager.Find("Obdevo.Tests.Gui.TextEditor"));
				// opened again, its tool bar is shown again beside the others
				editor = layout.OpenEditor(new ObjectEditorInput("notes.guitest"), "Obdevo.Tests.Gui.TextEditor");
				Assert.True(GuiWorkbench.ToolShown("Test tool"), "the editor's tool bar is shown again");
				Assert.True(layout.CloseEditor(editor, false));
			}
			finally
			{
				layout.PartClosed -= onClosed;
			}
		}

		[Fact]
		public void WindowMenuListsTwoOpenEditorsTogetherAndInOrderAfterPreferences()
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IEditor first = layout.OpenEditor(new ObjectEditorInput("first.guitest"), "Obdevo.Tests.Gui.TextEditor");
			IEditor second = layout.OpenEditor(new ObjectEditorInput("second.guitest"), "Obdevo.Tests.Gui.TextEditor");
			try
			{
				// The menu bar's Window menu, opened as a click does.
				ToolStripMenuItem window = ((MenuManager)layout.MenuManager.FindMenuUsingPath("Window")).CreateMenu();
				// Showing and then hiding the drop-down lets it build its entries as a click
				// would, so they are read afterwards.
				window.ShowDropDown();
				window.HideDropDown();
				string[] texts = window.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
				// Entries are matched by their ending, so any prefix before the name does not
				// matter; a missing entry gives -1, which fails the comparison below.
				int at = Array.FindIndex(texts, text => text.EndsWith(" first.guitest"));
				// The message lists every entry of the menu, to show its contents when the
				// assertion fails.
				Assert.True(at > Array.IndexOf(texts, "&Preferences..."), string.Join(" | ", texts));
				Assert.Equal(at + 1, Array.FindIndex(texts, text => text.EndsWith(" second.guitest")));
			}
			finally
			{
				// The editors are closed in the reverse order of their opening.
				layout.CloseEditor(second, false);
				layout.CloseEditor(first, false);
			}
		}

		[Fact]
		public void EditorActionsFromAManifestShowWithTheirEditorAndAreGivenIt()
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IEditor editor = layout.OpenEditor(new ObjectEditorInput("count.guitest"), "Obdevo.Tests.Gui.TextEditor");
			try
			{
				IMenuManager menu = layout.MenuManager.FindMenuUsingPath("TestEditorMenu");
				Assert.NotNull(menu);
				Assert.True(menu.Visible, "the editor's menu shows while the editor is active");
				ActionItem actionItem = null;
				foreach (IContributionItem item in menu.Items)
				{
					IContributionItem inner = item is ContributionItemWrapper ? ((ContributionItemWrapper)item).WrappedItem : item;
					if (inner is ActionItem && inner.Identifier.StartsWith("Obdevo.Tests.Gui.Count"))
						actionItem = (ActionItem)inner;
				}
				Assert.NotNull(actionItem);
				// Reset first, so a value left by an earlier run cannot pass the Same assertion.
				EditorHelloDelegate.LastEditor = null;
				actionItem.WrappedAction.Run();
				Assert.Same(editor, EditorHelloDelegate.LastEditor);
			}
			finally
			{
				layout.CloseEditor(editor, false);
			}
			IMenuManager after = layout.MenuManager.FindMenuUsingPath("TestEditorMenu");
			// After the close, the menu may be either gone or hidden; both are accepted.
			Assert.True(after == null || !after.Visible, "the editor's menu leaves with the editor");
		}

		[Fact]
		public void PropertiesViewShowsTheSelectionOfTheActivePart()
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			layout.ShowView("LANRITEC.GUI.Views.Properties.PropertiesView");
			LANRITEC.GUI.Views.Properties.PropertiesView properties =
				(LANRITEC.GUI.Views.Properties.PropertiesView)layout.GetView("LANRITEC.GUI.Views.Properties.PropertiesView");
			Assert.Equal("Properties", properties.Title);

			layout.ShowView("Obdevo.Tests.Gui.NotesView");
			IView notes = layout.GetView("Obdevo.Tests.Gui.NotesView");
			layout.Activate(notes);
			// The notes view's selection provider always returns its text box, so the Properties
			// view shows that box once the notes view is active.
			Assert.Same(notes.Control, ((PropertyGrid)properties.Control).SelectedObject);
		}

		[Fact]
		public void FocusInsideAViewOrEditorMakesItTheActivePart()
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IEditor editor = layout.OpenEditor(new ObjectEditorInput("focus.guitest"), "Obdevo.Tests.Gui.TextEditor");
			try
			{
				layout.ShowView("Obdevo.Tests.Gui.NotesView");
				IView notes = layout.GetView("Obdevo.Tests.Gui.NotesView");
				// A click in a control gives it the focus; each move of the focus activates its part,
				// and the editor's menu is enabled while the editor is the active part.
				for (int i = 0; i < 2; i++)
				{
					// Two rounds of focus changes check that activation follows each move of the
					// focus, not only the first.
					notes.Control.Focus();
					Assert.Same(notes, layout.ActivePart);
					Assert.False(EditorMenuItemEnabled());
					editor.Control.Focus();
					Assert.Same(editor, layout.ActivePart);
					Assert.True(EditorMenuItemEnabled());
				}
				// Closed with the focus, the editor leaves it to the window: a click still moves it.
				layout.CloseEditor(editor, false);
				// Cleared after the close, so the finally block does not close the editor a second
				// time.
				editor = null;
				// Select rather than Focus, as a click would, once the editor that held the focus
				// is gone.
				notes.Control.Select();
				Assert.Same(notes, layout.ActivePart);
			}
			finally
			{
				if (editor != null)
					layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// Opens the test editor's menu in the menu bar, as a click does, and reads its first item.
		/// </summary>
		private static bool EditorMenuItemEnabled()
		{
			// Looks for the "&Text" item in any menu strip of the main window; it throws when
			// there is none, so a missing menu fails the test rather than reading as disabled.
			foreach (Control c in DefaultWorkbench.Instance.Controls)
				if (c is MenuStrip)
					foreach (ToolStripItem item in ((MenuStrip)c).Items)
						if (item.Text == "&Text")
						{
							ToolStripMenuItem menu = (ToolStripMenuItem)item;
							menu.ShowDropDown();
							bool enabled = menu.DropDownItems[0].Enabled;
							menu.HideDropDown();
							return enabled;
						}
			throw new InvalidOperationException("no editor menu");
		}

		[Fact]
		public void AnEditInThePropertiesViewIsUndoneToTheValueBeforeIt()
		{
			GuiWorkbench.EnsureOpen();
			// The viewer is hosted in its own form, apart from the workbench's Properties view.
			LANRITEC.GUI.Views.Properties.PropertiesViewer viewer = new LANRITEC.GUI.Views.Properties.PropertiesViewer();
			Form form = new Form();
			viewer.Control.Dock = DockStyle.Fill;
			form.Controls.Add(viewer.Control);
			try
			{
				form.Show();
				EditedThing thing = new EditedThing();
				thing.Name = "before";
				viewer.CurrentSelection = new StructuredSelection(thing);
				// Lets the form handle its pending messages before the grid's selected object is
				// read.
				Application.DoEvents();
				PropertyGrid grid = (PropertyGrid)viewer.Control;
				Assert.Same(thing, grid.SelectedObject);

				// Edit through the grid item, as the grid's text box does.
				GridItem root = grid.SelectedGridItem;
				// SelectedGridItem may be any item in the grid, so the search starts from the root
				// above it.
				while (root.Parent != null)
					root = root.Parent;
				GridItem name = FindItem(root, "Name");
				Assert.NotNull(name);
				System.Reflection.MethodInfo setValue = null;
				// SetValue is found by reflection among public and non-public instance methods;
				// the last method with that name wins.
				foreach (System.Reflection.MethodInfo m in name.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
					if (m.Name == "SetValue")
						setValue = m;
				Assert.NotNull(setValue);
				// Called with the value alone, or with the value and a null second argument,
				// whichever its signature takes.
				setValue.Invoke(name, setValue.GetParameters().Length == 2 ? new object[] { "after", null } : new object[] { "after" });
				Assert.Equal("after", thing.Name);

				// The grid edit must have gone onto the shared undo stack; undoing it must bring
				// back the value from before the edit.
				LANRITEC.Core.Runtime.Command.UndoStackUtility.Instance.Undo(null);
				Assert.Equal("before", thing.Name);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// Depth-first search in child order: it returns the first item with the label, or null
		/// when no item below the parent has it.
		/// </summary>
		internal static GridItem FindItem(GridItem parent, string label)
		{
			foreach (GridItem item in parent.GridItems)
			{
				if (item.Label == label)
					return item;
				GridItem found = FindItem(item, label);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void PreferencePagesComeFromTheRegistry()
		{
			GuiWorkbench.EnsureOpen();
			WorkbenchPreferenceNode general = null;
			// Only the direct children of the top nodes are searched, not the top nodes
			// themselves.
			foreach (WorkbenchPreferenceNode top in new PreferencePagesRegistryReader().GetTreeNodes())
				foreach (TreeNode child in top.Nodes)
					if (((WorkbenchPreferenceNode)child).ID == "LANRITEC.GUI.Workbench.General")
						general = (WorkbenchPreferenceNode)child;
			Assert.NotNull(general);
			Assert.IsType<LANRITEC.GUI.PreferencePages.WorkbenchGeneralPreferencePage>(general.GetPreferencePage(true, null));
		}

		[Fact]
		public void BrowseWithAnEmptyProjectsLocationOpensTheFolderDialog()
		{
			GuiWorkbench.EnsureOpen();
			LANRITEC.GUI.PreferencePages.WorkbenchGeneralPreferencePage page = new LANRITEC.GUI.PreferencePages.WorkbenchGeneralPreferencePage();
			Form form = new Form();
			form.Controls.Add(page.Control);
			try
			{
				form.Show();
				// Find searches nested controls; indexing with 0 throws if the box is absent.
				Control location = page.Control.Controls.Find("textProjectsLocation", true)[0];
				location.Text = "";
				// Any modal dialog is answered with Cancel, and Captions records each one shown,
				// so Single proves that Browse opened exactly one dialog.
				using (ModalAnswer dialog = new ModalAnswer(delegate(Form shown) { shown.DialogResult = DialogResult.Cancel; return true; }))
				{
					((Button)page.Control.Controls.Find("buttonBrowse", true)[0]).PerformClick();
					Assert.Single(dialog.Captions);
				}
				// A cancelled dialog leaves the empty location as it was.
				Assert.Equal("", location.Text);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void UpdateCheckOffersTheNewerInstallerAndReportsThePublisherThatDoesNotAnswer()
		{
			GuiWorkbench.EnsureOpen();
			// The test publisher is served on a free port (a fixed one met the same test of a run beside).
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string publisher = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/updates/";
			probe.Stop();
			// Publisher is set by reflection on the registered "obdevo-test" publisher, so the
			// worker asks the local server.
			typeof(LANRITEC.Core.Runtime.Update.InstallerPublisher).GetProperty("Publisher")
				.SetValue(LANRITEC.Core.Runtime.Update.InstallerRegistry.TheRegistry.GetPublisherById("obdevo-test"), publisher);
			using (HttpListener server = new HttpListener())
			{
				server.Prefixes.Add(publisher);
				server.Start();
				// The server answers a single request on a pool thread while the worker runs on
				// this one.
				ThreadPool.QueueUserWorkItem(delegate { ServeInstallerList(server); });

				LANRITEC.GUI.Update.CheckForUpdateWorker worker = new LANRITEC.GUI.Update.CheckForUpdateWorker();
				worker.Run(new NullProgressMonitor());

				// The worker reports a network error and is not cancelled, yet it still returns
				// the one newer installer list it received.
				Assert.True(worker.NetworkError);
				Assert.False(worker.IsCanceled);
				LANRITEC.Core.Runtime.Update.InstallerList[] found = worker.GetNewInstallers();
				Assert.Single(found);
				Assert.Equal("obdevo-test", found[0].Identifier);
				// The publisher name comes from the registry entry, not from the name attribute in
				// the served XML.
				Assert.Equal("Test installer", found[0].ThePublisher.Name);
			}
		}

		/// <summary>
		/// Answers one request: the list of "obdevo-test" with a newer workbench plug-in.
		/// </summary>
		private static void ServeInstallerList(HttpListener server)
		{
			try
			{
				// GetContext blocks until a request arrives; if the listener stops first, the
				// HttpListenerException is caught and the thread ends without failing.
				HttpListenerContext context = server.GetContext();
				// Only the "obdevo-test" list path gets XML; any other path gets an empty body.
				string xml = context.Request.Url.AbsolutePath == "/updates/obdevo-test.xml"
					? "<installer id=\"obdevo-test\" name=\"Obdevo test installer\" version=\"9.0.0.0\"><description>Newer workbench</description>"
					  + "<downloadLocation>http://127.0.0.1:18765/download</downloadLocation><plugin id=\"LANRITEC.GUI\" version=\"9.0.0.0\"/></installer>"
					: "";
				// An empty body goes out with 404, and the XML with 200.
				context.Response.StatusCode = xml.Length > 0 ? 200 : 404;
				byte[] body = Encoding.UTF8.GetBytes(xml);
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
			catch (HttpListenerException)
			{
			}
		}

		[Fact]
		public void LicenceListShowsTrialForAPluginWithoutLicence()
		{
			GuiWorkbench.EnsureOpen();
			// The test plug-in finds no licence, which is the precondition for the TRIAL row.
			Assert.Null(((ILic)Platform.GetPlugin("Obdevo.Tests.Gui")).GetInfo());
			using (LANRITEC.GUI.Dialogs.LicenseInformationTabPage page = new LANRITEC.GUI.Dialogs.LicenseInformationTabPage())
			{
				ListView list = null;
				// The last ListView among the page's direct controls is used as the list.
				foreach (Control c in page.Controls)
					if (c is ListView)
						list = (ListView)c;
				ListViewItem row = null;
				foreach (ListViewItem item in list.Items)
					if (item.Text == "Workbench test contributions")
						row = item;
				Assert.NotNull(row);
				// SubItems[1] is the row's second column.
				Assert.Equal("TRIAL", row.SubItems[1].Text);
			}
		}

		[Fact]
		public void InputBoxWithoutDescriptionShowsItsWholeTextField()
		{
			GuiWorkbench.EnsureOpen();
			System.Drawing.Rectangle field = System.Drawing.Rectangle.Empty, client = System.Drawing.Rectangle.Empty;
			// The handler returns false for any form other than an InputBox, and for an InputBox
			// it records the bounds and answers OK.
			using (new ModalAnswer(delegate(Form form)
			{
				if (!(form is LANRITEC.GUI.Dialogs.InputBox))
					return false;
				field = form.Controls["inputText"].Bounds;
				client = form.ClientRectangle;
				form.DialogResult = DialogResult.OK;
				return true;
			}))
				Assert.Equal("Sales", LANRITEC.GUI.Dialogs.InputBox.Show("Organisation", null, "Name:", "Sales"));
			// The whole text field must lie inside the dialog's client area.
			Assert.True(client.Contains(field), field + " outside " + client);
		}
	}

	/// <summary>
	/// Opens the main window once for the tests, as the application's Runnable does.
	/// </summary>
	internal static class GuiWorkbench
	{
		/// <summary>
		/// Null until the first EnsureOpen; afterwards it is the only layout every test uses.
		/// </summary>
		private static DefaultWorkbenchLayout layout;

		public static void EnsureOpen()
		{
			// Only the first call does the work, so the ThreadException handler is added once per
			// process.
			if (layout != null)
				return;
			// The workbench plug-in starts first, as when the platform runs its application.
			Platform.GetPlugin("LANRITEC.GUI");
			// As the application's Runnable does, an exception in a window's message is logged
			// (without its error dialog): unhandled, Mono ends the application, which closes and
			// disposes the workbench under the tests that follow, or waits in a modal dialog.
			Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
			{
				LANRITEC.GUI.Plugin.GUIPlugin.Log(new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, "An exception occured in a window's message.", e.Exception));
			};
			// The layout is read only after InitializeWorkbench has built the workbench.
			DefaultWorkbench workbench = DefaultWorkbench.Instance;
			workbench.InitializeWorkbench();
			layout = (DefaultWorkbenchLayout)workbench.WorkbenchLayout;
		}

		/// <summary>
		/// Whether a tool button with the tool tip stands in the tool bar panel, on a strip that no
		/// other strip covers (once the window's messages are handled).
		/// </summary>
		public static bool ToolShown(string toolTip)
		{
			// Lets the window handle its pending messages first, so the strips have their final
			// bounds.
			Application.DoEvents();
			// True only if a strip holding a button with the tool tip is visible and overlaps no
			// other control in the panel; false if no button has the tool tip.
			foreach (Control strip in Layout.ToolManager.Control.Controls)
				foreach (ToolStripItem item in ((ToolStrip)strip).Items)
					if (item.ToolTipText == toolTip)
						return strip.Visible && !Layout.ToolManager.Control.Controls.Cast<Control>().Any(c => c != strip && c.Bounds.IntersectsWith(strip.Bounds));
			return false;
		}

		public static DefaultWorkbenchLayout Layout
		{
			get
			{
				// Every access opens the workbench if needed, so tests can use Layout without
				// calling EnsureOpen first.
				EnsureOpen();
				return layout;
			}
		}
	}

	/// <summary>
	/// The test view: a text box.
	/// </summary>
	internal class NotesView : LANRITEC.GUI.View
	{
		private TextBox box = new TextBox();

		public override Control Control
		{
			get { return box; }
		}

		public override void InitializeUIComponents()
		{
			// The context menu comes from a new MenuManager registered with the view site, which
			// is how the view's contributed Clear notes action reaches it.
			MenuManager menu = new MenuManager();
			box.ContextMenuStrip = menu.CreateContextMenu();
			ViewSite.RegisterContextMenu(menu, null);
			// The provider always returns the text box, ignores any selection set on it and never
			// raises SelectionChanged.
			ViewSite.SelectionProvider = new BoxSelection(box);
		}

		/// <summary>
		/// The view's selection: its text box.
		/// </summary>
		private class BoxSelection : ISelectionProvider
		{
			private TextBox box;

			public BoxSelection(TextBox box)
			{
				this.box = box;
			}

			public ISelection Selection
			{
				get { return new StructuredSelection(box); }
				set { }
			}

			public event SelectionChangedEventHandler SelectionChanged
			{
				add { }
				remove { }
			}
		}
	}

	/// <summary>
	/// The test editor: a text box.
	/// </summary>
	internal class TestTextEditor : Editor
	{
		private TextBox box = new TextBox();

		public override Control Control
		{
			get { return box; }
		}
	}

	/// <summary>
	/// Contributes one tool button to the tool bar of the test editors.
	/// </summary>
	internal class TestEditorContributor : EditorActionBarContributor
	{
		public override void ContributeToToolBar(IToolBarManager toolBarManager)
		{
			// The group marker has to be added before the action can be appended to its group;
			// ToolShown finds the button by the text "Test tool", the action's Description.
			toolBarManager.Add(new GroupMarkerItem("Test", true));
			toolBarManager.AppendToGroup("Test", new ActionItem(new TestToolAction()));
		}

		private class TestToolAction : LANRITEC.GUI.Actions.Action
		{
			public TestToolAction()
			{
				Identifier = "Obdevo.Tests.Gui.Tool";
				Text = "Tool";
				Description = "Test tool";
			}

			/// <summary>
			/// The action does nothing; the tests only look for its button.
			/// </summary>
			public override void Run()
			{
			}
		}
	}

	/// <summary>
	/// An object edited in the Properties view.
	/// </summary>
	public class EditedThing
	{
		private string name;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
	}

	/// <summary>
	/// The delegate of the test editor action: keeps the editor it ran for.
	/// </summary>
	internal class EditorHelloDelegate : EditorActionDelegate
	{
		/// <summary>
		/// Static, so the test can read it after the action runs; the test resets it to null before
		/// each run.
		/// </summary>
		public static IEditor LastEditor;

		public override void Run(IAction action)
		{
			// Editor is the editor the delegate was run for, which the test compares with the open
			// one.
			LastEditor = Editor;
		}
	}

	/// <summary>
	/// The delegate of the test action: counts its runs.
	/// </summary>
	internal class HelloDelegate : WorkbenchActionDelegate
	{
		/// <summary>
		/// Static and never reset, so it holds the count of every run in the process.
		/// </summary>
		public static int Runs;

		public override void Run(IAction action)
		{
			Runs++;
		}
	}

	/// <summary>
	/// The test plug-in: it has a licence check and finds no licence; every key is refused.
	/// </summary>
	internal class GuiTestPlugin : LANRITEC.Core.Runtime.Plugin, ILic
	{
		public EncryptedLicense GetInfo()
		{
			// Asks the licence provider for the licence of this plug-in id in the
			// "obdevo-tests.lic" file.
			return new EncryptedLicenseProvider().GetLicense("Obdevo.Tests.Gui", "obdevo-tests.lic");
		}

		public bool InstallKey(string key)
		{
			// Hands the key to the provider's static InstallKey with the same file name and
			// plug-in id that GetInfo uses.
			return EncryptedLicenseProvider.InstallKey(key, "obdevo-tests.lic", "Obdevo.Tests.Gui");
		}
	}
}
