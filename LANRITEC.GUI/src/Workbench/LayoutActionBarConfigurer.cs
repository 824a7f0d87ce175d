//--------------------
// Namespace Usings
//--------------------
using System;
using System.Windows.Forms;
using System.Collections;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// Implemention of the action bar configurer for a workbench layout.
	/// </summary>
	/// <seealso cref="IActionBarConfigurer"/>
	internal class LayoutActionBarConfigurer : IActionBarConfigurer
	{
        /// <summary>
        /// Records the ids added by AddToolBar so that ContainsToolItem can answer for them.
        /// RemoveToolBar takes ids out of this list.
        /// </summary>
        ArrayList toolItemIds = new ArrayList(4);
		DefaultWorkbenchLayout layout = null;

		public LayoutActionBarConfigurer( DefaultWorkbenchLayout layout )
		{
			this.layout = layout;
		}

        #region IActionBarConfigurer Members

        /// <summary>
        /// This and the next two properties read the layout on every access, so they follow any
        /// change to the layout's managers.
        /// </summary>
        public IMenuManager MenuManager
        {
            get { return layout.MenuManager; }
        }

        public IStatusBarManager StatusBarManager
        {
            get { return layout.StatusBarManager; }
        }

        public ToolManager ToolManager
        {
            get { return layout.ToolManager; }
        }

        /// <summary>
        /// A null or empty id throws ArgumentNullException. Otherwise the tool bar item is added to
        /// the tool manager, made visible and its id recorded. Adding the same id twice stores it
        /// twice, and each RemoveToolBar call removes only one copy.
        /// </summary>
        public IToolBarManager AddToolBar(string id)
        {
            if (id == null || id == String.Empty)
            {
                throw new ArgumentNullException("id");
            }

            ToolManager toolMgr = ToolManager;

            ToolContributionItem ci = new ToolContributionItem(toolMgr, id);
            toolMgr.Add(ci);
            ci.Visible = true;
            toolItemIds.Add(id);
            return ci.ToolBarManager;
        }

        public void RemoveToolBar(string id)
        {
            if (id == null || id == String.Empty)
            {
                throw new ArgumentNullException("id");
            }
            ToolManager toolMgr = ToolManager;
            toolMgr.Remove(id);
            toolItemIds.Remove(id);
        }

        /// <summary>
        /// Returns null when no item has the id, or when the item found is not a
        /// ToolContributionItem.
        /// </summary>
        public IToolBarManager GetToolBar(string id)
        {
            if (id == null || id == String.Empty)
            {
                throw new ArgumentNullException("id");
            }

            ToolManager toolMgr = ToolManager;
            ToolContributionItem item = toolMgr.Find(id) as ToolContributionItem;
            if (item != null)
            {
                return item.ToolBarManager;
            }

            return null;
        }

        public void AddToolBarGroup(IToolBarManager toolbarManager, string id, bool asSeparator)
        {
            if (id == null || id == String.Empty)
            {
                throw new ArgumentNullException("id");
            }

            // A null manager, or any manager that is not a ToolItemToolBarManager, throws
            // ArgumentNullException.
            if (!(toolbarManager is ToolItemToolBarManager))
            {
                throw new ArgumentNullException("toolbarManager");
            }

            (toolbarManager as ToolItemToolBarManager).AddBaseGroup(id, asSeparator);
        }

        /// <summary>
        /// The action is passed straight to the layout for registration.
        /// </summary>
        public void RegisterGlobalAction(IAction action)
        {
            layout.RegisterGlobalAction(action);
        }

        public void AddToToolBarMenu(ActionItem menuItem)
        {
        }
        
        public void AddEditorToolBarGroup()
        {
        }

        #endregion

        /// <summary>
        /// Only ids added through AddToolBar count here. A tool bar put into the ToolManager
        /// directly returns false.
        /// </summary>
        internal bool ContainsToolItem(string toolItemId)
        {
            return toolItemIds.Contains(toolItemId);
        }
    }
}
