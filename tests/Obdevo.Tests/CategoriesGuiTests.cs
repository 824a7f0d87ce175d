/*
 * Drives the categories GUI on the shared, already started workbench. Each fact of
 * CategoriesGuiTests hands its own temp root to one CategoriesCase method. That method builds a
 * project under the root, writes a categories file with one Priority set and works through menus,
 * the label decorator or the categories editor. Where a result has to be read back, it reopens the
 * file from disk. Dispose then removes every workspace project under that root and deletes the
 * folder, so facts sharing the platform do not see each other's projects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANRITEC.Core.Categories;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Categories;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using XPTable.Models;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The categories GUI (LANRITEC.GUI.Categories) on the started workbench: the Categories menu of a task in the
	/// diagram editor, the label decorator, the categories editor.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class CategoriesGuiTests : IDisposable
	{
		/// <summary>
		/// Unique per instance: xunit makes one instance per fact, so each fact gets its own
		/// folder, and Cleanup can tell its projects apart by this prefix.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-categ-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// The TestPlatform fixture is taken only so that the collection's platform exists before
		/// any case runs; nothing is kept from it.
		/// </summary>
		public CategoriesGuiTests(TestPlatform platform)
		{
		}

		public void Dispose()
		{
			CategoriesCase.Cleanup(root);
		}

		[Fact]
		public void ACategoryGivenThroughTheMenuShowsOnTheLabelAndIsUndone()
		{
			CategoriesCase.AssignAndUndo(root);
		}

		[Fact]
		public void TheDecoratorsChangesReachTheViewersOnTheWorkbenchsThread()
		{
			CategoriesCase.ChangesOnTheWorkbenchsThread(root);
		}

		[Fact]
		public void TheCategoriesEditorSavesAndReopensAFileEqual()
		{
			CategoriesCase.SaveAndReopen(root);
		}

		[Fact]
		public void AColourPickedInTheListIsKeptAfterAClickOnAnotherCell()
		{
			CategoriesCase.ColourPicked(root);
		}

		[Fact]
		public void ASetGivenAnAttributeAfterItsCategoriesIsWrittenAndReadBackWhole()
		{
			CategoriesCase.AttributeAfterCategories(root);
		}
	}

	/// <summary>
	/// Static bodies of the GUI facts, plus the helpers they share for building projects, opening
	/// menus and clicking table cells.
	/// </summary>
	internal static class CategoriesCase
	{
		static IProject Project(string root)
		{
			// Only the call matters here; the returned plug-in is discarded.
			Platform.GetPlugin("LANRITEC.GUI.Categories");
			IProject project = ResourcesPlugin.Workspace.CreateProject(Path.Combine(root, "Data"));
			// Do reports success as a bool; asserting it stops the case at once if the project
			// could not be added to the workspace.
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
			return project;
		}

		public static void Cleanup(string root)
		{
			// Only projects whose root folder lies under this root are deleted, leaving those of
			// other facts in the shared workspace alone.
			foreach (IProject project in ResourcesPlugin.Workspace.Projects)
				if (project.RootFolder.URI.StartsWith(root))
					new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		/// <summary>
		/// A file of one set, Priority: High (label prefix H, gold) and Low (prefix L).
		/// </summary>
		static IFile CategoriesFile(IProject project)
		{
			// Id "Prio", display name "Priority"; manager lookups later use the id, as in
			// "Prio.high".
			CategorySet set = new CategorySet("Prio", "Priority");
			// The attribute ids are the manager's own prefix and background ids, which the
			// decorator reads to build "[H] …" labels and the gold background.
			set.Definition.AddAttribute(new CategoryAttribute(CategoriesManager.LabelPrefixAttributeId, "Prefix", CategoryAttributeType.String));
			set.Definition.AddAttribute(new CategoryAttribute(CategoriesManager.BackgroundColorAttributeId, "Colour", CategoryAttributeType.Color));
			foreach (string[] c in new[] { new[] { "high", "High", "H" }, new[] { "low", "Low", "L" } })
			{
				Category category = new Category(c[0], c[1], set);
				// Defaults are filled first so every attribute has a value; the next two lines
				// then overwrite prefix and colour.
				Category.FillAttributeDefaults(category);
				category.SetAttributeValue(CategoriesManager.LabelPrefixAttributeId, c[2]);
				category.SetAttributeValue(CategoriesManager.BackgroundColorAttributeId, c[0] == "high" ? Color.Gold : Color.White);
				set.AddCategory(category);
			}
			CategoriesManager source = new CategoriesManager();
			source.AddCategorySet(set);
			// Written straight to disk, then registered with the workspace by AddFile, so the
			// returned IFile refers to the written file.
			source.Write(Path.Combine(project.RootFolder.URI, "prio.categories"), null);
			return ModelTests.Sample.AddFile(project, "prio.categories");
		}

		/// <summary>
		/// The pop-up menu of a part, shown with the object actions for the selection (as
		/// registered part menus are filled when they open).
		/// </summary>
		static ContextMenuStrip ObjectMenu(IWorkbenchPart part, ISelection selection)
		{
			// Filling happens in AboutToShow: an "Additions" group marker is added first, then the
			// registered object actions for the selection. Showing the strip fires it, and the
			// caller must Close the returned strip.
			MenuManager menu = new MenuManager();
			menu.AboutToShow += delegate(object sender, IMenuManager m)
			{
				m.Add(new GroupMarkerItem("Additions", true));
				ObjectActionContributorManager.Manager.ContributeObjectActions(part, m, selection);
			};
			ContextMenuStrip strip = menu.CreateContextMenu();
			strip.Show(part.Control, Point.Empty);
			return strip;
		}

		static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
		{
			// Single fails the case both when no item has this text and when several do.
			return items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
		}

		public static void AssignAndUndo(string root)
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IProject project = Project(root);
			ModelTests.Sample m = new ModelTests.Sample();
			// The sample tree is saved into the project, added as a file and opened through its
			// structured-file manager. The task and diagram are then looked up by ID in the opened
			// tree, not in the sample's own objects.
			m.Tree.URI = Path.Combine(project.RootFolder.URI, "orders.model");
			Assert.True(m.Tree.Save());
			IFile model = ModelTests.Sample.AddFile(project, "orders.model");
			ResourcesPlugin.StructuredFileTypeManager.GetManager(model).Open(model, null);
			BPMNTree tree = (BPMNTree)ModelFileManager.GetTree(model);
			BPD_Task check = (BPD_Task)tree.FindOneByID(m.Check.ID);
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor((BPD_Diagram)tree.FindOneByID(m.Diagram.ID));
			try
			{
				// The navigator's file menu makes the file the project's default (an internal action class).
				IFile file = CategoriesFile(project);
				ContextMenuStrip fileMenu = ObjectMenu(editor, new StructuredSelection(file));
				Item(fileMenu.Items, "Set as &default categories file").PerformClick();
				fileMenu.Close();
				// Clicking the item must make this file the project's default, as the shared
				// default manager reports it.
				Assert.Same(file, CategoriesManager.ProjectDefaultManager.GetDefault(project));
				// Only a categories file has it (the contribution's extension filter).
				ContextMenuStrip modelMenu = ObjectMenu(editor, new StructuredSelection(model));
				Assert.DoesNotContain(modelMenu.Items.OfType<ToolStripMenuItem>(), i => i.Text == "Set as &default categories file");
				modelMenu.Close();
				CategoriesManager manager = CategoriesManager.GetManager(project);
				// The new manager reads the file twice (its own background init and the default's
				// change): the menu is built once the sets stay the same.
				CategorySet[] sets = null;
				// Counts polls in a row that return the same array reference; any new array resets
				// it to 0.
				int same = 0;
				// Passes only after five unchanged polls showing one set, within Wait.Until's
				// limit. If the second read swaps the array at poll 3, the count restarts from
				// there.
				CoreDataTests.Wait.Until(() => { same = manager.CategorySets == sets ? same + 1 : 0; sets = manager.CategorySets; return sets.Length == 1 && same >= 5; });

				// Setting the editor's selection makes the task the target of the contributed
				// object actions.
				editor.Selection = new StructuredSelection(check);
				ContextMenuStrip menu = ObjectMenu(editor, editor.Selection);
				ToolStripMenuItem categories = Item(menu.Items, "Categories");
				// The Categories submenu is opened so that its Priority items exist before they
				// are looked up.
				categories.ShowDropDown();
				ToolStripMenuItem high = Item(Item(categories.DropDownItems, "Priority").DropDownItems, "High");
				// High must not be checked before the click, so the later results come from this
				// click alone.
				Assert.False(high.Checked);
				high.PerformClick();
				menu.Close();

				Assert.Equal(new[] { "High" }, manager.GetCategories(check).Select(c => c.Name));
				ILabelDecorator decorator = GUIPlugin.Workbench.DecoratorManager.LabelDecorator;
				// The label prefix "H" of High gives "[H] " in front of the task's name.
				Assert.Equal("[H] Check order", decorator.DecorateText("Check order", check));
				Assert.Equal(Color.Gold.ToArgb(), decorator.DecorateBackgroundColor(Color.Empty, check).ToArgb());
				// The shape handle lets the test read the label the diagram control actually
				// shows, not only what the decorator returns.
				int shape = ((IDeDa)editor.GetDrawingAdapter(check)).ShapeHandle;
				Assert.Equal("[H] Check order", editor.DiagramControl.GetShapeLabel(shape));

				// AnyCommand accepts every command, so the filter keeps none out of this undo.
				UndoStackUtility.Instance.Undo(new AnyCommand());
				Assert.Empty(manager.GetCategories(check));
				// After the undo both the assignment and the prefix on the drawn shape are gone.
				Assert.Equal("Check order", editor.DiagramControl.GetShapeLabel(shape));
			}
			finally
			{
				// Closed in finally so a failing assertion does not leave the diagram editor open
				// for later facts.
				layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// The label changes that viewers get from the categories decorator come on the workbench's
		/// thread: those of a new default file (raised from a job) and those of its manager (read
		/// again on a timer thread when the file changes on disk, on a pool thread at start).
		/// </summary>
		public static void ChangesOnTheWorkbenchsThread(string root)
		{
			GuiWorkbench.EnsureOpen();
			IProject project = Project(root);
			IFile file = CategoriesFile(project);
			IBaseLabelProvider decorator = GUIPlugin.Workbench.DecoratorManager.GetBaseLabelProvider("LANRITEC.GUI.Categories.CategoriesDecorator");
			// The test runs on the workbench's thread, so its id is the one every handler call
			// must carry.
			int workbenchThread = Thread.CurrentThread.ManagedThreadId;
			List<int> threads = new List<int>();
			// Locked because the handler may be raised on other threads while the test thread
			// reads the list.
			LabelProviderChangedHandler changed = delegate { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); };
			decorator.Changed += changed;
			try
			{
				CategoriesManager.ProjectDefaultManager.SetDefault(project, file);
				CategoriesManager manager = CategoriesManager.GetManager(project);
				// Waits for the manager to read its one set and for at least one label change
				// caused by the new default.
				Assert.True(MetricsCase.WaitFor(() => manager.CategorySets.Length == 1 && threads.Count > 0));
				// The project's label (as the navigator shows it) subscribes the decorator to the
				// project's manager.
				GUIPlugin.Workbench.DecoratorManager.LabelDecorator.DecorateText("Data", project);
				// Calls recorded so far; only those after the rewrite show the change raised by
				// the manager.
				int seen = threads.Count;
				// The file is rewritten with its own content, so only the disk change, not new
				// data, makes the manager read it again.
				File.WriteAllText(file.URI, File.ReadAllText(file.URI));
				Assert.True(MetricsCase.WaitFor(() => threads.Count > seen));
				// Every recorded call, both from the default change and from the reread, must have
				// come on the workbench's thread.
				lock (threads)
					Assert.All(threads, t => Assert.Equal(workbenchThread, t));
			}
			finally
			{
				// Removed in finally so the handler does not outlive the case on the shared
				// decorator.
				decorator.Changed -= changed;
			}
		}

		/// <summary>
		/// Adds a set and widens a column, saves, reopens, checks both survived, saves again and
		/// requires the second file text to equal the first.
		/// </summary>
		public static void SaveAndReopen(string root)
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IFile file = CategoriesFile(Project(root));
			CategoriesEditor editor = (CategoriesEditor)layout.OpenEditor(new FileEditorInput(file), CategoriesEditor.Identifier);
			Control control = editor.Control;
			((Button)control.Controls.Find("categorySetAddButton", true).Single()).PerformClick();
			Table list = (Table)control.Controls.Find("categoryListTable", true).Single();
			// The new width is part of what is saved; the reopened editor must show 150 for this
			// column.
			list.ColumnModel.Columns[1].Width = 150;
			Assert.True(editor.IsDirty);
			editor.DoSave(null);
			Assert.False(editor.IsDirty);
			layout.CloseEditor(editor, false);
			// Text of the first save; the second save of the unchanged reopened file must produce
			// exactly this.
			string saved = File.ReadAllText(file.URI);

			editor = (CategoriesEditor)layout.OpenEditor(new FileEditorInput(file), CategoriesEditor.Identifier);
			ComboBox sets = (ComboBox)editor.Control.Controls.Find("categorySetCombo", true).Single();
			// The added set comes after Priority and carries the manager's default set name.
			Assert.Equal(new[] { "Priority", CategoriesManager.DefaultCategorySetName }, sets.Items.Cast<CategorySet>().Select(s => s.Name));
			sets.SelectedIndex = 1;
			// The table is looked up again in the reopened editor's control.
			list = (Table)editor.Control.Controls.Find("categoryListTable", true).Single();
			Assert.Equal(150, list.ColumnModel.Columns[1].Width);
			editor.DoSave(null);
			layout.CloseEditor(editor, false);
			Assert.Equal(saved, File.ReadAllText(file.URI));
		}

		/// <summary>
		/// A double click on Low's Background cell, a colour picked in the colour dialog, then a click
		/// on another cell and a save: Low has the colour in the file.
		/// </summary>
		public static void ColourPicked(string root)
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IFile file = CategoriesFile(Project(root));
			CategoriesEditor editor = (CategoriesEditor)layout.OpenEditor(new FileEditorInput(file), CategoriesEditor.Identifier);
			Table list = (Table)editor.Control.Controls.Find("categoryListTable", true).Single();
			// Index of the column whose Tag is the background colour attribute; FindIndex gives -1
			// if none matches.
			int colour = list.ColumnModel.Columns.Cast<Column>().ToList().FindIndex(c => c.Tag is CategoryAttribute && ((CategoryAttribute)c.Tag).Id == CategoriesManager.BackgroundColorAttributeId);
			Color picked = Color.Empty;
			// The handler returns false for any form without a BaseColorControl child and true
			// once it has answered the colour dialog.
			using (new ModalAnswer(delegate(Form form)
			{
				// Mono's colour dialog: a base colour clicked (its red, green and blue show in the
				// dialog's last three boxes), then OK.
				Control baseColours = form.Controls.Cast<Control>().FirstOrDefault(c => c.GetType().Name == "BaseColorControl");
				if (baseColours == null)
					return false;
				// OnClick is protected, so it is reached through reflection on one of the base
				// colour cells.
				Mouse("OnClick").Invoke(baseColours.Controls[20], new object[] { EventArgs.Empty });
				TextBox[] rgb = form.Controls.OfType<TextBox>().Skip(3).ToArray();
				picked = Color.FromArgb(int.Parse(rgb[0].Text), int.Parse(rgb[1].Text), int.Parse(rgb[2].Text));
				form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
				return true;
			}))
			{
				// Row 1 is Low. The double click opens the colour editor inside the using block,
				// so the answer is in place when the dialog opens.
				Click(list, 1, colour, 2);
				Assert.True(MetricsCase.WaitFor(() => !list.IsEditing));
			}
			// A single click on another cell of the first row; the picked colour must survive
			// leaving the cell.
			Click(list, 0, 1, 1);
			editor.DoSave(null);
			layout.CloseEditor(editor, false);

			// A fresh manager reads the saved file directly, independent of the editor's state.
			Category low = new CategoriesManager(file).CategorySets.Single().GetCategory("low");
			// The picked colour must differ from Low's White, otherwise the next check would pass
			// without any change.
			Assert.NotEqual(Color.White.ToArgb(), picked.ToArgb());
			Assert.Equal(picked.ToArgb(), low.GetAttributeValue(CategoriesManager.BackgroundColorAttributeId, Color.Empty).ToArgb());
		}

		/// <summary>
		/// Looks up a non-public instance method of Control by name, used to raise mouse and click
		/// handlers without real input.
		/// </summary>
		static System.Reflection.MethodInfo Mouse(string handler)
		{
			return typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		}

		/// <summary>
		/// Clicks (or double-clicks) the cell as the table's mouse messages would.
		/// </summary>
		static void Click(Table table, int row, int column, int clicks)
		{
			// Scans pixels row by row from the top left and stops at the first one that the table
			// maps to the wanted row and column.
			Point p = Point.Empty;
			for (int y = 0; y < table.Height && p.IsEmpty; y++)
				for (int x = 0; x < table.Width && p.IsEmpty; x++)
					if (table.RowIndexAt(x, y) == row && table.ColumnIndexAt(x, y) == column)
						p = new Point(x, y);
			Assert.False(p.IsEmpty, "cell " + row + ", " + column + " in a table of " + table.Size);
			// Down then up with one click; a double click adds OnMouseDoubleClick with a count of
			// 2 at the same point.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
			Mouse("OnMouseDown").Invoke(table, new object[] { e });
			Mouse("OnMouseUp").Invoke(table, new object[] { e });
			if (clicks == 2)
				Mouse("OnMouseDoubleClick").Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0) });
		}

		/// <summary>
		/// The Design tool bar's suffix button on a set whose categories exist, then a save: the file
		/// reads back with the attribute and every category.
		/// </summary>
		public static void AttributeAfterCategories(string root)
		{
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			IFile file = CategoriesFile(Project(root));
			CategoriesEditor editor = (CategoriesEditor)layout.OpenEditor(new FileEditorInput(file), CategoriesEditor.Identifier);
			((CheckBox)editor.Control.Controls.Find("categorySetDesignCheck", true).Single()).Checked = true;
			// The Design check box is set first, then OnButtonClick of the definition tool bar is
			// raised through reflection for the add-suffix button.
			ToolBar design = (ToolBar)editor.Control.Controls.Find("categoryDefinitionToolBar", true).Single();
			typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(design, new object[] { new ToolBarButtonClickEventArgs(design.Buttons["categoryDefinitionToolBarAddSuffixAttributeButton"]) });
			editor.DoSave(null);
			layout.CloseEditor(editor, false);

			CategorySet set = new CategoriesManager(file).CategorySets.Single();
			// The suffix attribute is in the saved definition.
			Assert.NotNull(set.Definition.GetAttribute(CategoriesManager.LabelSuffixAttributeId));
			// Both categories, in their order, are still there after the attribute was added.
			Assert.Equal(new[] { "High", "Low" }, set.Categories.Select(c => c.Name));
			// Existing values are kept, not reset.
			Assert.Equal("L", set.GetCategory("low").GetAttributeValue(CategoriesManager.LabelPrefixAttributeId, null));
		}

		/// <summary>
		/// Undo filter that accepts every command.
		/// </summary>
		sealed class AnyCommand : ICommandFilter
		{
			public bool Accept(ICommand c) { return true; }
		}
	}
}
