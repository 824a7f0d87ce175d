using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Jobs;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Lua
{
	/// <summary>
	/// Job that runs a Lua file. The script itself runs on the workbench's thread, since it may open editors and
	/// views; a long script keeps the workbench responsive by calling Idle(). Each file keeps its LuaScript, so a
	/// script run again first removes the menu contributions of its last run. Cancel (or the script's Terminate)
	/// stops a running script at its next instructions.
	/// </summary>
	public class LuaExecute : Job
	{
		/// <summary>
		/// Instructions between two checks whether the script was asked to stop.
		/// </summary>
		private const int HookInstructions = 1000;

		private static Hashtable scripts = new Hashtable();

		private IFile file = null;
		private LuaScript script = null;
		private IProgressMonitor monitor = null;

		/// <param name="editor">The editor that runs the file, or null.</param>
		public LuaExecute(LANRITEC.GUI.IEditor editor, IFile file) : base("Lua " + file.Name)
		{
			this.file = file;
			lock (scripts)
			{
				script = scripts[file.URI] as LuaScript;
				if (script == null)
					scripts[file.URI] = script = new LuaScript();
			}
			script.job = this;
			script.Editor = editor;
		}

		/// <summary>
		/// The script this job runs.
		/// </summary>
		public LuaScript LuaScript
		{
			get { return script; }
		}

		public override IStatus Run(IProgressMonitor monitor)
		{
			this.monitor = monitor;
			LANRITEC.GUI.Plugin.GUIPlugin.Workbench.SyncExecute(new RunnableAdapter(new RunnableDelegate(Execute)));
			return Status.OK;
		}

		/// <summary>
		/// Runs the script (on the workbench's thread), checking every few instructions whether it was asked to
		/// stop, then gives its editor back its run action.
		/// </summary>
		private void Execute()
		{
			script.quitting = false;
			script.RemoveContributions();
			script.File = file;
			script.CreateEnvironment();
			if (script.lua != null)
			{
				script.lua.SetDebugHook(KeraLua.LuaHookMask.Count, HookInstructions);
				script.lua.DebugHook += StopWhenAsked;
			}
			script.Execute(file);
			if (script.lua != null)
			{
				script.lua.DebugHook -= StopWhenAsked;
				script.lua.RemoveDebugHook();
			}
			Editors.LuaEditor editor = script.Editor as Editors.LuaEditor;
			if (editor != null && editor.LuaEngine == this)
				editor.LuaEngine = null;
		}

		/// <summary>
		/// Raises a Lua error in the running script once the job was cancelled or the script terminated.
		/// </summary>
		private void StopWhenAsked(object sender, NLua.Event.DebugHookEventArgs args)
		{
			if (script.quitting || (monitor != null && monitor.IsCancelled))
				((NLua.Lua)sender).State.Error("Lua script stopped");
		}
	}
}
