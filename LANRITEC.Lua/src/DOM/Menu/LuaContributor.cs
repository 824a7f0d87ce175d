using System;
using System.Collections;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Lua.DOM.Menu
{
	/// <summary>
	/// A script's function for a pop-up action: called with the script and the action's arguments.
	/// </summary>
	public delegate void LuaActionHandler(object sender, RunArgs args);

	/// <summary>
	/// Arguments of a script's pop-up action or selection event.
	/// </summary>
	public class RunArgs : EventArgs
	{
		public object action;
		public ISelection selection;
		public object selectedObject;
	}

	/// <summary>
	/// A pop-up menu action made by a script (Menus.ObjectPopup). The script gives it its functions: OnRun, called
	/// when the action is chosen, and OnSelection, called when the workbench's selection changes.
	/// </summary>
	public class LuaAction : LANRITEC.GUI.Actions.Action
	{
		public LuaActionHandler OnRun;
		public LuaActionHandler OnSelection;
		private LuaScript script;
		private ISelection selection;

		public LuaAction(string name, string id, string descr, LuaActionHandler onSelection)
		{
			Text = name;
			Identifier = id;
			Description = descr;
			OnSelection = onSelection;
		}

		public Delegate GetSelectionEvent()
		{
			return OnSelection;
		}

		/// <summary>
		/// Sets the script and the selection the action is offered for.
		/// </summary>
		internal void SetSelection(LuaScript script, ISelection selection)
		{
			this.script = script;
			this.selection = selection;
		}

		public override void Run()
		{
			if (OnRun == null)
				return;
			RunArgs args = new RunArgs();
			args.action = this;
			args.selection = selection;
			IStructuredSelection structured = selection as IStructuredSelection;
			args.selectedObject = structured == null || structured.IsEmpty ? null : structured.FirstElement;
			OnRun(script, args);
		}
	}

	/// <summary>
	/// Offers a script's action in the pop-up menu of the objects it was registered for.
	/// </summary>
	public class LuaContributor : IObjectActionContributor
	{
		private string id;
		private LuaScript script;
		private LuaAction action;

		public LuaContributor(string id, LuaScript script)
		{
			this.id = id;
			this.script = script;
		}

		public string Identifier
		{
			get { return id; }
		}

		public LuaAction Action
		{
			get { return action; }
			set { action = value; }
		}

		public bool IsApplicableTo(object obj)
		{
			return action != null;
		}

		public bool ContributeObjectActions(IWorkbenchPart part, IMenuManager menu, ISelection selection, ArrayList actionIdOverrides)
		{
			if (action == null || actionIdOverrides.Contains(action.Identifier))
				return false;
			action.SetSelection(script, selection);
			if (menu.Find("Additions") == null)
				menu.Add(new GroupMarkerItem("Additions", true));
			menu.AppendToGroup("Additions", new ActionItem(action));
			return true;
		}

		public bool ContributeObjectMenus(IMenuManager menu, ISelection selection)
		{
			return false;
		}

		public void ContributeObjectActionIdOverrides(ArrayList actionIdOverrides)
		{
		}
	}
}
