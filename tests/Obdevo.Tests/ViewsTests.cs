/*
 * Exercises the Log view plug-in and the organisation structure GUI plug-in against the shared
 * platform. The log tests write a log file the way the platform does, parse it under various
 * filter settings, and drive the filter dialog and the live view. The organisation tests create a
 * temporary project, link a lane to a department, add units through the GUI actions and save them,
 * and check the file's changed state through undo and redo. LogViewSettings are static, so every
 * test saves the values it changes and restores them in finally. Every project is deleted from the
 * workspace and from disk afterwards.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Log;
using LANRITEC.GUI.OrgStructure;
using LANRITEC.GUI.OrgStructure.Actions;
using LANRITEC.GUI.Viewers;
using Xunit;

namespace Obdevo.Tests
{
	/// <summary>
	/// The GUI plug-ins of the views: the Log view (LANRITEC.GUI.Log) and the organisation
	/// structure (LANRITEC.GUI.OrgStructure).
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class ViewsTests
	{
		/// <summary>
		/// Asks the platform for the log plug-in, so it is loaded before any test uses its types.
		/// </summary>
		public ViewsTests(TestPlatform platform)
		{
			Platform.GetPlugin(LogPlugin.Identifier);
		}

		[Fact]
		public void LogReaderShowsTheNewestSessionOfAWrittenLogThroughTheFilters()
		{
			// A unique file name in the system temp folder, deleted in finally.
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ObdevoLogTest-" + Guid.NewGuid().ToString("N") + ".txt");
			// Saved in this order so the finally block can restore each flag by index.
			bool[] saved = { LogViewSettings.ShowInfo, LogViewSettings.ShowWarnings, LogViewSettings.ShowErrors, LogViewSettings.UseLogLimit, LogViewSettings.ShowAllSessions };
			try
			{
				// Two sessions, written as the platform writes its log.
				new PlatformLogWriter(file).Platform_Logging(null, new LoggingEventArgs(new Status(StatusSeverities.Error, "Old", 0, "old error", null)));
				// The pause puts time between the two sessions.
				Thread.Sleep(20);
				// A new writer on the same file starts a second session after the first one.
				PlatformLogWriter writer = new PlatformLogWriter(file);
				// A multi-status with one warning child is written as a single entry with a sub
				// entry under it.
				MultiStatus warning = new MultiStatus("Test", 16, "registry problems", null);
				warning.Add(new Status(StatusSeverities.Warning, "Test", 0, "a manifest <problem>", null));
				writer.Platform_Logging(null, new LoggingEventArgs(warning));
				writer.Platform_Logging(null, new LoggingEventArgs(new Status(StatusSeverities.Error, "Test", 3, "new error", new InvalidOperationException("broken"))));
				writer.Platform_Logging(null, new LoggingEventArgs(new Status(StatusSeverities.Info, "Test", 0, "started", null)));

				// All severities are shown, there is no limit and only the newest session is read,
				// so exactly the second session's three entries appear.
				LogViewSettings.ShowInfo = LogViewSettings.ShowWarnings = LogViewSettings.ShowErrors = true;
				LogViewSettings.UseLogLimit = LogViewSettings.ShowAllSessions = false;
				ArrayList entries = new ArrayList();
				LogReader.ParseLogFile(file, entries);
				// Newest first gives "started" at 0, "new error" at 1 and the registry warning at
				// 2.
				Assert.Equal(3, entries.Count);
				// Newest first; the sub entry hangs under its entry.
				LogEntry error = (LogEntry)entries[1];
				Assert.Equal("new error", error.Message);
				// The exception is stored by its full type name.
				Assert.Equal(typeof(InvalidOperationException).FullName, error.ExceptionType);
				LogEntry registry = (LogEntry)entries[2];
				Assert.Equal(StatusSeverities.Warning, registry.Severity);
				Assert.Equal("a manifest <problem>", ((LogEntry)registry.GetChildren(registry)[0]).Message);
				// The warnings button (Cancel) counts warnings, not information entries.
				Assert.Equal("Warning (1)", new LogEntryFilterAction(null, StatusSeverities.Cancel).Text);
				// The file holds two errors but the count is 1, so only the entries of the session
				// read are counted.
				Assert.Equal("Error (1)", new LogEntryFilterAction(null, StatusSeverities.Error).Text);

				// With only errors shown, the newest session leaves just "new error".
				LogViewSettings.ShowInfo = LogViewSettings.ShowWarnings = false;
				LogReader.ParseLogFile(file, entries = new ArrayList());
				Assert.Equal(new string[] { "new error" }, Array.ConvertAll(entries.ToArray(), delegate(object e) { return ((LogEntry)e).Message; }));

				// All sessions, still errors only: the new error first and then the old one, two
				// in all.
				LogViewSettings.ShowAllSessions = true;
				LogReader.ParseLogFile(file, entries = new ArrayList());
				Assert.Equal(2, entries.Count);
				Assert.Equal("old error", ((LogEntry)entries[1]).Message);
			}
			finally
			{
				LogViewSettings.ShowInfo = saved[0];
				LogViewSettings.ShowWarnings = saved[1];
				LogViewSettings.ShowErrors = saved[2];
				LogViewSettings.UseLogLimit = saved[3];
				LogViewSettings.ShowAllSessions = saved[4];
				File.Delete(file);
			}
		}
	
		[Fact]
		public void AFractionalLimitTheFiltersDialogAcceptsIsSavedWhole()
		{
			// Saved so the shared limit can be put back after the dialog changes it.
			int limit = LogViewSettings.LogLimit;
			using (LogFilters dialog = new LogFilters())
			{
				try
				{
					dialog.LoadFromLogSettings();
					// Formatted with the current culture so the dialog parses it with the matching
					// decimal separator.
					dialog.Controls["textBoxLimit"].Text = 5.5m.ToString();
					dialog.SaveToLogSettings();
					// 5.5 is saved as 5: the fraction is dropped, while rounding it would have
					// given 6.
					Assert.Equal(5, LogViewSettings.LogLimit);
				}
				finally
				{
					LogViewSettings.LogLimit = limit;
				}
			}
		}

		[Fact]
		public void LogViewAddsTheLiveEntriesItsFiltersLetThrough()
		{
			bool errors = LogViewSettings.ShowErrors;
			// Disposed at the end, so that it stops listening to the platform's log.
			LogView view = new LogView();
			try
			{
				LogViewSettings.ShowErrors = true;
				// The view's control is an XPTable table, and its rows are the entries shown.
				XPTable.Models.RowCollection rows = ((XPTable.Models.Table)view.Control).TableModel.Rows;
				// The row count is read right after logging, so the view must add the entry during
				// the Log call. The newest entry is the last row.
				Platform.Log(new Status(StatusSeverities.Error, "Test", 0, "shown", null));
				int count = rows.Count;
				LogEntry shown = (LogEntry)rows[count - 1].Tag;
				Assert.Equal("shown", shown.Message);
				// Its details, as a double-click shows them.
				using (DisplayEntryDialog details = new DisplayEntryDialog(shown))
				{
					// Showing the dialog fills its controls. The third control is the text box
					// that must contain the message.
					details.Show();
					Assert.Contains("shown", ((System.Windows.Forms.TextBox)details.Controls[2]).Text);
				}
				LogViewSettings.ShowErrors = false;
				// With errors hidden, the next error adds no row, so the count stays the same.
				Platform.Log(new Status(StatusSeverities.Error, "Test", 0, "hidden", null));
				Assert.Equal(count, rows.Count);
			}
			finally
			{
				LogViewSettings.ShowErrors = errors;
				view.Dispose();
			}
		}

		[Fact]
		public void LaneIsLinkedToADepartmentThroughTheTransactionAndItsLabelShowsIt()
		{
			// Makes sure the organisation structure GUI plug-in is loaded before its manager,
			// actions and decorator are used.
			Platform.GetPlugin(OrgStructureGuiPlugin.Identifier);
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obdevo-org-" + Guid.NewGuid().ToString("N"));
			// The project is created in a unique temp folder and added through a transaction so
			// the workspace knows it. The finally block removes it.
			IProject project = ResourcesPlugin.Workspace.CreateProject(dir);
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
			try
			{
				BPMNTree org = new BPMNTree();
				// Creates the department "Sales" under the organisation root and the role "Clerk"
				// inside it, then saves the tree as the project's organisation file.
				BPTreeCreateDepartmentTransaction sales = new BPTreeCreateDepartmentTransaction("dept", org, "Sales", "", "S", "", org.OrganizationRoot);
				Assert.True(sales.Do());
				Assert.True(new BPTreeCreateRoleTransaction("role", org, "Clerk", "", "C", (BP_Department)sales.TargetObject).Do());
				Assert.True(org.ProcessModel.SaveAs(System.IO.Path.Combine(dir, "company.orgstructure")));
				// Making this file the project's default lets lanes of the project's models find
				// departments in it.
				OrgStructureManager.ProjectDefaultManager.SetDefault(project, ModelTests.Sample.AddFile(project, "company.orgstructure"));
				ModelTests.Sample m = new ModelTests.Sample();
				m.Tree.URI = System.IO.Path.Combine(dir, "orders.model");
				Assert.True(m.Tree.Save());
				IFile file = ModelTests.Sample.AddFile(project, "orders.model");
				// Opening the model through its manager loads a tree of its own, so the lane is
				// looked up again by the sample lane's ID.
				ResourcesPlugin.StructuredFileTypeManager.GetManager(file).Open(file, null);
				BPD_Grouping lane = (BPD_Grouping)ModelFileManager.GetTree(file).FindOneByID(m.Lane1.ID);
				OrgStructureManager manager = OrgStructureManager.GetManager(lane);
				// The department is taken from the manager by ID, so it is the instance of the
				// loaded file, not the one the transaction created.
				BP_Department department = manager.GetDepartment(sales.TargetObject.ID);

				ChangeOrganizationTransaction link = new ChangeOrganizationTransaction(lane, new object[] { department });
				Assert.True(link.Do());
				Assert.Equal(new object[] { department }, manager.GetOrganizationUnits(lane));
				// The decorator appends the linked unit's name in brackets after a space, here to
				// an empty label.
				Assert.Equal(" [Sales]", new OrgStructureDecorator().DecorateText(string.Empty, lane));
				// Undone, the lane has no unit again and its label no suffix.
				Assert.True(link.Unexecute());
				Assert.Empty(manager.GetOrganizationUnits(lane));
				Assert.Equal(string.Empty, new OrgStructureDecorator().DecorateText(string.Empty, lane));
			}
			finally
			{
				// The workspace node is deleted before its folder on disk.
				new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
				if (Directory.Exists(dir))
					Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void UnitsAddedThroughTheActionsAreSavedWithTheFileAndReadBackNested()
		{
			Platform.GetPlugin(OrgStructureGuiPlugin.Identifier);
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obdevo-org-" + Guid.NewGuid().ToString("N"));
			IProject project = ResourcesPlugin.Workspace.CreateProject(dir);
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
			IEditor editor = null;
			try
			{
				// Starts from an empty organisation file that is saved, added to the project and
				// opened.
				Assert.True(new BPMNTree().ProcessModel.SaveAs(System.IO.Path.Combine(dir, "company.orgstructure")));
				IFile file = ModelTests.Sample.AddFile(project, "company.orgstructure");
				IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
				manager.Open(file, null);
				// The editor its manager's id names, as the navigator opens it with the file.
				editor = GuiWorkbench.Layout.OpenEditor(new FileEditorInput(file), ResourcesPlugin.StructuredFileTypeManager.GetManagerId(file));

				RootNewDepartment newDepartment = new RootNewDepartment();
				// Each action acts on the last selection it was given: the file makes
				// RootNewDepartment add a department at the root, and the department or
				// sub-department makes the next action nest under it.
				newDepartment.SelectionChanged(null, new StructuredSelection(file));
				newDepartment.Run(null);
				BPObject sales = (BPObject)Assert.Single(manager.GetElements(file));
				// Names are set through property commands, so the changes go through the command
				// stack like the additions.
				Assert.True(new BPObjectPropertyCommand(sales, "Name", "Sales").Do());
				NewDepartment newSubDepartment = new NewDepartment();
				newSubDepartment.SelectionChanged(null, new StructuredSelection(sales));
				newSubDepartment.Run(null);
				BPObject desk = (BPObject)Assert.Single(sales.VisualObjects);
				Assert.True(new BPObjectPropertyCommand(desk, "Name", "Order desk").Do());
				NewRole newRole = new NewRole();
				newRole.SelectionChanged(null, new StructuredSelection(desk));
				newRole.Run(null);
				Assert.True(new BPObjectPropertyCommand((BPObject)Assert.Single(desk.VisualObjects), "Name", "Clerk").Do());

				// The exit's save list holds the file; saved, it is read back as it was.
				Assert.Contains(editor, GuiWorkbench.Layout.DirtyEditors);
				// Saving the dirty editor writes the file. Closing and reopening it through the
				// manager then reads the disk content back.
				Assert.True(GuiWorkbench.Layout.SaveEditor(editor, false));
				manager.Close(file, null);
				manager.Open(file, null);
				// The read back elements must come out typed again: a department containing a
				// department that contains a role.
				BP_Department read = Assert.IsType<BP_Department>(Assert.Single(manager.GetElements(file)));
				Assert.Equal("Sales", read.Name);
				read = Assert.IsType<BP_Department>(Assert.Single(read.VisualObjects));
				Assert.Equal("Order desk", read.Name);
				Assert.Equal("Clerk", Assert.IsType<BP_Role>(Assert.Single(read.VisualObjects)).Name);
			}
			finally
			{
				if (editor != null)
					GuiWorkbench.Layout.CloseEditor(editor, false);
				new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
				if (Directory.Exists(dir))
					Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void TheTransactionMarksTheOrganisationFileChangedAndItsUndoCleanToItsSavedState()
		{
			Platform.GetPlugin(OrgStructureGuiPlugin.Identifier);
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obdevo-org-" + Guid.NewGuid().ToString("N"));
			IProject project = ResourcesPlugin.Workspace.CreateProject(dir);
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
			try
			{
				Assert.True(new BPMNTree().ProcessModel.SaveAs(System.IO.Path.Combine(dir, "company.orgstructure")));
				IFile file = ModelTests.Sample.AddFile(project, "company.orgstructure");
				IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
				manager.Open(file, null);
				// The action adds a role at the file's root, which marks the file changed.
				RootNewRole newRole = new RootNewRole();
				newRole.SelectionChanged(null, new StructuredSelection(file));
				newRole.Run(null);
				Assert.True(manager.IsDirty(file));
				// Undo with no filter takes the newest command on the shared stack, which is the
				// role just added, and the file returns to its saved, unchanged state.
				UndoStackUtility.Instance.Undo(null);
				Assert.Empty(manager.GetElements(file));
				Assert.False(manager.IsDirty(file));
				// Redone and saved, its undo leaves the file changed: the saved file holds the role.
				UndoStackUtility.Instance.Redo(null);
				manager.Save(file, null);
				UndoStackUtility.Instance.Undo(null);
				// The saved file now holds the role, so undoing it makes the file differ from what
				// was saved.
				Assert.True(manager.IsDirty(file));
			}
			finally
			{
				new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
				if (Directory.Exists(dir))
					Directory.Delete(dir, true);
			}
		}
	}
}
