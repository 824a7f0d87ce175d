using System.Collections;
using LANRITEC.GUI.Actions;
namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Tool bar manager that supports the sub-grouping of <code>ToolContributionItem</code>s
	/// into multiple tool bars.
	/// </summary>	
	public class ToolItemMultiToolManager:ToolItemToolBarManager
	{
		/// <summary>
		/// The group id of the parent tool bar. Nested tool bar manager are created for
		/// partioned contributions. 
		/// </summary>
		public static string groupEditor="Group.Editor";
		/// <summary>
		/// The list of the nested <code>ToolBarManager</code>s
		/// </summary>
		internal ArrayList toolBarItems;
		
		/// <summary>
		/// The id of the tool bar
		/// </summary>
		internal string id;
		
		/// <summary>
		/// Indicates whether the tool bar is activated or not 
		/// </summary>
		internal bool active=false;
		
		/// <summary>
		/// Indicates whether the tool bar is populated
		/// </summary>
		internal bool toolItemsCreated=false;
		
		/// <summary>
		/// Create a tool bar with the given id.
		/// </summary>
		/// <param name="parentManager"> The parent manager for new tool bar</param>
		/// <param name="id">The id of the tool bar</param>
		/// <param name="active">Whether the tool bar is active or not</param>
		public ToolItemMultiToolManager(ToolManager parentManager,string id,bool active):base(id)
		{
			// The nested list must exist before anything else runs, since every override reads it
			// once toolItemsCreated is set.
			InitBlock();
			this.parentManager=parentManager;
			this.active=active;
			this.id=id;
		}
		private void  InitBlock()
		{
			toolBarItems=new ArrayList();
		}
		/// <summary>See IToolBarManager#getControl</summary>
		public override System.Windows.Forms.ToolStrip Control
		{
			get
			{
				// Before partitioning this manager owns a real strip; afterwards the nested
				// managers own the controls and this returns null.
				if (!toolItemsCreated)
					return base.Control;
				return null;
			}
			
		}

		
		/// <summary>
		/// Gets the <code>ToolContributionItem</code> that is mananaged by this tool bar manager
		/// </summary>
		/// <returns>The <code>ToolContributionItem</code></returns>
		protected internal override ToolContributionItem ToolItem
		{
			get
			{
				if (!toolItemsCreated)
					return base.ToolItem;
				return null;
			}
			
			set
			{
				if (!toolItemsCreated)
					base.ToolItem=value;
			}
			
		}

		/// <summary>See IToolBarManager#getItems</summary>
		public override IContributionItem[] Items
		{
			get
			{
				if (!toolItemsCreated)
					return base.Items;
				// Once partitioned, the items are the concatenation of each nested manager's
				// items, in the order the groups were created.
				ArrayList list=new ArrayList();
				foreach(ToolContributionItem toolItem in toolBarItems)
				{
					list.AddRange(toolItem.ToolBarManager.Items);
				}
				IContributionItem[] result=new IContributionItem[list.Count];
				list.CopyTo(result);
				return result;
			}
			
		}

		
		
		/// <summary>
		/// Gets all the <code>ToolContributionItem</code>s groupes on the partions in tool bar
		/// </summary>
		/// <returns>The <code>List</code> of group, where each group in an  <code>ArrayList</code></returns>
		protected internal virtual ArrayList Groups
		{
			get
			{
				ArrayList list=new ArrayList();
				IContributionItem[] items=this.Items;
				// An empty manager yields no groups, so CreateToolContributionItems leaves
				// toolItemsCreated false.
				if (items.Length == 0)
					return list;
				ArrayList currentGroup=new ArrayList();
				IContributionItem firstItem=items[0];
				int index=0;
				// Each group starts with its marker. When the first item is not a marker, a
				// synthetic ToolItemGroupMarker named after this manager's id heads the first
				// group. For example, items [a, M1, b] give [[marker(id), a], [M1, b]].
				if (IsToolItemMarker(firstItem))
				{
					currentGroup.Add(firstItem);
					index=1;
				}
				else
				{
					currentGroup.Add(new ToolItemGroupMarker(id));
				}
				
				for (int i=index; i < items.Length; i++)
				{
					IContributionItem item=items[i];
					if (IsToolItemMarker(item))
					{
						list.Add(currentGroup);
						currentGroup=new ArrayList();
						currentGroup.Add(item);
					}
					else
					{
						currentGroup.Add(item);
					}
				}
				// The last group is never closed by a following marker, so it is added here.
				list.Add(currentGroup);
				return list;
			}
			
		}

		/// <summary>See IContributionManager#isDirty</summary>
		public override bool Dirty
		{
			get
			{
				if (!toolItemsCreated)
					return base.Dirty;
				// Once partitioned, this is dirty if any nested manager is dirty, otherwise it
				// falls back to its own flag.
				foreach(ToolContributionItem item in toolBarItems)
				{
					if (item.ToolBarManager.Dirty)
						return true;
				}
				return base.Dirty;
			}
			
			
		}
		
		/// <summary>
		/// Returns <code>true</code> if the tool bar is partioned into sub-tool bars based on
		/// the <code>ToolItemMarker</code>s determined by <code>isToolItemMarker</code>
		/// </summary>
		protected internal virtual bool ToolItemGrouped
		{
			get
			{
				IContributionItem[] items=Items;
				foreach(IContributionItem item in items)
				{
					if (IsToolItemMarker(item))
						return true;
				}
				return false;
			}
		}
		/// <summary>See IContributionManager#add</summary>
		public override void Add(IContributionItem item)
		{
			if (!toolItemsCreated)
				base.Add(item);
			else
			{
				// After partitioning, plain adds go to the last nested group. When toolBarItems
				// is empty, for example after Clear, a group named after this manager's id is
				// created first.
				if (toolBarItems.Count == 0)
					CreateGroup(id);
				ToolContributionItem ci = toolBarItems[toolBarItems.Count - 1] as ToolContributionItem;
				ci.ToolBarManager.Add(item);
				// Adding a displayable item makes the whole manager visible again, even if it was
				// hidden.
				if (ci.HasDisplayableItems)
					this.Visible=true;
			}
		}
		/// <summary>
		/// Appends the given item to the end of the group with
		/// the given name.
		/// </summary>
		/// <param name="groupName">The name of the group to add into, must not be null</param>
		/// <param name="item">The item to add, must not be null</param>
		public override void AppendToGroup(string groupName, IContributionItem item)
		{
			if (!toolItemsCreated)
				base.AppendToGroup(groupName, item);
			else
			{
				// The group name is first matched against a nested group's own id, then against an
				// item that lives inside some nested manager.
				ToolContributionItem group=FindGroup(groupName);
				if (group != null)
				{
					// A direct group match appends with Add rather than AppendToGroup, because the
					// group id is that manager's id, not a marker inside it.
					group.ToolBarManager.Add(item);
					if (group.HasDisplayableItems)
						this.Visible=true;
				}
				else
				{
					// If neither lookup matches, the item is silently dropped.
					group=FindGroupFor(groupName);
					if (group != null)
					{
						group.ToolBarManager.AppendToGroup(groupName, item);
						if (group.HasDisplayableItems)
							this.Visible=true;
					}
				}
			}
		}
		/// <summary>
		/// See IToolBarManager#createControl
		/// </summary>
		public override System.Windows.Forms.ToolStrip CreateControl()
		{
			if (!toolItemsCreated)
				return base.CreateControl();
			return null;
		}
		/// <summary>
		/// See IContributionManager#dispose
		/// Extends <code>IContributionManager.dispose</code> to dispose all
		/// contributed items.
		/// </summary>
		public override void  Dispose()
		{
			if (!toolItemsCreated)
				base.Dispose();
			else
			{
				// Nested managers are disposed before this one.
				foreach(ToolContributionItem item in toolBarItems)
					item.ToolBarManager.Dispose();
				
				base.Dispose();
			}
		}
		
		/// <summary>
		/// Finds the specified item.
		/// Once the tool bar is partitioned, the nested tool bar managers are searched.
		/// </summary>
		/// <param name="id"> the item identifier
		/// </param>
		/// <returns> the item found, or <code>null</code>
		/// </returns>
		public override IContributionItem Find(string id)
		{
			if (!toolItemsCreated)
				return base.Find(id);
			else
			{
				IContributionItem item;
				foreach(ToolContributionItem ci in toolBarItems)
				{
					item=ci.ToolBarManager.Find(id);
					if (item != null)
						return item;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Looks for the nested group with the given id
		/// </summary>
		/// <param name="id"> the id of the item to look for
		/// </param>
		/// <returns> the item or <code>null</code> if not found
		/// </returns>
		protected internal ToolContributionItem FindGroup(string id)
		{
			foreach(ToolContributionItem item in toolBarItems)
			{
				if (item.Identifier == id)
					return item;
			}
			return null;
		}
		/// <summary>
		/// Returns the nested group whose manager contains an item with the given id, taking the
		/// first match in group order.
		/// </summary>
		protected internal ToolContributionItem FindGroupFor(string id)
		{	
			IContributionItem item;
			foreach(ToolContributionItem ci in toolBarItems)
			{
				item=ci.ToolBarManager.Find(id);
				if (item != null)
					return ci;
			}
			return null;
		}
		
		/// <summary>
		/// Inserts the given item at the beginning of the group with
		/// the given name.
		/// </summary>
		/// <param name="groupName">The name of the group to add into, must not be null</param>
		/// <param name="item">The item to add, must not be null</param>
		public override void PrependToGroup(string groupName, IContributionItem item)
		{
			if (!toolItemsCreated)
				base.PrependToGroup(groupName, item);
			else
			{
				ToolContributionItem group=FindGroup(groupName);
				if (group != null)
				{
					group.ToolBarManager.PrependToGroup(groupName, item);
					if (group.HasDisplayableItems)
						this.Visible=true;
				}
				else
				{
					group=FindGroupFor(groupName);
					if (group != null)
					{
						group.ToolBarManager.PrependToGroup(groupName, item);
						if (group.HasDisplayableItems)
							this.Visible=true;
					}
				}
			}
		}
		
		/// <summary>
		/// See IToolBarManager#update
		/// Extends IContributionManager#update to update the nested tool bar managers.
		/// Extended method updates even if dirty is <code>false</code>.
		/// </summary>
		/// <param name="force">
		/// <code>true</code> means update even if not dirty, and
		/// <code>false</code> for normal incremental updating
		/// </param>
		public override void  Update(bool force)
		{
			if (!toolItemsCreated)
				base.Update(force);
			else
			{
				foreach(ToolContributionItem item in toolBarItems)
					item.ToolBarManager.Update(force);
				// The parent is updated as well, so that the nested tool items are re-laid out.
				this.ParentManager.Update(force);
			}
		}
		
		/// <summary>
		/// Creates the tool bar
		/// </summary>
		public void  CreateToolContributionItems()
		{
			ToolContributionItem item;
			// Without markers, a group marker is added and this manager is registered with the
			// parent as one tool item. Because it now holds items, Groups below then yields a
			// single group.
			if (!ToolItemGrouped)
			{
				this.Add(new GroupMarkerItem(ToolItemMultiToolManager.groupEditor));
				item=new ToolContributionItem(parentManager, this, id);
				parentManager.Add(item);
				this.Visible=active;
			}
			ArrayList groups=Groups;
			if (groups.Count > 0)
			{
				// The flag is set before the groups are filled, so from here on Add and the other
				// overrides route into the nested managers.
				toolItemsCreated=true;
				ToolItemToolBarManager ctbMgr;
				string firstItemIdentifier;

				foreach(ArrayList group in groups)
				{
					if (group.Count > 0)
					{
						
						// Each nested manager takes the id of its group's first item, which is the
						// marker. This id is what FindGroup matches against.
						firstItemIdentifier=(group[0] as IContributionItem).Identifier;
						ctbMgr=CreateGroup(firstItemIdentifier);
						foreach(IContributionItem groupItem in group)
							ctbMgr.Add(groupItem);
					}
				}
			}
		}
		
		/// <summary>
		/// Creates a new grouping based on the given identifier
		/// </summary>
		/// <param name="groupId">The id of the new partition</param>
		/// <returns>The <code>ToolBarManager</code> for the nested tool bar</returns>
		protected internal virtual ToolItemToolBarManager CreateGroup(string groupId)
		{
			ToolItemToolBarManager toolBarManager=new ToolItemToolBarManager(groupId);
			ToolContributionItem toolItem=new ToolContributionItem(parentManager, toolBarManager, groupId);
			parentManager.Add(toolItem);
			toolBarItems.Add(toolItem);
			// New groups start with this manager's active state as their visibility.
			toolItem.Visible=active;
			return toolBarManager;
		}
		/// <summary>
		/// Inserts the given item after the specified item in group managed by the given tool bar manager.
		/// Must not be null.
		/// </summary>
		/// <param name="id">The identifier indicating the group into which the given
		/// item must be inserted</param>
		/// <param name="item">The item to add, must not be null</param>
		public override void InsertAfter(string id, IContributionItem item)
		{
			if (!toolItemsCreated)
				base.InsertAfter(id, item);
			else
			{
				ToolContributionItem ci=FindGroupFor(id);
				if (ci != null)
				{
					ci.ToolBarManager.InsertAfter(id, item);
					if (ci.HasDisplayableItems)
						this.Visible=true;
				}
			}
		}
		/// <summary>
		/// Inserts the given item before the specified item in group managed by the given tool bar manager.
		/// Must not be null.
		/// </summary>
		/// <param name="id">The identifier indicating the group into which the given
		/// item must be inserted</param>
		/// <param name="item">The item to add, must not be null</param>
		public override void InsertBefore(string id, IContributionItem item)
		{
			if (!toolItemsCreated)
				base.InsertBefore(id, item);
			else
			{
				ToolContributionItem ci=FindGroupFor(id);
				if (ci != null)
				{
					ci.ToolBarManager.InsertBefore(id, item);
					if (ci.HasDisplayableItems)
						this.Visible=true;
				}
			}
		}
		/// <summary>
		/// Determines whether the given item marks the begining of the tool bar item group.
		/// This implementation checks for instanceof ToolItemGroupMarker
		/// </summary>
		/// <param name="item">The item to verify</param>
		/// <returns>
		/// <code>true</code> if item is a marker, <code>false</code> otherwise
		/// </returns>
		protected internal virtual bool IsToolItemMarker(IContributionItem item)
		{
			return item is ToolItemGroupMarker;
		}
		/// <summary>
		/// Removes the given item from this contribution item manager, and from the
		/// relevant verbs of the associated menu manager (if there is one). Has no
		/// affect if the item is not in this manager. Returns the item removed
		/// from this manager, or <code>null</code> if none.
		/// </summary>
		/// <param name="item">The item to remove</param>
		/// <returns>The removed item or <code>null</code></returns>
		public override IContributionItem Remove(IContributionItem item)
		{
			if (!toolItemsCreated)
				return base.Remove(item);
			else
			{
				// The item is located by its identifier. A nested manager left with nothing
				// displayable is hidden.
				ToolContributionItem ci=FindGroupFor(item.Identifier);
				if (ci != null)
				{
					IContributionItem removed=ci.ToolBarManager.Remove(item);
					if (!ci.HasDisplayableItems)
						ci.Visible=false;
					return removed;
				}
				
				return null;
			}
		}
		/// <summary>
		/// Removes the given item from this contribution item manager, and from the
		/// relevant verbs of the associated menu manager (if there is one). Has no
		/// effect if the item is not in this manager. Returns the item removed
		/// from this manager, or <code>null</code> if none.
		/// </summary>
		/// <param name="id">The identifier of the item to be removed</param>
		/// <returns>the removed item, or <code>null</code></returns>
		public virtual IContributionItem remove(string id)
		{
			
			if (!toolItemsCreated)
				return base.Remove(id);
			else
			{
				ToolContributionItem ci=FindGroupFor(id);
				if (ci != null)
				{
					IContributionItem removed=ci.ToolBarManager.Remove(id);
					if (!ci.HasDisplayableItems)
						ci.Visible=false;
					return removed;
				}
				
				return null;
			}
		}
		/// <summary>
		/// <code>IContributionManger#removeAll</code>Removes all
		/// contribution items from this contribution manager.
		/// </summary>
		public override void Clear()
		{
			if (!toolItemsCreated)
				base.Clear();
			else
			{
				foreach(ToolContributionItem ci in toolBarItems)
				{
					ci.ToolBarManager.Clear();	
				}
				
				// The nested tool items stay registered with the parent manager; only this
				// manager's list is emptied.
				toolBarItems.Clear();
				Dirty=true;
			}
		}
		/// <summary>
		/// <code>IContributionManager#setVisible(bool)</code>Sets the visible
		/// property to the given value and forces the effect 
		/// to take place. For group managers, the visible property may change in 
		/// response to contribution changes.
		/// If the value is <code>true</code>, the control is shown;
		/// if the value is <code>false</code>, the control is hidden.
		/// </summary>
		public override bool Visible
		{
			set
			{
				
				// The base value is set first, then pushed down to every nested tool item once
				// they exist.
				base.Visible=value;
				if (!toolItemsCreated)
					return ;
				foreach(ToolContributionItem ci in toolBarItems)
					ci.Visible=value;
			}
			
		}

		
		/// <summary>
		/// Sets the visible property to the given value and, if requested
		/// forces the effect. 
		/// Extended method updates all tool items managed by the nested tool bars
		/// </summary>
		/// <param name="visible">The visibility flag value</param>
		/// <param name="forceVisibility">Whether to force visibility</param>
		protected internal override void  SetVisible(bool visible, bool forceVisibility)
		{
			base.SetVisible(visible, forceVisibility);
			if (!toolItemsCreated)
				return ;
			foreach(ToolContributionItem item in toolBarItems)
				item.SetVisible(visible, forceVisibility);
		}
	}
}
