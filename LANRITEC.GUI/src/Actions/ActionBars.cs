using System;
using System.Collections;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Action bars of a part or action set inside the workbench's action bars: menu and tool bar
	/// contributions go through wrappers that show them only while these bars are active, and
	/// the global action handlers are kept per bars.
	/// </summary>
	public class ActionBars : IActionBars, IDisposable
	{
		private IActionBars parent;
		private bool active = false;
		private Hashtable actionHandlers;
		private MenuManagerWrapper menuManager;
		private ToolBarManagerWrapper toolBarManager;

		public ActionBars(IActionBars parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// The bars this one contributes to.
		/// </summary>
		public virtual IActionBars Parent
		{
			get { return parent; }
		}

		protected virtual bool Active
		{
			get { return active; }
			set { active = value; }
		}

		/// <summary>
		/// Raised when a global action handler is set or cleared.
		/// </summary>
		public event EventHandler ActionHandlersChanged;

		protected virtual void OnActionHandlersChanged(EventArgs e)
		{
			if (ActionHandlersChanged != null)
				ActionHandlersChanged(this, e);
		}

		#region Managers

		public virtual IMenuManager MenuManager
		{
			get
			{
				if (menuManager == null && parent != null && parent.MenuManager != null)
				{
					menuManager = CreateMenuManagerWrapper(parent.MenuManager);
					if (menuManager != null)
						menuManager.Visible = active;
				}
				return menuManager;
			}
		}

		public virtual IToolBarManager ToolBarManager
		{
			get
			{
				if (toolBarManager == null && parent != null && parent.ToolBarManager != null)
				{
					toolBarManager = CreateToolBarManagerWrapper(parent.ToolBarManager);
					if (toolBarManager != null)
						toolBarManager.Visible = active;
				}
				return toolBarManager;
			}
		}

		public virtual IStatusBarManager StatusBarManager
		{
			get { return parent == null ? null : parent.StatusBarManager; }
		}

		protected virtual MenuManagerWrapper CreateMenuManagerWrapper(IMenuManager menuManager)
		{
			return new MenuManagerWrapper(menuManager);
		}

		protected virtual ToolBarManagerWrapper CreateToolBarManagerWrapper(IToolBarManager toolbarManager)
		{
			return new ToolBarManagerWrapper(toolbarManager);
		}

		#endregion

		#region Activation

		public virtual void Activate()
		{
			Activate(true);
		}

		/// <summary>
		/// Shows the contributions of these bars.
		/// </summary>
		public virtual void Activate(bool forceVisibility)
		{
			Active = true;
			if (menuManager != null)
				menuManager.Visible = true;
			if (toolBarManager != null)
				toolBarManager.Visible = true;
			UpdateActionBars();
		}

		public virtual void Deactivate()
		{
			Deactivate(true);
		}

		/// <summary>
		/// Hides the contributions of these bars.
		/// </summary>
		public virtual void Deactivate(bool forceVisibility)
		{
			Active = false;
			if (menuManager != null)
				menuManager.Visible = false;
			if (toolBarManager != null)
				toolBarManager.Visible = false;
			UpdateActionBars();
		}

		#endregion

		#region Global action handlers

		public virtual void ClearGlobalActionHandlers()
		{
			if (actionHandlers != null)
			{
				actionHandlers.Clear();
				OnActionHandlersChanged(EventArgs.Empty);
			}
		}

		public virtual IAction GetGlobalActionHandler(string actionId)
		{
			return actionHandlers == null ? null : actionHandlers[actionId] as IAction;
		}

		public virtual void SetGlobalActionHandler(string actionId, IAction handler)
		{
			if (handler == null)
			{
				if (actionHandlers != null)
					actionHandlers.Remove(actionId);
			}
			else
			{
				if (actionHandlers == null)
					actionHandlers = new Hashtable();
				actionHandlers[actionId] = handler;
			}
			OnActionHandlersChanged(EventArgs.Empty);
		}

		/// <summary>
		/// The global action handlers set on these bars, keyed by action id.
		/// </summary>
		public virtual IDictionary GlobalActionHandlers
		{
			get { return actionHandlers; }
		}

		#endregion

		public virtual void UpdateActionBars()
		{
			if (parent != null)
				parent.UpdateActionBars();
		}

		public virtual void Dispose()
		{
			if (menuManager != null)
				menuManager.Clear();
			menuManager = null;
			if (toolBarManager != null)
				toolBarManager.Clear();
			toolBarManager = null;
			actionHandlers = null;
		}
	}
}
