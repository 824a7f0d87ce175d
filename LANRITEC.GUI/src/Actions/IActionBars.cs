using System;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Interface to various working areas in a view. This will allow the framework to call the actions
	/// defined by a plugin.
	/// </summary>
	public interface IActionBars
	{
		#region Properties
		/// <summary>
		/// Gets the menu manager.
		/// </summary>
		IMenuManager MenuManager 
		{
			// The menu, status bar and toolbar managers for this part.
			get;
		}

		/// <summary>
		/// Gets the status line manager.
		/// </summary>
		IStatusBarManager StatusBarManager 
		{
			get;
		}

		/// <summary>
		/// Returns the toolbar manager associated with the current layout
		/// </summary>
		IToolBarManager ToolBarManager 
		{
			get;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Remove all global actions.
		/// </summary>
		void ClearGlobalActionHandlers();
	
		/// <summary>
		/// Returns an action.
		/// </summary>
		/// <param name="actionId">The action's unique identifier.</param>
		/// <returns>The action with actionID, null if not found.</returns>
		IAction GetGlobalActionHandler(String actionId);

		/// <summary>
		/// Sets actions globally accepting any listeners.
		/// </summary>
		/// <param name="actionId">The action identifier</param>
		/// <param name="handler">An instance of any class that implements IAction.</param>
		void SetGlobalActionHandler(String actionId, IAction handler);

		/// <summary>
		/// Updates the ActionBar's actions in case multiple <code>ActionBarAdvisors</code> contributed one
		/// of this advisor's actions.
		/// </summary>
		void UpdateActionBars();
		#endregion
	}
}
