//--------------------
// Namespace Usings
//--------------------
using System;
using System.Collections;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// <p>
	/// An editor menu manager tracks the contributions made by multiple
	/// contributors on behalf of an editor's menu, and synthesizes them into
	/// one add-on used to spearhead one menu on the main menu bar.
	/// </p>
	/// <p>
	/// Because each menu manager can have others chained to it with
	/// post-filling wrappers, we need to track the wrappers and ask for
	/// the full set of unique actions used by this editor's contributors.
	/// </p>
	/// </summary>
	public class EditorMenuManager : MenuManagerWrapper 
	{
		private ArrayList wrappers;
		private EditorMenuManagerOverrides overrides;
		private bool enabledAllowed = true;

		public EditorMenuManager(IMenuManager manager) : base(manager) 
		{
			overrides = new EditorMenuManagerOverrides(this);
		}

		public override IContributionManagerOverrides Overrides 
		{
			get 
			{
				return overrides;
			}
		}

		public override IContributionItem[] Items 
		{
			get 
			{
				// Items come from the wrapped parent manager, while the action walk below reads
				// base.Items.
				return base.ParentMenuManager.Items;
			}
		}

		/// <summary>
		/// Sets whether this manager allows its items' state to be updated.
		/// Disallowing enablement allows a menu to bulk-enable its items while
		/// this manager is visible.
		/// This is needed to match pre-3.0 behavior, that guaranteed action
		/// enablement was passed through to contributions.
		/// </summary>
		/// <param name="allowEnablement">
		/// <code>true</code> to allow enablement (default is allowed)
		/// </param>
		public virtual bool EnabledAllowed 
		{
			set 
			{
				// Returns early on no change, so items are not updated again and wrappers are not
				// walked.
				if (enabledAllowed == value)
				{
					return;
				}
				enabledAllowed = value;
				// propagate change downwards
				overrides.UpdateEnabledAllowed();
			}
		}

		public override void InsertAfter(string id, IContributionItem item) 
		{
			// The insertion point is looked up in the parent, and a missing reference item is
			// logged instead of thrown.
			IContributionItem refItem = PluginActionSetBuilder.FindInsertionPoint(id, null, ParentMenuManager, false);

			if(refItem != null)
				base.InsertAfter(refItem.Identifier, item);
			else
				Plugin.GUIPlugin.Log("Reference item " + id + " not found for action " + item.Identifier);
		}

		public override void PrependToGroup(string groupName, IContributionItem item) 
		{
			// Prepending is mapped to inserting after the group marker itself, which puts the item
			// at the head of the group.
			InsertAfter(groupName, item);
		}
		
		public virtual void SetVisible(bool visible, bool forceVisibility) 
		{
			if (visible) 
			{
				// A forced show turns enablement back on. A normal show keeps the menu visible but
				// lets overrides disable its items.
				if (forceVisibility) 
				{
					if (!enabledAllowed) 
						EnabledAllowed = true;
				} 
				else 
				{
					if (enabledAllowed) 
						EnabledAllowed = false;
				}
                
				if(!Visible)
					Visible = visible;
			} 
			else 
			{
				// Without force, a hide disables the items rather than removing the menu.
				if (forceVisibility) 
					Visible = false;
				else
					EnabledAllowed = false;
			}
		}

		protected override IMenuManager WrapMenu(IMenuManager menu) 
		{
			if(wrappers == null)
				wrappers = new ArrayList();

			// Each wrapped submenu becomes its own EditorMenuManager, so enablement and action
			// gathering reach the whole chain.
			EditorMenuManager result = new EditorMenuManager(menu);
			wrappers.Add(result);
			return result;
		}
		
		protected internal virtual IAction[] GetAllContributedActions() 
		{
			// Keying the table by the action removes duplicates when several contributors share an
			// action.
			Hashtable map = new Hashtable();
			GetAllContributedActions(map);
			IAction[] result = new IAction[map.Values.Count];
			map.Values.CopyTo(result, 0);
			return result;
		}

		protected virtual void GetAllContributedActions(Hashtable hash) 
		{
			// add my actions
			IContributionItem[] items = base.Items;			
			foreach(IContributionItem item in items)
				GetAllContributedActions(hash, item);

			// postfills
			if(wrappers == null)
				return;
			foreach(EditorMenuManager manager in wrappers)
				manager.GetAllContributedActions(hash);
		}

		protected virtual void GetAllContributedActions(Hashtable hash, IContributionItem item) 
		{
			// Submenus are walked recursively, and only ActionItems add an action; other item
			// kinds are skipped.
			if (item is MenuManager) 
			{
				IContributionItem[] items = ((MenuManager)item).Items;
                for (int i = 0; i < items.Length; i++)
                    GetAllContributedActions(hash, items[i]);
			} 
			else if (item is ActionItem) 
			{
				IAction action = ((ActionItem)item).WrappedAction;
				hash[action] = action;
			}
		}
		
		/// <summary>
		/// <p>
		/// Menu overrides that adjust some behavior of the menu for an editor such
		/// as enablement of actions.
		/// </p>
		/// <p>
		/// This class is internal to the framework as it is not API. Clients should
		/// not rely on the existence of this class.
		/// </p>
		/// </summary>
        private class EditorMenuManagerOverrides : IContributionManagerOverrides
        {
            private EditorMenuManager editorMenuManager;

            public EditorMenuManagerOverrides(EditorMenuManager editorMenuManager )
            {
                this.editorMenuManager = editorMenuManager;
            }

		    public virtual void UpdateEnabledAllowed() 
		    {
			    IContributionItem[] items = editorMenuManager.Items;
			    foreach(IContributionItem item in items)
				    item.Update();
			    // propagate change downwards
			    if (editorMenuManager.wrappers == null)
				    return;
			    foreach(EditorMenuManager manager in editorMenuManager.wrappers)
				    manager.EnabledAllowed = editorMenuManager.enabledAllowed;
		    }
		
		    public virtual OverridesEnableState GetEnabledState(IContributionItem item)
		    {
			    // Retarget actions are never forced disabled here, since their enablement follows
			    // the active handler.
			    if((item is ActionItem && ((ActionItem)item).WrappedAction is Internal.Actions.RetargetAction) || editorMenuManager.enabledAllowed)
				    return OverridesEnableState.Undefined;
			    else
				    return OverridesEnableState.Disabled;
		    }
        }
    }
}
