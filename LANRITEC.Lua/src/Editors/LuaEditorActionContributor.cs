using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.Lua.Editors
{
	/// <summary>
	/// The Lua editor's Run and Stop actions, in a Lua menu and on the tool bar. Run is enabled while the active
	/// editor runs no script, Stop while it runs one.
	/// </summary>
	public class LuaEditorActionContributor : EditorActionBarContributor
	{
		private RunAction runAction = new RunAction();
		private StopAction stopAction = new StopAction();
		private LuaEditor luaEditor;

		public override void ContributeToMenu(IMenuManager menuManager)
		{
			MenuManager menu = new MenuManager("LANRITEC.Lua.Menu", "&Lua");
			menu.Add(new ActionItem(runAction));
			menu.Add(new ActionItem(stopAction));
			if (menuManager.Find("Additions") != null)
				menuManager.InsertBefore("Additions", menu);
			else
				menuManager.Add(menu);
		}

		public override void ContributeToToolBar(IToolBarManager toolBarManager)
		{
			toolBarManager.Add(new GroupMarkerItem("LANRITEC.Lua", true));
			toolBarManager.AppendToGroup("LANRITEC.Lua", new ActionItem(runAction));
			toolBarManager.AppendToGroup("LANRITEC.Lua", new ActionItem(stopAction));
		}

		public override IEditor ActiveEditor
		{
			set
			{
				luaEditor = value as LuaEditor;
				runAction.TextEditor = luaEditor;
				stopAction.TextEditor = luaEditor;
				UpdateLuaEditorActions(luaEditor == null ? -1 : luaEditor.LuaState);
			}
		}

		/// <summary>
		/// Brings the actions up to date with the active editor's script.
		/// </summary>
		internal void UpdateLuaEditorActions(int nState)
		{
			runAction.UpdateInternalState(nState);
			stopAction.UpdateInternalState(nState);
		}

		/// <summary>
		/// Runs the editor's file (saved first) as a job.
		/// </summary>
		private class RunAction : Action, ILuaEditorActionUpdate
		{
			private LuaEditor editor;

			public RunAction()
			{
				Identifier = "LANRITEC.Lua.Editors.Run";
				Text = "&Run";
				Description = "Run the script";
				Enabled = false;
			}

			public LuaEditor TextEditor
			{
				set { editor = value; }
			}

			public void UpdateInternalState(int nState)
			{
				Enabled = editor != null && editor.LuaEngine == null;
			}

			public override void Run()
			{
				FileEditorInput input = editor == null ? null : editor.EditorInput as FileEditorInput;
				if (input == null || editor.LuaEngine != null)
					return;
				if (editor.IsDirty)
					editor.DoSave(null);
				LuaExecute job = new LuaExecute(editor, input.File);
				editor.LuaEngine = job;
				job.Schedule();
			}
		}

		/// <summary>
		/// Stops the editor's running script.
		/// </summary>
		private class StopAction : Action, ILuaEditorActionUpdate
		{
			private LuaEditor editor;

			public StopAction()
			{
				Identifier = "LANRITEC.Lua.Editors.Stop";
				Text = "&Stop";
				Description = "Stop the running script";
				Enabled = false;
			}

			public LuaEditor TextEditor
			{
				set { editor = value; }
			}

			public void UpdateInternalState(int nState)
			{
				Enabled = editor != null && editor.LuaEngine != null;
			}

			public override void Run()
			{
				LuaExecute job = editor == null ? null : editor.LuaEngine;
				if (job == null)
					return;
				if (!job.Cancel())
					job.LuaScript.Terminate();
				editor.LuaEngine = null;
			}
		}
	}
}
