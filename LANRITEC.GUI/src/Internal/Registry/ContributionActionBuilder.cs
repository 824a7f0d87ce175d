/*
 * Reads plugin registry elements for one contribution tag and an optional target id. Each matching
 * element becomes a BasicContribution that collects its menu elements and created actions into
 * cache. ReadContributions must run before Contribute, which then adds every cached contribution
 * to a menu manager and a toolbar manager. Subclasses supply the concrete actions through
 * CreateAction and may replace the contribution type.
 */
using System;
using System.Collections;

using LANRITEC.GUI.Actions;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

using Action = LANRITEC.GUI.Actions.Action;

namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// Summary description for ContributionActionBuilder.
	/// </summary>
	internal abstract class ContributionActionBuilder : RegistryReader
	{
		public const string tagMenu = "menu";
		public const string tagAction = "action";
		public const string tagGroup = "group";
		public const string tagFilter = "filter";
		public const string tagVisibility = "visibility";
		public const string tagEnablement = "enablement";
		public const string tagSelection = "selection";
		public const string attTargetId = "target-id";
		public const string attId = "id";
		public const string attName = "name";
		public const string attEnablesFor = "enablesFor";
		public const string attPath = "path";
		public const string attSeparator = "separator";

		protected string targetId;
		protected string targetContributionTag;
		/// <summary>
		/// The contribution being filled while a matching element's children are read. It is null
		/// between matching elements.
		/// </summary>
		protected BasicContribution contribution;
		/// <summary>
		/// Stays null until a matching element is found. Contribute does nothing while it is null.
		/// </summary>
		protected ArrayList cache;

		/// <summary>
		/// Called for each action child of a matching element, so subclasses choose the concrete
		/// Action type.
		/// </summary>
		protected abstract Action CreateAction(IConfigurationElement element);
		
		/// <summary>
		/// Contribute the actions to the given menu and toolbar.
		/// </summary>
		/// <param name="menu">The menu manager.</param>
		/// <param name="toolbar">The toolbar manager.</param>
		/// <param name="appendIfMissing">Create any missing menu or group manager.</param>
		public void Contribute(IMenuManager menu, ToolBarManager toolbar, bool appendIfMissing)
		{
			if (cache == null)
				return;
			for (int i = 0; i < cache.Count; ++i)
			{
				BasicContribution basicContribution = cache[i] as BasicContribution;
				// The single appendIfMissing flag governs both the menu side and the toolbar side.
				basicContribution.Contribute(menu, appendIfMissing, toolbar, appendIfMissing);
			}
		}
		
		/// <summary>
		/// Called once per matching contribution element before its children are read.
		/// </summary>
		protected virtual BasicContribution CreateContribution()
		{
			return new BasicContribution();
		}
		
		protected string GetTargetID(IConfigurationElement element)
		{
			string targetID = element.GetAttribute(attTargetId);
			// An element without target-id gets "???", so it matches only a target id of "???".
			return targetID != null ? targetID : "???";
		}
		
		protected void ReadContributions(string id, string tag, string extensionPoint)
		{
			// Clears the results of any earlier read so they do not mix with this one.
			cache = null;
			contribution = null;
			targetId = id;
			targetContributionTag = tag;

			// Results arrive through the ReadElement override, which fills cache.
			ReadRegistry(LANRITEC.Core.Runtime.Platform.PluginRegistry, "LANRITEC.GUI", extensionPoint);
		}
		
		protected override bool ReadElement(IConfigurationElement element)
		{
			string tagName = element.Name;
            if (tagName.Equals("objectContribution")) 
            {
				// Accepted as handled, but nothing is recorded for it.
				return true;
			} 
			else if (tagName.Equals(targetContributionTag)) 
            {
				// With a null targetId, every element with the contribution tag is accepted.
				if (targetId != null) 
                {
					string elementTargetId = GetTargetID(element);
					if (elementTargetId == null || !elementTargetId.Equals(targetId)) 
                    {
						// A non-matching element is reported as handled and its children are never
						// read.
						return true;
					}
				}
				contribution = CreateContribution();
				// Menu and action children come back through ReadElement, which adds them to the
				// current contribution.
				ReadElementChildren(element);
				if (cache == null) {
					cache = new ArrayList();
				}
				cache.Add(contribution);
				contribution = null;
				return true;
			} 
			else if (tagName.Equals(tagMenu)) 
            {
                contribution.AddMenu(element);
				return true;
			} 
			else if (tagName.Equals(tagAction)) 
            {
				contribution.AddAction(CreateAction(element));
				return true;
			} 
			// Unknown tags return false, so the caller or a subclass can deal with them.
			return false;
		}
		
		/// <summary>
		/// Keeps menu elements as raw configuration and actions as created objects. Contribute adds
		/// menus before actions so that actions can target the submenus and groups the menus
		/// create.
		/// </summary>
		protected internal class BasicContribution
		{
            protected internal ArrayList menus;
            protected internal ArrayList actions;

			/// <summary>
			/// Creates a basic contribution.
			/// </summary>
			public BasicContribution()
			{
			}
			
			public void AddMenu(IConfigurationElement element)
			{
				if (menus == null)
					menus = new ArrayList();
				menus.Add(element);
			}
			
			public void AddAction(Action action)
			{
                if (actions == null)
				    actions = new ArrayList();
                actions.Add(action);
			}
			
			public virtual void Contribute(IMenuManager menu, bool menuAppendIfMissing, IToolBarManager toolbar, bool toolAppendIfMissing)
			{
				// Menus are only contributed when a menu manager is given. Actions go to each
				// manager that is non-null.
				if (menus != null && menu != null)
				{                    
					for (int i = 0; i < menus.Count; ++i)
					{
						IConfigurationElement menuElement = (IConfigurationElement)menus[i];
						ContributeMenu(menuElement, menu, menuAppendIfMissing);
					}
				}
				if (actions != null)
				{                    
					for (int i = 0; i < actions.Count; ++i)
					{
						Action action = actions[i] as Action;
						if (menu != null)
							ContributeMenuAction(action, menu, menuAppendIfMissing);
						if (toolbar != null)
							ContributeToolbarAction(action, toolbar, toolAppendIfMissing);
					}
				}
			}
			
			internal virtual void ContributeMenu(IConfigurationElement menuElement, IMenuManager mng, bool appendIfMissing)
			{
				string id = menuElement.GetAttribute(attId);
				string label = menuElement.GetAttribute(attName);
                string path = menuElement.GetAttribute(attPath);

				if (label == null)
				{
					GUIPlugin.Log("Invalid Menu Extension (label == null): " + id); //$NON-NLS-1$
					return;
				}
                
				string menuPath = null;
				if (path != null)
				{
					// The last segment names the group and the rest is the parent path. For
					// example, "file/new/top" gives parent path "file/new" and group "top". "top"
					// alone gives group "top" and uses mng itself as the parent.
					int loc = path.LastIndexOf("/"); //$NON-NLS-1$
					if (loc == -1)
					{
						menuPath = path;
						path = null;
					}
					else
					{
						menuPath = path.Substring(loc + 1);
						path = path.Substring(0, loc);
					}
				}
				
				// Find the group that should hold the new menu
				IMenuManager parentMenu = mng;
				if (path != null)
				{
					// We've got a path, is it valid?
					parentMenu = mng.FindMenuUsingPath(path);
					if (parentMenu == null)
					{
						GUIPlugin.Log("Invalid Menu Extension (menuPath is invalid): " + id); //$NON-NLS-1$
						return;
					}
				}
				
				// Get the menu insert location
				if (menuPath == null || menuPath == string.Empty)
					menuPath = "Additions";
				
				// Verify that the group exists
				IContributionItem item = parentMenu.Find(menuPath);
				if (item == null)
				{
					// With appendIfMissing, a group missing from the parent is created with
					// separators instead of rejecting the menu.
					if (appendIfMissing)
						AddGroup(parentMenu, menuPath, true);
					else
					{
						GUIPlugin.Log("Invalid Menu Extension (Group is invalid): " + id); //$NON-NLS-1$
						return;
					}
				}
				
				// Does it already exist?  
				IMenuManager newMenuManager = parentMenu.FindMenuUsingPath(id);
				// An existing menu with this id is reused, so several contributions to the same
				// menu merge into it.
				if (newMenuManager == null)
				{
					newMenuManager = new MenuManager(id, label);
					AppendToGroup(parentMenu, menuPath, newMenuManager);
				}
				// Locate the insert point
				newMenuManager = parentMenu.FindMenuUsingPath(id);
				if (newMenuManager == null)
				{
					GUIPlugin.Log("Could not find new menu: " + id); //$NON-NLS-1$
					return;
				}
				IConfigurationElement[] children = menuElement.Children;
				for (int i = 0; i < children.Length; ++i)
				{
					string tagName = children[i].Name;
					// Only group children are handled here. Other child tags are ignored.
					if (tagName.Equals(tagGroup))
					{
						ContributeGroup(newMenuManager, children[i]);
					}
				}
				// insert marker
				IContributionItem markerItem = newMenuManager.Find("Additions");
				// Guarantees an "Additions" group, so actions with no group can still be placed in
				// this menu.
				if (markerItem == null)
					newMenuManager.Add(new GroupMarkerItem("Additions"));
			}
			
			internal virtual void ContributeMenuAction(Action action, IMenuManager menu, bool appendIfMissing)
			{
				string menuPath = action.MenuPath;
				string menuGroup = action.MenuGroup;
				// An action with neither a menu path nor a menu group is not put in any menu.
				if (null == menuPath && null == menuGroup)
					return;
				
				IMenuManager subMenu = menu;
				if (menuPath != null)
				{
					subMenu = subMenu.FindMenuUsingPath(menuPath);
					if (subMenu == null)
					{
						GUIPlugin.Log("Invalid Menu Extension (menuPath is invalid): " + action.Identifier); //$NON-NLS-1$
						return;
					}
				}
				// A null or empty group maps to "Additions".
				if (menuGroup == null || menuGroup == string.Empty)
					menuGroup = "Additions";
				

				// Verify that the group exists
				IContributionItem holdingGroup = subMenu.Find(menuGroup);
				if (holdingGroup == null)
				{
					if (appendIfMissing)
						AddGroup(subMenu, menuGroup, true);
					else
					{
						GUIPlugin.Log("Invalid Menu Extension (Group is invalid): " + action.Identifier); //$NON-NLS-1$
						return;
					}
				}
				
				try
				{
					AppendToGroup(subMenu, menuGroup, action);
				}
				catch(ArgumentException)
				{
					GUIPlugin.Log("Invalid Menu Extension (Group is missing): " + action.Identifier); //$NON-NLS-1$
				}
			}
			
			protected virtual void ContributeGroup(IMenuManager menu, IConfigurationElement element)
			{
				string name = element.GetAttribute(attId);
				string attsepcontribute = element.GetAttribute(attSeparator);
                // A separator is used only when the attribute equals Action.trueValue. A missing
                // attribute means no separator.
                bool sep = null != attsepcontribute ? attsepcontribute.Equals(Action.trueValue) : false;
				
				if (name == null || name == string.Empty)
					return;
				
				
				// insert new group
				IContributionItem group = menu.Find(name);
				// An existing group with this name is kept, and no duplicate is inserted.
				if (group != null)
					return;
				InsertMenuGroup(menu, new GroupMarkerItem(name, sep));
			}
			
			protected virtual void ContributeToolbarAction(Action action, IToolBarManager toolbar, bool appendIfMissing)
			{
				string toolbarId = action.ToolbarId;
				string toolbarGroupId = action.ToolbarGroupId;
				// An action with neither a toolbar id nor a toolbar group is not put on any
				// toolbar.
				if (null == toolbarId && null == toolbarGroupId)
					return;
				
				// A null or empty group maps to "Additions".
				if (toolbarGroupId == null || toolbarGroupId == string.Empty)
					toolbarGroupId = "Additions";
				
				// Verify that the group exists
				IContributionItem holdingGroup = toolbar.Find(toolbarGroupId);
				if (holdingGroup == null)
				{
					if (appendIfMissing)
					{
						AddGroup(toolbar, toolbarGroupId, true);
					}
					else
					{
						GUIPlugin.Log("Invalid Toolbar Extension (Group is invalid): " + action.Identifier); //$NON-NLS-1$
						return;
					}
				}
				
				try
				{
					AppendToGroup(toolbar, toolbarGroupId, action);
				}
				catch(ArgumentException)
				{
					GUIPlugin.Log("Invalid Toolbar Extension (Group is missing): " + action.Identifier); //$NON-NLS-1$
				}
			}

			protected virtual void InsertMenuGroup(IMenuManager menu, GroupMarkerItem group)
			{
				menu.Add(group);
			}

			protected virtual void AppendToGroup(IContributionManager mgr, string refId, Action action)
			{
				// Wraps the action in an ActionItem so it goes through the same duplicate check as
				// other items.
				AppendToGroup(mgr, refId, new ActionItem(action));
			}
			
			protected virtual void AppendToGroup(IContributionManager mgr, string refId, IContributionItem item)
			{
				// make sure that there is no matching item already there
				// if there is, we just drop the new one in 
				// favour of the existing one
				if (mgr.Find(item.Identifier) == null)
					mgr.AppendToGroup(refId, item);
			}

			/// <summary>
			/// Add a group within the manager.
			/// </summary>
			/// <param name="mgr">The manager to add to.</param>
			/// <param name="name">The name of the group.</param>
			/// <param name="sep">true if separators are to be created.</param>
			protected virtual void AddGroup(IContributionManager mgr, string name, bool sep)
			{
				mgr.Add(new GroupMarkerItem(name, sep));
			}
		}
	}
}
