using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Action bars for one action set. Its tool items live in a tool bar manager keyed by the
	/// action set id.
	/// </summary>
	public class ActionSetActionBars : ActionBars
	{
		// The actionSet ID of the receiver
		private string actionSetId;

		// Tool item bar
		private ToolItemToolBarManager toolItemToolBarManager;

		/**
		 * The adjunct/global contributions added so far. All of these
		 * contributions are also in the appropriate tool bar manager.
		 * This list contains objects of type IContributionItem
		 */
		private ArrayList adjunctContributions = new ArrayList();

		public ActionSetActionBars(IActionBars parent, string actionSetId) : base(parent)
		{
			this.actionSetId = actionSetId;
		}

		public string ActionSetId
		{
			get 
			{
				return actionSetId;
			}
		}

		internal void AddAdjunctContribution(ContributionItem item) 
		{
			adjunctContributions.Add(item);
		}

		protected override MenuManagerWrapper CreateMenuManagerWrapper(IMenuManager menuManager)
		{
			return new ActionSetMenuManager(menuManager, actionSetId);
		}

		/// <summary>
		/// No wrapper is made here. The ToolBarManager getter builds its manager the first time it
		/// is read.
		/// </summary>
		protected override ToolBarManagerWrapper CreateToolBarManagerWrapper(IToolBarManager toolbarManager)
		{
			// Do nothing
			// We will request when the ToolBarManager is displayed
			return null;
		}

		public override void Dispose()
		{
			base.Dispose();
			// Nothing to clean up if the tool bar was never requested.
			if (toolItemToolBarManager == null)
				return;

			// Remove all objects from the tool item bar manager
			IContributionItem[] items = toolItemToolBarManager.Items;
		
			foreach (IContributionItem item in items)
			{	
				// Pull it out of the tool bar
				if (item is PluginActionToolItem)				
				{
                    PluginActionToolItem tool = (PluginActionToolItem) item;
					// The manager may have been found already existing under this id, so only tool
					// items tagged with this set are removed.
					if (tool.ActionSetId.Equals(actionSetId))
					{
						toolItemToolBarManager.Remove(item);
					}
				}
			}

			// Dispose of adjunct contributions
			ToolItemToolBarManager toolBarManager;
			foreach (ContributionItem contribution in adjunctContributions)
			{
				toolBarManager = contribution.Parent as ToolItemToolBarManager;
				if (toolBarManager != null)
				{
					toolBarManager.Remove(contribution);
					// A tool item left with nothing to display marks its parent dirty so the
					// parent is refreshed.
					if (toolBarManager.ToolItem != null && !toolBarManager.ToolItem.HasDisplayableItems)
						toolBarManager.ParentManager.Dirty = true;
				}
			}
			// Clear the list
			adjunctContributions = new ArrayList();

			// See if the tool bar is empty now. If so, mark its parent dirty.
			if (toolItemToolBarManager.ToolItem != null && !toolItemToolBarManager.ToolItem.HasDisplayableItems)
				toolItemToolBarManager.ParentManager.Dirty = true;
		}

		public override IToolBarManager ToolBarManager
		{
			get
			{
				// Returns null while the parent has no tool bar manager.
				IToolBarManager toolBarManager = Parent.ToolBarManager;
				if (toolBarManager == null)
				{
					return null;
				}
				// Get the contribution item that handles the tool item. 
                // If not found then create one.
				if (toolItemToolBarManager == null)
				{					
					// Assumes the parent's manager is a ToolManager. Any other type throws
					// InvalidCastException.
					ToolManager toolManager = (ToolManager) toolBarManager;
					// Reuses an existing tool item registered under the same id.
					IContributionItem contributionItem = toolManager.Find(actionSetId);
					if (contributionItem != null)
					{
						toolItemToolBarManager = ((ToolContributionItem) contributionItem).ToolBarManager;
					}
					else
					{
						toolItemToolBarManager = new ToolItemToolBarManager(actionSetId);
						ToolContributionItem wrapper = new ToolContributionItem(toolManager, toolItemToolBarManager, actionSetId);
						// A new manager starts visible only if this set is active.
						toolItemToolBarManager.Visible = Active;
					}
				}
				return toolItemToolBarManager;
			}
		}

		protected override bool Active
		{
			get
			{
				return base.Active;
			}
			set
			{			
				// Once created, the tool bar's visibility follows Active.
				base.Active = value;
				if (toolItemToolBarManager != null)
					toolItemToolBarManager.Visible = value;
			}
		}
	}
}
