using System;
using LANRITEC.Core.Runtime;
using System.Collections;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Keeps the ordered item list of a menu, tool bar or status bar. Groups start at a group
	/// marker (or separator) and run up to the next one; subclasses turn the list into controls
	/// in <see cref="Update(bool)"/>.
	/// </summary>
	public abstract class ContributionManager : IContributionManager
	{
		private ArrayList contributions = new ArrayList();
		private bool dirty = true;
		private bool visible = true;
		private IContributionManagerOverrides overrides;

		protected ContributionManager()
		{
		}

		#region Items

		public virtual IContributionItem[] Items
		{
			get { return (IContributionItem[])contributions.ToArray(typeof(IContributionItem)); }
		}

		public virtual bool IsEmpty
		{
			get { return contributions.Count == 0; }
		}

		/// <summary>
		/// Dirty when items were added or removed since the last update, or when a dynamic item
		/// asks to be refilled.
		/// </summary>
		public virtual bool Dirty
		{
			get
			{
				if (dirty)
					return true;
				foreach (IContributionItem item in contributions)
				{
					if (item.IsDynamic && item.Dirty)
						return true;
				}
				return false;
			}
			set { dirty = value; }
		}

		public virtual bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				Dirty = true;
			}
		}

		public virtual IContributionManagerOverrides Overrides
		{
			get
			{
				if (overrides == null)
					overrides = new DefaultOverrides();
				return overrides;
			}
			set { overrides = value; }
		}

		/// <summary>
		/// Index of the item with the given id, or -1.
		/// </summary>
		public virtual int IndexOf(string id)
		{
			for (int i = 0; i < contributions.Count; i++)
			{
				string itemId = ((IContributionItem)contributions[i]).Identifier;
				if (itemId != null && itemId.Equals(id))
					return i;
			}
			return -1;
		}

		public virtual IContributionItem Find(string id)
		{
			int index = IndexOf(id);
			return index < 0 ? null : (IContributionItem)contributions[index];
		}

		#endregion

		#region Adding and removing

		public virtual void Add(IContributionItem item)
		{
			contributions.Add(item);
			ItemAdded(item);
		}

		public virtual void AppendToGroup(string groupId, IContributionItem item)
		{
			AddToGroup(groupId, item, true);
		}

		public virtual void PrependToGroup(string groupId, IContributionItem item)
		{
			AddToGroup(groupId, item, false);
		}

		public virtual void InsertAfter(string id, IContributionItem item)
		{
			Insert(id, item, false);
		}

		public virtual void InsertBefore(string id, IContributionItem item)
		{
			Insert(id, item, true);
		}

		/// <summary>
		/// Inserts the item before or after the item with the given id.
		/// </summary>
		protected virtual void Insert(string id, IContributionItem item, bool before)
		{
			int index = IndexOf(id);
			if (index < 0)
				throw new ArgumentException("Contribution item not found: " + id);
			contributions.Insert(before ? index : index + 1, item);
			ItemAdded(item);
		}

		private void AddToGroup(string groupId, IContributionItem item, bool append)
		{
			for (int i = 0; i < contributions.Count; i++)
			{
				IContributionItem marker = (IContributionItem)contributions[i];
				if (!(marker.IsGroupMarker || marker.Separator) || marker.Identifier == null || !marker.Identifier.Equals(groupId))
					continue;
				int index = i + 1;
				if (append)
				{
					// The group ends at the next group marker or separator.
					while (index < contributions.Count)
					{
						IContributionItem next = (IContributionItem)contributions[index];
						if (next.IsGroupMarker || next.Separator)
							break;
						index++;
					}
				}
				contributions.Insert(index, item);
				ItemAdded(item);
				return;
			}
			throw new ArgumentException("Group not found: " + groupId);
		}

		public virtual IContributionItem Remove(string id)
		{
			IContributionItem item = Find(id);
			return item == null ? null : Remove(item);
		}

		public virtual IContributionItem Remove(IContributionItem item)
		{
			if (!contributions.Contains(item))
				return null;
			contributions.Remove(item);
			ItemRemoved(item);
			return item;
		}

		public virtual void Clear()
		{
			IContributionItem[] items = Items;
			contributions.Clear();
			foreach (IContributionItem item in items)
				ItemRemoved(item);
			Dirty = true;
		}

		/// <summary>
		/// Called after an item was added: it becomes a child of this manager.
		/// </summary>
		protected virtual void ItemAdded(IContributionItem item)
		{
			item.Parent = this;
			Dirty = true;
		}

		/// <summary>
		/// Called after an item was removed.
		/// </summary>
		protected virtual void ItemRemoved(IContributionItem item)
		{
			Dirty = true;
		}

		#endregion

		/// <summary>
		/// Brings the controls in line with the items.
		/// </summary>
		public abstract void Update(bool force);

		public event PropertyChangedHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged.
		/// </summary>
		protected virtual void OnPropertyChanged(PropertyChangedArgs args)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, args);
		}

		/// <summary>
		/// Overrides that leave every item its own state.
		/// </summary>
		private class DefaultOverrides : IContributionManagerOverrides
		{
			public OverridesEnableState GetEnabledState(IContributionItem item)
			{
				return OverridesEnableState.Undefined;
			}
		}
	}
}
