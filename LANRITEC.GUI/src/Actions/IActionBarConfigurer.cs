using System;

using LANRITEC.GUI.Internal;

namespace LANRITEC.GUI.Actions 
{
	/// <summary>
	/// Interface to a view setup for the ActionBar. This will allow the framework to install or
	/// remove actions on top of the main window: menu, status bar, toolbar.
	/// </summary>
	public interface IActionBarConfigurer 
	{
		#region Properties
		/// <summary>
		/// Gets the menu manager of this page.
		/// </summary>
		IMenuManager MenuManager 
		{
			// The menu, tool and status bar managers of the main window.
			get;
		}

		/// <summary>
		/// Gets the tool manager of this page.
		/// </summary>
		ToolManager ToolManager 
		{
			get;
		}

		/// <summary>
		/// Gets the status line manager for this page.
		/// </summary>
		IStatusBarManager StatusBarManager 
		{
			get;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Adds a ToolBarManager to the current layout.
		/// </summary>
		/// <param name="id">The ToolBar identifier.</param>
		IToolBarManager AddToolBar( String id );

		/// <summary>
		/// Removes a ToolBarManager to the current layout.
		/// </summary>
		/// <param name="id">The unique toolbar id.</param>
		void RemoveToolBar( String id );

		/// <summary>
		/// Returns a given ToolBarManager.
		/// </summary>
		/// <param name="id">The ToolBar id.</param>
		IToolBarManager GetToolBar( String id );

		/// <summary>
		/// Adds a new group.
		/// </summary>
		/// <param name="toolBarMgr">A ToolBarManager instance.</param>
		/// <param name="id">An unique identifier.</param>
        /// <param name="asSeparator">Display group as a separator.</param>
        void AddToolBarGroup( IToolBarManager toolBarMgr, String id, bool asSeparator );

		/// <summary>
		/// Adds a new global action to the toolbar
		/// </summary>
		/// <param name="action">A subclass of <b>IAction</b> relying on 
		/// <code>PropertyChanged</code> listener mechanism to operate.</param>
		void RegisterGlobalAction(IAction action);

        /// <summary>
        /// Installs a composite control menu.
        /// </summary>
        /// <param name="menuItem">Action item with menu.</param>
        void AddToToolBarMenu( ActionItem menuItem );

        /// <summary>
        /// Adds the toolbar group used by editors.
        /// </summary>
        void AddEditorToolBarGroup();

        #endregion
    }
}
