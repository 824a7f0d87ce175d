/*
 * Turns one action set's configuration element into menu and toolbar items. The inherited
 * ReadElements call fills cache with ActionSetContribution objects from CreateContribution and
 * creates LayoutPluginActions through CreateAction, which also registers each action with the set.
 * Each contribution then adds its menus and actions to the set's bars. A toolbar action aimed at
 * another valid toolbar is deferred as an adjunct action and placed in a later pass. Group
 * markers, separators and tool items are kept in order of their set ids, compared as strings,
 * starting after an "Additions" item.
 */
namespace LANRITEC.GUI.Internal
{
	using System.Collections;

	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Registry;
	using LANRITEC.GUI.Actions;
	using LANRITEC.GUI.Plugin;
	using LANRITEC.GUI.Resources;
	using LANRITEC.GUI.Internal.Registry;


	
	class PluginActionSetBuilder : ContributionActionBuilder {
		public const string tagActionSet = "actionSet";
		private PluginActionSet actionSet;
		private IWorkbenchLayout layout;
		/// <summary>
		/// Contributions that deferred at least one toolbar action; their adjunct actions are
		/// placed after reading, by ProcessAdjunctContributions or at the end of
		/// BuildMenuAndToolBarStructure.
		/// </summary>
		private ArrayList adjunctContributions;

		class ActionSetContribution : BasicContribution {
			private string actionSetId;
			private LANRITEC.GUI.Workbench.LayoutBase layout;
			/// <summary>
			/// Actions whose toolbar belongs to another tool item, collected by
			/// ContributeToolAction and placed by ContributeAdjunctToolAction.
			/// </summary>
			internal ArrayList adjunctActions;
			
			/*
			 * @param id - the action set id
             * @param layout - the owner
			 */
			public ActionSetContribution(string id, IWorkbenchLayout layout) {
				adjunctActions = new ArrayList();
				actionSetId = id;
				// The argument is cast to DefaultWorkbenchLayout, so any other IWorkbenchLayout
				// implementation throws InvalidCastException.
				this.layout = (LANRITEC.GUI.Workbench.DefaultWorkbenchLayout)layout;
			}

			public virtual bool AdjunctContributor 
			{
				get {
					return adjunctActions.Count > 0;
				}
			}

			protected override void AddGroup(IContributionManager manager, string name, bool separator) {
				// The new separator, tagged with this set's id, goes after the last item in the
				// Additions block whose set id sorts strictly before this one. If no Additions
				// item exists, it is appended at the end.
				IContributionItem itemMarker = FindInsertionPoint("Additions", actionSetId, manager, true);
				ActionSetSeparator sep = new ActionSetSeparator(name, actionSetId);
				if (itemMarker == null) {
					manager.Add(sep);
				} else {
					manager.InsertAfter(itemMarker.Identifier, sep);
				}
			}
	
			public virtual void Contribute(IActionBars bars, bool menuAppendIfMissing, bool toolAppendIfMissing) {
				IMenuManager menu = bars.MenuManager;
				IToolBarManager tool = bars.ToolBarManager;

				if (menus != null) 
				{
					if (menu != null) 
					{
						foreach(IConfigurationElement e in menus)
							ContributeMenu(e, menu, menuAppendIfMissing);
					}
				}

				// Through a ToolItemToolBarManager, actions become tool items via
				// ContributeToolAction; any other toolbar manager gets plain toolbar
				// contributions.
				bool isToolWorkbook = tool == null? false : tool is ToolItemToolBarManager;

				if (actions != null) 
				{
					foreach(Action action in actions) 
					{
						if (menu != null)
							ContributeMenuAction(action, menu, menuAppendIfMissing);
						if (tool != null)
						{
							if (isToolWorkbook)
							{
							    ContributeToolAction(action, bars as ActionSetActionBars);
							}
							else
							{
							    ContributeToolbarAction(action, tool, toolAppendIfMissing);
							}
						}
					}
				}
			}

			/// <summary>
			/// Places a deferred action on a toolbar owned by another tool item. The item is first
			/// recorded with this set's bars. If the target ToolContributionItem is missing, it is
			/// created, made visible and inserted at the sorted insertion point. The action then
			/// goes into an adjunct group tagged with this set's id.
			/// </summary>
			internal virtual void ContributeAdjunctToolAction(Action action, ActionSetActionBars bars) {
				string toolbarId = action.ToolbarId;
				string toolGroupId = action.ToolbarGroupId;
				string actionSetId = bars.ActionSetId;
				ToolManager mgr = ((ToolItemToolBarManager)bars.ToolBarManager).ParentManager;
				PluginAction pluginAction = action as PluginAction;
                PluginActionToolItem item = new PluginActionToolItem(pluginAction);
				bars.AddAdjunctContribution(item);
				ToolItemToolBarManager bar;
				ToolContributionItem citem = (ToolContributionItem) mgr.Find(toolbarId);
				if (citem == null) {
					citem = new ToolContributionItem(mgr, toolbarId);
					citem.Visible = true;
					IContributionItem itemMarker = FindToolItemInsertionPoint(toolbarId,mgr);
					if (itemMarker == null) {
						mgr.Add(citem);
					} else {
						mgr.InsertAfter(itemMarker.Identifier, citem);
					}
				} 
				bar = citem.ToolBarManager;
				IContributionItem gItem = bar.Find(toolGroupId);
				if (gItem == null) {
					bar.AddAdjunctGroup(toolGroupId, actionSetId);
				}
				bar.AddAdjunctItemToGroup(toolGroupId, actionSetId, item);
			}
			
			protected internal virtual void ContributeToolAction(Action action, ActionSetActionBars bars) {
				string toolbarId = action.ToolbarId;
				string toolGroupId = action.ToolbarGroupId;
				// An action with neither a toolbar id nor a group id gets no tool item.
				if (toolbarId == null && toolGroupId == null) {
					return;
				}
				string actionSetId = bars.ActionSetId;
				ToolManager mgr = ((ToolItemToolBarManager)bars.ToolBarManager).ParentManager;
				if (toolbarId == null || toolbarId == string.Empty) {
					toolbarId = actionSetId;
				}
				// A foreign toolbar id that the ToolManager accepts defers the action as an
				// adjunct. An invalid one falls back to this set's own toolbar.
				if (!toolbarId.Equals(actionSetId)) {
					if (!mgr.IsValidToolItemId(toolbarId, layout)) {
						toolbarId = actionSetId;
					} else {
						adjunctActions.Add(action);
						return;
					}
				}
				PluginAction pluginAction = action as PluginAction;
                PluginActionToolItem item = new PluginActionToolItem(pluginAction);
				ToolItemToolBarManager bar;
				// At this point toolbarId equals actionSetId, so this lookup finds this set's own
				// tool item if it has already been added.
				ToolContributionItem citem = mgr.Find(toolbarId) as ToolContributionItem;
				if (citem == null) {
					// On first use, the tool item belonging to this set's own
					// ToolItemToolBarManager is made visible and inserted in sorted position.
					bar = (ToolItemToolBarManager) bars.ToolBarManager;
					citem = bar.ToolItem;
					citem.Visible = true;
					IContributionItem itemMarker = FindToolItemInsertionPoint(toolbarId,mgr);
					if (itemMarker == null) {
						mgr.Add(citem);
					} else {
						mgr.InsertAfter(itemMarker.Identifier, citem);
					}
				} 
				bar = citem.ToolBarManager;
				IContributionItem gItem = bar.Find(toolGroupId);
				if (gItem == null) {
					// A missing group is created as a base group before the item is added to it.
					bar.AddBaseGroup(toolGroupId, true);
				}
				bar.AddBaseItemToGroup(toolGroupId, item);
			}
	
			/// <summary>
			/// Keeps group markers sorted by set id. A marker is inserted before the first
			/// separator or group marker of a set whose id sorts after this one. For example, with
			/// markers for "a" and "c", a marker for "b" goes before "c". A null set id or no later
			/// set means the marker is appended.
			/// </summary>
			protected override void InsertMenuGroup(IMenuManager menu, GroupMarkerItem marker) {
				if (actionSetId != null) 
				{
					IContributionItem[] items = menu.Items;
					for (int i = 0; i < items.Length; i++) 
					{
						IContributionItem item = items[i];

						if (item.Separator || item.IsGroupMarker) 
						{
							if (item is IActionSetContributionItem) 
							{
								string otherId = (item as IActionSetContributionItem).ActionSetId;
								if (actionSetId.CompareTo(otherId) < 0) 
								{
									menu.InsertBefore(item.Identifier, marker);
									return;
								}
							}
						}
					}
				}
				menu.Add(marker);
			} 

			/// <summary>
			/// Finds the first tool item whose toolbar contains "Additions" and returns null if
			/// there is none. From there it walks forward and stops at a workbench tool item or at
			/// an id that sorts at or after sortId. For example, with items [main, b.tb, d.tb] and
			/// sortId "c.tb", it stops at d.tb and returns b.tb, so the new item goes after b.tb.
			/// </summary>
			public virtual IContributionItem FindToolItemInsertionPoint(string sortId, ToolManager manager) {
				IContributionItem[] items = manager.Items;
				string additionsId = "Additions";
				int i = 0;
				while (i < items.Length) {
					ToolContributionItem item = items[i] as ToolContributionItem;
					IContributionItem found = item.ToolBarManager.Find(additionsId);
					if (found != null) {
						break;
					}
					i++;
				}
				if (!(i < items.Length)) 
                    return null;
	
				for (int j = i + 1; j < items.Length; j++) {
					ToolContributionItem item = items[j] as ToolContributionItem;
					string identifier = item.Identifier;
					// first look for the 'known' places it should go.
					if (layout != null && layout.IsWorkbenchToolItemId(identifier)) {
						break;
					}
					if (sortId != null && sortId.CompareTo(identifier) < 1)
						break;
					i = j;
				}
				return items[i];
			}

			/// <summary>
			/// Inserts after the last item of the refId block that sorts before this set. A missing
			/// refId is only logged, and the item is not added.
			/// </summary>
			protected virtual	void InsertAfter(IContributionManager manager, string refId, IContributionItem item) {
				IContributionItem itemMarker = PluginActionSetBuilder.FindInsertionPoint(refId, actionSetId, manager, true);
				if (itemMarker != null) {
					manager.InsertAfter(itemMarker.Identifier, item);
				} else {
					GUIPlugin.Log("Reference item " + refId + " not found for action " + item.Identifier);
				}
			}
		}

        public PluginActionSetBuilder()
        {
			adjunctContributions = new ArrayList();
		}

		/// <summary>
		/// Handles a single set from start to finish: it resets the inherited parse state, reads,
		/// contributes everything with append-if-missing on, then places adjunct actions at once.
		/// </summary>
		public virtual void BuildMenuAndToolBarStructure(PluginActionSet actionSet, IWorkbenchLayout layout) 
		{
			this.actionSet = actionSet;
			this.layout = layout;
			// Clearing state left by an earlier read makes ReadElements start a new cache for this
			// set.
			cache = null;
			contribution = null;
			targetId = null;

			targetContributionTag = PluginActionSetBuilder.tagActionSet;
			ReadElements(new IConfigurationElement [] {actionSet.ConfigElement});

			if (cache != null) 
			{
				foreach(ActionSetContribution contrib in cache) 
				{
					contrib.Contribute(actionSet.Bars, true, true);
					if (contrib.AdjunctContributor)
						adjunctContributions.Add(contrib);
				}
			}

			// Adjunct actions are placed only after every contribution of this set has added its
			// own items.
			foreach(ActionSetContribution adjunctContribution in adjunctContributions) 
			{
				ActionSetActionBars bars = actionSet.Bars;
				foreach(Action action in adjunctContribution.adjunctActions)
					adjunctContribution.ContributeAdjunctToolAction(action, bars);
			}
		}
		
		/// <summary>
		/// Each action is tagged with the set id and registered with the set, so
		/// PluginActionSet.Dispose disposes it.
		/// </summary>
		protected override Action CreateAction(IConfigurationElement element) 
		{
			LayoutPluginAction action = new LayoutPluginAction(element, layout);
			action.ActionSetId = actionSet.Desc.Identifier;
			actionSet.AddPluginAction(action);
			return action;
		}

		protected override BasicContribution CreateContribution() 
		{
			return new ActionSetContribution(actionSet.Desc.Identifier, layout);
		}

		/// <summary>
		/// Finds the item after which a new entry belongs in the block that starts at startId; it
		/// returns null if startId is absent. The walk stops at a separator, a group marker, any
		/// item that is not an action-set item, or an action-set item whose id sorts too late. With
		/// startVsEnd true, the entry goes before items with an equal id; with false, it goes after
		/// them.
		/// </summary>
		public static IContributionItem FindInsertionPoint(string startId, string sortId, IContributionManager manager, bool startVsEnd) 
		{
			IContributionItem[] items = manager.Items;
			int i = 0;
			while (i < items.Length) {
				if (startId.Equals(items[i].Identifier)) {
					break;
				}
				i++;
			}
			if (!(i < items.Length)) 
				return null;
			int startIndex = 0;
			if (startVsEnd) 
				startIndex = 1;
			for (int j = i + 1; j < items.Length; j++) 
			{
				IContributionItem item = items[j];
				if (item.Separator || item.IsGroupMarker) 
				{			
					break;
				}
				if (item is IActionSetContributionItem) 
				{
					if (sortId != null) 
					{
						string identifier = (item as IActionSetContributionItem).ActionSetId;
						if (sortId.CompareTo(identifier) < startIndex) {
							break;
						}
					}
					i = j;
				} 
				else
					break;
			}
			return items[i] ;
		}

		/// <summary>
        /// Contribute all plugin actions found in the Plugin Container.
        /// This assumes plugins have not invoked their ActionDelegates.
		/// </summary>
		public static void ProcessActionSets(ArrayList pluginActionSets, LANRITEC.GUI.Workbench.LayoutBase layout) {
			// Every set is read and contributes its own items before any adjunct action is placed.
			// The insertion-point search therefore sees all contributed tool items, whatever the
			// order of the list.
			PluginActionSetBuilder[] builder = new PluginActionSetBuilder[pluginActionSets.Count];
			int i = 0;

			foreach(PluginActionSet set in pluginActionSets)
			{
				PluginActionSetBuilder b = new PluginActionSetBuilder();
				b.ReadActionExtensions(set, layout);
				builder[i++] = b;
			}

			foreach(PluginActionSetBuilder contribBuilder in builder)
				contribBuilder.ProcessAdjunctContributions();
		}
		
		protected virtual void ProcessAdjunctContributions()
		{
			foreach(ActionSetContribution contribution in adjunctContributions) 
			{
				ActionSetActionBars bars = actionSet.Bars;
				foreach(Action action in contribution.adjunctActions)
					contribution.ContributeAdjunctToolAction(action, bars);
			}
		}
		
		/// <summary>
		/// Same reading as BuildMenuAndToolBarStructure, but adjunct actions are left for
		/// ProcessAdjunctContributions.
		/// </summary>
		protected internal virtual void ReadActionExtensions(PluginActionSet actionSet, IWorkbenchLayout layout) {
			this.actionSet = actionSet;
			this.layout = layout;
			cache = null;
			contribution = null;
			targetId = null;
			targetContributionTag = tagActionSet;

			ReadElements(new IConfigurationElement [] {actionSet.ConfigElement});

			// A null cache means ReadElements produced no contributions, which is logged with the
			// set id.
			if (cache != null) {
				foreach(ActionSetContribution contrib in cache) {
					contrib.Contribute(actionSet.Bars, true, true);
					if (contrib.AdjunctContributor)
						adjunctContributions.Add(contrib);
				}
			}
            else
                GUIPlugin.Log("Action Set is empty: " + actionSet.Desc.Identifier);
		}
	}
}
