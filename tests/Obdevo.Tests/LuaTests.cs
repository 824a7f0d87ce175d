/*
 * Runs Lua scripts on the started platform and checks what they return or leave behind on disk, in
 * the console or in the workbench. Each fact in LuaTests hands a fresh ScratchProject to a static
 * method of LuaCase. ScratchProject creates a workspace project in a temporary folder of its own
 * and removes it in Dispose, so no test sees another test's files. Scripts are written with
 * ScratchProject.AddFile and then run in one of several ways: directly through LuaScript.Execute,
 * from the Lua editor's tool buttons, as a scheduled LuaExecute job, through a navigator action or
 * as the preferences' startup script. Runs that finish later are awaited with PumpUntil, which
 * keeps handling the thread's messages while it polls.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.OrgStructure;
using LANRITEC.GUI.OrgStructure.Actions;
using LANRITEC.Lua;
using LANRITEC.Lua.Editors;
using LANRITEC.Lua.Views;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// Lua scripting (LANRITEC.Lua) on the started platform: scripts run through LuaScript on NLua, the Lua editor's run
	/// and stop, the startup script of the preferences.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class LuaTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance of the class for each fact, so every test gets its own
		/// project named "lua" in a new folder.
		/// </summary>
		readonly ScratchProject scratch = new ScratchProject("lua");

		/// <summary>
		/// xUnit builds the collection's TestPlatform before it calls this constructor, and the
		/// scratch field initializer runs at the start of the constructor, so the project is
		/// created on a started platform even though the parameter is not used.
		/// </summary>
		public LuaTests(TestPlatform platform)
		{
		}

		public void Dispose()
		{
			// Deleting the project after each fact keeps the workspace from collecting the "lua"
			// projects of earlier tests.
			scratch.Dispose();
		}

		[Fact]
		public void ScriptWalksTheProjectsAndReadsTheTasksOfAModel() { LuaCase.ReadTasks(scratch); }

		[Fact]
		public void ScriptGetsTheFolderOfItsProject() { LuaCase.ProjectFolder(scratch); }

		[Fact]
		public void ScriptGetsTheRoleOfTheLaneOfATaskAsItsUnit() { LuaCase.OrgUnitName(scratch); }

		[Fact]
		public void EditorRunsItsScriptIntoTheConsoleAndStopsIt() { LuaCase.RunAndStop(scratch); }

		[Fact]
		public void TextTypedInTheEditorTurnsEditUndoOnAndItTakesTheTextBack() { LuaCase.Undo(scratch); }

		[Fact]
		public void StartupScriptOfThePreferencesRuns() { LuaCase.Startup(scratch); }

		[Fact]
		public void ScriptRunTwiceOffersItsPopupActionOnceAndTheActionCallsTheScript() { LuaCase.Popup(scratch); }

		[Fact]
		public void NavigatorsExecuteScriptRunsTheScriptFileIntoTheConsole() { LuaCase.ExecuteScript(scratch); }
	}

	/// <summary>
	/// A project of the workspace in a folder of its own, removed again by Dispose.
	/// </summary>
	internal sealed class ScratchProject : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits with no dashes, so each instance gets a distinct
		/// folder under the temp path; the project itself lives in Root joined with the name passed
		/// in.
		/// </summary>
		public readonly string Root = Path.Combine(Path.GetTempPath(), "obdevo-" + Guid.NewGuid().ToString("N"));
		public readonly IProject Project;

		public ScratchProject(string name)
		{
			// Asks the platform for the process model, BPMN editor and Lua plug-ins up front,
			// before the project and its files are created.
			Platform.GetPlugin("LANRITEC.Core.Resources.ProcessModel");
			Platform.GetPlugin("LANRITEC.GUI.Editors.BPMN");
			Platform.GetPlugin("LANRITEC.Lua");
			Project = ResourcesPlugin.Workspace.CreateProject(Path.Combine(Root, name));
			// The project only counts as part of the workspace once this transaction's Do returns
			// true; otherwise the test fails while it is being set up.
			Assert.True(new AddWorkspaceNodeTransaction("Add project", Project, ResourcesPlugin.Workspace).Do());
		}

		/// <summary>
		/// Writes the file into the project's folder and adds it to the project.
		/// </summary>
		public IFile AddFile(string name, string text)
		{
			// The text is on disk before the file is added to the workspace, so the new node
			// points at existing content; an existing file of that name is overwritten.
			File.WriteAllText(Path.Combine(Project.RootFolder.URI, name), text);
			return ModelTests.Sample.AddFile(Project, name);
		}

		/// <summary>
		/// Handles the workbench's messages until the condition holds (or fails after 20 s).
		/// </summary>
		public static void PumpUntil(Func<bool> condition, string what)
		{
			// The condition is checked before any waiting, so one that already holds returns at
			// once without handling any messages.
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!condition())
			{
				// Fails only after the condition has stayed false past the 20 second deadline, and
				// names what was awaited.
				Assert.True(DateTime.Now < end, "timed out waiting until " + what);
				// DoEvents runs queued messages such as timer ticks on this thread, so work that
				// needs this thread can happen while the test waits; the 10 ms sleep keeps the
				// loop from spinning.
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		public void Dispose()
		{
			// The result of Execute is not checked; the folder check below keeps Dispose from
			// throwing when Root was never created on disk.
			new DeleteWorkspaceNodeTransaction("cleanup", Project).Execute();
			if (Directory.Exists(Root))
				Directory.Delete(Root, true);
		}
	}

	internal static class LuaCase
	{
		/// <summary>
		/// The sample model is saved as orders.model in the project. The script walks every
		/// project's root-folder files, opens the .model files that belong to its own Project, and
		/// collects the names of BPD_Task objects by recursing through VisualObjects. The .NET
		/// arrays and lists are indexed in Lua from 0 to Length or Count minus 1.
		/// </summary>
		public static void ReadTasks(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			ModelTests.Sample m = new ModelTests.Sample();
			m.Tree.URI = Path.Combine(scratch.Project.RootFolder.URI, "orders.model");
			// Saving to the URI puts the model on disk before it is added to the project on the
			// next line.
			Assert.True(m.Tree.Save());
			ModelTests.Sample.AddFile(scratch.Project, "orders.model");
			IFile script = scratch.AddFile("tasks.lua", @"
local found = {}
local function walk(o)
	if o:GetType().Name == 'BPD_Task' then table.insert(found, o.Name) end
	local children = o.VisualObjects
	for i = 0, children.Count - 1 do walk(children[i]) end
end
local projects = Projects()
for i = 0, projects.Length - 1 do
	local files = projects[i].RootFolder.Files
	for j = 0, files.Length - 1 do
		if files[j].FileExtension == '.model' and files[j].Project == Project then
			local manager = ResourcesPlugin.StructuredFileTypeManager:GetManager(files[j])
			manager:Open(files[j], nil)
			local diagrams = manager:GetElements(files[j])
			for k = 0, diagrams.Length - 1 do walk(diagrams[k]) end
		end
	end
end
table.sort(found)
return table.concat(found, ', '), projects.Length");

			// The script's two Lua return values come back as an object array: the joined task
			// names first, then the project count.
			object[] result = (object[])new LuaScript().Execute(script);

			Assert.NotNull(result);
			// The sample holds exactly two tasks, "Check order" and "Ship"; table.sort puts them
			// in that order, and joining with ", " gives this string.
			Assert.Equal("Check order, Ship", result[0]);
			// Convert.ToInt32 accepts whatever numeric type the Lua number arrives as; the count
			// is at least 1 because the scratch project exists.
			Assert.True(Convert.ToInt32(result[1]) >= 1);
		}

		public static void ProjectFolder(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			// ProjectFolder() must give the folder of the script's own project, which
			// ScratchProject created as Root joined with "lua".
			IFile script = scratch.AddFile("folder.lua", "return ProjectFolder()");

			object[] result = (object[])new LuaScript().Execute(script);

			Assert.NotNull(result);
			Assert.Equal(Path.Combine(scratch.Root, "lua"), result[0]);
		}

		/// <summary>
		/// A task in a lane linked to a role (the lane's pool linked to nothing): OrgUnitName gives the role's
		/// canonical name, not the lane's.
		/// </summary>
		public static void OrgUnitName(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			Platform.GetPlugin(OrgStructureGuiPlugin.Identifier);
			BPMNTree org = new BPMNTree();
			// Builds an org structure in memory: the department "Office" under the organization
			// root, then the role "Clerk" inside it.
			BPTreeCreateDepartmentTransaction office = new BPTreeCreateDepartmentTransaction("dept", org, "Office", "", "O", "", org.OrganizationRoot);
			Assert.True(office.Do());
			BPTreeCreateRoleTransaction clerk = new BPTreeCreateRoleTransaction("role", org, "Clerk", "", "C", (BP_Department)office.TargetObject);
			Assert.True(clerk.Do());
			// The org structure is saved into the project and made the project's default, so the
			// lane's organization is looked up in this file.
			Assert.True(org.ProcessModel.SaveAs(Path.Combine(scratch.Project.RootFolder.URI, "company.orgstructure")));
			OrgStructureManager.ProjectDefaultManager.SetDefault(scratch.Project, ModelTests.Sample.AddFile(scratch.Project, "company.orgstructure"));
			ModelTests.Sample m = new ModelTests.Sample();
			m.Tree.URI = Path.Combine(scratch.Project.RootFolder.URI, "orders.model");
			Assert.True(m.Tree.Save());
			IFile model = ModelTests.Sample.AddFile(scratch.Project, "orders.model");
			// Opening through the file manager is what lets GetTree return the opened tree; the
			// lane is taken from that tree by ID and not from the Sample's tree in memory.
			ResourcesPlugin.StructuredFileTypeManager.GetManager(model).Open(model, null);
			BPD_Grouping lane = (BPD_Grouping)ModelFileManager.GetTree(model).FindOneByID(m.Lane1.ID);
			OrgStructureManager manager = OrgStructureManager.GetManager(lane);
			// Links the lane to the Clerk role through the manager for the lane, by the role's ID.
			Assert.True(new ChangeOrganizationTransaction(lane, new object[] { manager.GetRole(clerk.TargetObject.ID) }).Do());
			// The ID of the "Check order" task is spliced into the Lua source, so the script can
			// find that task in the first diagram of the opened .model file.
			IFile script = scratch.AddFile("unit.lua", @"
local files = Project.RootFolder.Files
for i = 0, files.Length - 1 do
	if files[i].FileExtension == '.model' then
		local diagram = ResourcesPlugin.StructuredFileTypeManager:GetManager(files[i]):GetElements(files[i])[0]
		return OrgUnitName(diagram.Tree:FindOneByID('" + m.Check.ID + @"'))
	end
end");

			object[] result = (object[])new LuaScript().Execute(script);

			Assert.NotNull(result);
			// The expected name is the department and the role joined by a dot: "Office" and
			// "Clerk" give "Office.Clerk".
			Assert.Equal("Office.Clerk", result[0]);
		}

		public static void RunAndStop(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			// The arguments 'running ', 42, ' ' and 2.5 are printed without separators, which
			// gives the "running 42 2.5" the timer waits for; the loop then never ends on its own.
			IFile file = scratch.AddFile("forever.lua", "print('running ', 42, ' ', 2.5)\nwhile true do Idle() end\n");
			LuaEditor editor = Assert.IsType<LuaEditor>(GuiWorkbench.Layout.OpenEditor(new FileEditorInput(file), "LANRITEC.Lua.Editors.LuaEditor"));
			ToolStripItem run = Tool("Run the script"), stop = Tool("Stop the running script");
			// Before a run, only Run is enabled.
			Assert.True(run.Enabled);
			Assert.False(stop.Enabled);
			// The script runs on the workbench's thread; while it idles, the stop button is pressed.
			Timer press = new Timer { Interval = 50 };
			press.Tick += delegate
			{
				if (stop.Enabled && LuaConsole.TheView != null && LuaConsole.TheView.Control.Text.Contains("running 42 2.5"))
				{
					press.Stop();
					stop.PerformClick();
				}
			};
			press.Start();
			try
			{
				run.PerformClick();
				// The click returns while the script is still looping, with the editor's LuaEngine
				// still set.
				Assert.NotNull(editor.LuaEngine);
				// The run is over once the timer has pressed Stop, the engine has been cleared and
				// Run is enabled again.
				ScratchProject.PumpUntil(() => !press.Enabled && editor.LuaEngine == null && run.Enabled, "the script stopped");
				Assert.False(stop.Enabled);
			}
			finally
			{
				// Dispose and close run even when an assertion fails, so a leftover timer or open
				// editor cannot affect later tests.
				press.Dispose();
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		/// <summary>
		/// Text typed into a script opened empty turns Edit > Undo on, and the menu's Undo takes it back.
		/// </summary>
		public static void Undo(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			// The file starts empty, so there is nothing to undo when the editor opens.
			IFile file = scratch.AddFile("typed.lua", "");
			LuaEditor editor = Assert.IsType<LuaEditor>(GuiWorkbench.Layout.OpenEditor(new FileEditorInput(file), "LANRITEC.Lua.Editors.LuaEditor"));
			try
			{
				IAction undo = NavigatorCase.Find(GuiWorkbench.Layout.MenuManager.Items, "undo");
				Assert.False(undo.Enabled);
				// Setting SelectedText inserts the text at the caret, the way typing would, which
				// makes the edit undoable.
				editor.ScintillaControl.SelectedText = "count = 1";
				Assert.True(undo.Enabled);
				undo.Run();
				// One Undo takes back the whole inserted text and leaves the editor empty again.
				Assert.Equal("", editor.ScintillaControl.Text);
			}
			finally
			{
				GuiWorkbench.Layout.CloseEditor(editor, false);
			}
		}

		public static void Popup(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			string mark = Path.Combine(scratch.Root, "popup.txt");
			// The script registers a popup action for BPD_Task objects. When run, the action
			// appends the selected object's name and a ";" to the mark file, whose path sits in a
			// Lua long bracket so backslashes are not read as escapes.
			IFile file = scratch.AddFile("popup.lua", @"
local popup = ObjectPopup('LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task', 'Note the task', 'test.note', 'Notes the task')
popup.Action.OnRun = function(sender, args)
	local f = io.open([[" + mark + @"]], 'a') f:write(args.selectedObject.Name, ';') f:close()
end");
			// The script runs twice, each time as its own job; each job is awaited until its state
			// is back to None before the next one starts.
			for (int run = 0; run < 2; run++)
			{
				LuaExecute job = new LuaExecute(null, file);
				job.Schedule();
				ScratchProject.PumpUntil(() => job.State == LANRITEC.Core.Runtime.Jobs.Internal.InternalJob.None, "the script ran");
			}
			ModelTests.Sample m = new ModelTests.Sample();
			MenuManager menu = new MenuManager();
			// Collects the object actions for a selection of the "Check order" task into a fresh
			// menu.
			ObjectActionContributorManager.Manager.ContributeObjectActions(null, menu, new StructuredSelection(m.Check));
			// Assert.Single fails if the second run left a second "Note the task" entry.
			IContributionItem[] items = menu.Items.Where(i => i is ActionItem && ((ActionItem)i).WrappedAction.Text == "Note the task").ToArray();
			((ActionItem)Assert.Single(items)).WrappedAction.Run();
			// Running the one action writes the task's name once: "Check order;".
			Assert.Equal("Check order;", File.ReadAllText(mark));
		}

		/// <summary>
		/// The workbench's tool button with the tool tip.
		/// </summary>
		static ToolStripItem Tool(string toolTip)
		{
			// Gathers the items of every tool strip in the workbench's tool area; First throws
			// when no item has that tool tip.
			return GuiWorkbench.Layout.ToolManager.Control.Controls.Cast<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>())
				.First(i => i.ToolTipText == toolTip);
		}

		/// <summary>
		/// The navigator's Execute script on a script file of the project runs it with no editor.
		/// </summary>
		public static void ExecuteScript(ScratchProject scratch)
		{
			// Showing the console first makes LuaConsole.TheView available for the polling below.
			GuiWorkbench.Layout.ShowView("LANRITEC.Lua.Views.LuaConsole");
			IFile file = scratch.AddFile("execute.lua", "print('executed ', 7)");
			NavigatorCase.RunObjectAction(file, "LANRITEC.GUI.Views.Navigator.ExecuteLuaAction");
			ScratchProject.PumpUntil(() => LuaConsole.TheView.Control.Text.Contains("executed 7"), "the script ran");
		}

		public static void Startup(ScratchProject scratch)
		{
			GuiWorkbench.EnsureOpen();
			string mark = Path.Combine(scratch.Root, "started.txt");
			// The script writes ToNETString(Program.Name) into the mark file, whose path sits in a
			// Lua long bracket.
			IFile script = scratch.AddFile("startup.lua", "local f = io.open([[" + mark + "]], 'w') f:write(ToNETString(Program.Name)) f:close()");
			// Both preferences are set before RunAtStartup reads them.
			GUIPlugin.Workbench.Preferences.SetValue("LANRITEC.Lua.Preferences", "RunStartupScript", true);
			GUIPlugin.Workbench.Preferences.SetValue("LANRITEC.Lua.Preferences", "StartupScript", script.URI);
			try
			{
				new LuaPluginStartup().RunAtStartup();
				// The file can exist before its content is written, so both existence and the
				// exact content "startup" are checked.
				ScratchProject.PumpUntil(() => File.Exists(mark) && File.ReadAllText(mark) == "startup", "the startup script ran");
			}
			finally
			{
				// Only RunStartupScript is turned off again afterwards; the StartupScript path
				// stays set.
				GUIPlugin.Workbench.Preferences.SetValue("LANRITEC.Lua.Preferences", "RunStartupScript", false);
			}
		}
	}
}
