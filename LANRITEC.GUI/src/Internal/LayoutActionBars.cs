/*
 * Presents a workbench layout's tool, menu and status bar managers as IActionBars by forwarding
 * each property to the layout. ToolBarManager returns the layout's ToolManager object.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Internal
{
	internal class LayoutActionBars : IActionBars
	{
		private DefaultWorkbenchLayout layout;

		public LayoutActionBars(DefaultWorkbenchLayout layout)
		{
			this.layout = layout;
		}

		public ToolManager ToolManager
		{
			get
			{
				return layout.ToolManager;
			}
		}

		public IMenuManager MenuManager
		{
			get
			{
				return layout.MenuManager;
			}
		}

		public IStatusBarManager StatusBarManager
		{
			get
			{
				return layout.StatusBarManager;
			}
		}

		public IToolBarManager ToolBarManager
		{
			get
			{
				return layout.ToolManager;
			}
		}

		public void ClearGlobalActionHandlers()
		{
		}

		public IAction GetGlobalActionHandler(string actionId)
		{
			return null;
		}

		public void SetGlobalActionHandler(string actionId, IAction handler)
		{
		}

		public void UpdateActionBars()
		{
			// Delegates the refresh to the layout.
			layout.UpdateActionBars();
		}
	}
}
