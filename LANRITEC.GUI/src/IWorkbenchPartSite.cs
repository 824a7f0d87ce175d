using System;

using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI 
{
	/// <summary>
	/// Interface to an IWorkbenchPart's site. Plugins cannot implement this interface but can query the 
	/// *concrete* type regardless if the original type is an IView or an IEditor.
	/// </summary>
	public interface IWorkbenchPartSite 
	{
        #region Properties
        /// <summary>
        /// Identifier, registered name and plugin id of the part.
        /// </summary>
        String Identifier { get; }
        String RegisteredName { get; }
        String PluginId { get; }

		/// <summary>
		/// Layout where this part was placed. If part has been closed then this will be null.
		/// </summary>
		IWorkbenchLayout WorkbenchLayout { get; }
        
		/// <summary>
		/// The provider whose selection this part publishes.
		/// </summary>
		ISelectionProvider SelectionProvider { get; set; }
        #endregion
		
		#region Methods
		/// <summary>
		/// Returns the global action for the given action id, or null if none.
		/// </summary>
		/// <param name="actionIdentifier">The action identifier to fetch</param>
		IAction GetGlobalAction( String actionIdentifier );
		
		/// <summary>
		/// Register the MenuManager with the SelectionProvider for the given menuId. 
		/// </summary>
        void RegisterContextMenu(String menuId, MenuManager menuManager, ISelectionProvider selectionProvider);

		/// <summary>
		/// Register the MenuManager with the SelectionProvider for the default menuId (the part's ID).
		/// </summary>
        void RegisterContextMenu(MenuManager menuManager, ISelectionProvider selectionProvider);
		#endregion
	}
}
