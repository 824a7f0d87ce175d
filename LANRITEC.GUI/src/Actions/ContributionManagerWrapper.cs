/*
 * Wraps another contribution manager so that callers work with their own items while the wrapped
 * manager only ever holds ContributionItemWrapper objects. Every insert method sets the item's
 * Parent to this wrapper, wraps the item with the wrapper's current visibility, passes the wrapper
 * on, then records item→wrapper in mapItemToWrapper through ItemAdded. Find, Remove and Items
 * unwrap what the wrapped manager returns, and Remove(item) and Clear use the map to find the
 * wrappers to take out. The Visible setter reaches the items through that same map.
 */
using LANRITEC.Core.Runtime;
using System.Collections.Generic;
using LANRITEC.Util;
using System.Collections;
namespace LANRITEC.GUI.Actions {
	public class ContributionManagerWrapper : IContributionManager {
		public ContributionManagerWrapper(IContributionManager wrappedManager) {
			this.wrappedManager = wrappedManager;
		}
		/// <summary>
		/// The getter hands out the wrapped manager, which subclasses reach as ParentMenuManager;
		/// the setter discards its value, so the parent stays the one given to the constructor.
		/// </summary>
		public virtual IContributionManager Parent {
			get {
				return wrappedManager;
			}
			set {
			}
		}

		/// <summary>
		/// The new wrapper copies the current visible flag, so items added while this wrapper is
		/// hidden start hidden. ItemAdded runs only after the wrapped manager accepted the wrapper,
		/// so a throwing Add leaves no map entry.
		/// </summary>
		public virtual void Add(IContributionItem item) {
			item.Parent = this;
			ContributionItemWrapper wrapper = new ContributionItemWrapper(item);
			wrapper.Visible = visible;
			wrappedManager.Add(wrapper);
			ItemAdded(item, wrapper);
		}

		/// <summary>
		/// Same steps as Add; only the placement inside the wrapped manager differs, as in the
		/// three methods below.
		/// </summary>
		public virtual void PrependToGroup(string groupId, IContributionItem item) {
			item.Parent = this;
			ContributionItemWrapper wrapper = new ContributionItemWrapper(item);
			wrapper.Visible = visible;
			wrappedManager.PrependToGroup(groupId, wrapper);
			ItemAdded(item, wrapper);
		}

		public virtual void AppendToGroup(string groupId, IContributionItem item) {
			item.Parent = this;
			ContributionItemWrapper wrapper = new ContributionItemWrapper(item);
			wrapper.Visible = visible;
			wrappedManager.AppendToGroup(groupId, wrapper);
			ItemAdded(item, wrapper);
		}

		public virtual void InsertBefore(string id, IContributionItem item) {
			item.Parent = this;
			ContributionItemWrapper wrapper = new ContributionItemWrapper(item);
			wrapper.Visible = visible;
			wrappedManager.InsertBefore(id, wrapper);
			ItemAdded(item, wrapper);
		}

		public virtual void InsertAfter(string id, IContributionItem item) {
			item.Parent = this;
			ContributionItemWrapper wrapper = new ContributionItemWrapper(item);
			wrapper.Visible = visible;
			wrappedManager.InsertAfter(id, wrapper);
			ItemAdded(item, wrapper);
		}

		/// <summary>
		/// A null result passes through UnWrap unchanged; any other result must be a wrapper and
		/// comes back as the original item.
		/// </summary>
		public virtual IContributionItem Find(string id) {
			IContributionItem item = wrappedManager.Find(id);
			return UnWrap(item);
		}

		/// <summary>
		/// The map entry is dropped only when the wrapped manager actually removed something for
		/// that id.
		/// </summary>
		public virtual IContributionItem Remove(string id) {
			IContributionItem retVal = UnWrap(wrappedManager.Remove(id));
			if (retVal != null)
				ItemRemoved(retVal);
			return retVal;
		}

		public virtual IContributionItem Remove(IContributionItem item) {
			// The lookup key is the original item, not its wrapper; the Hashtable indexer yields
			// null for an item never added here, so nothing is removed.
			ContributionItemWrapper wrapper = mapItemToWrapper[item] as ContributionItemWrapper;
			if (wrapper == null)
				return null;
			IContributionItem retVal = wrappedManager.Remove(wrapper);
			if (retVal != null)
				ItemRemoved(item);
			return item;
		}

		public virtual void Clear() {
			// The map's values are the wrappers, so it is the wrappers that are removed from the
			// wrapped manager, the same objects it was given.
			IEnumerator enumerator = mapItemToWrapper.Values.GetEnumerator();
			while (enumerator.MoveNext()) {
				IContributionItem item = enumerator.Current as IContributionItem;
				Assert.IsNotNull(item);
				wrappedManager.Remove(item);
			}
			mapItemToWrapper.Clear();
		}

		public virtual void Update(bool force) {
			wrappedManager.Update(force);
		}

		public virtual IContributionItem[] Items {
			get {
				// Each entry returned by the wrapped manager is replaced by its inner item, and
				// each entry is asserted to be a wrapper.
				IContributionItem[] items = wrappedManager.Items;
				for (int i = 0, length = items.Length; i < length; i++) {
					ContributionItemWrapper wrapper = items[i] as ContributionItemWrapper;
					Assert.IsNotNull(wrapper);
					items[i] = wrapper.WrappedItem;
				}
				return items;
			}
		}

		public virtual bool Dirty {
			get { return wrappedManager.Dirty; }
			set { wrappedManager.Dirty = value; }
		}

		public virtual bool IsEmpty {
			get { return wrappedManager.IsEmpty; }
		}

		public virtual IContributionManagerOverrides Overrides {
			get { return wrappedManager.Overrides; }
		}

		public virtual bool Visible {
			get { return visible; }
			// The stored flag applies to later inserts, and each recorded wrapper is updated now.
			// Marking the wrapped manager dirty makes its next Update rebuild with the new
			// visibility.
			set {
				visible = value;
				// make all the enclosed items visible
				IEnumerator enumerator = mapItemToWrapper.Values.GetEnumerator();
				while (enumerator.MoveNext()) {
					IContributionItem item = enumerator.Current as IContributionItem;
					Assert.IsNotNull(item);
					item.Visible = visible;
				}
				wrappedManager.Dirty = true;
			}
		}

		/// <summary>
		/// Handlers are attached straight to the wrapped manager, so its events reach them
		/// unchanged.
		/// </summary>
		public event PropertyChangedHandler PropertyChanged {
			add { wrappedManager.PropertyChanged += value; }
			remove { wrappedManager.PropertyChanged -= value; }
		}

		protected virtual void ItemAdded(IContributionItem item, ContributionItemWrapper wrapper) {
			mapItemToWrapper[item] = wrapper;
		}

		protected virtual void ItemRemoved(IContributionItem item) {
			mapItemToWrapper.Remove(item);
		}

		protected virtual ContributionItemWrapper Wrap(IContributionItem item) {
			return new ContributionItemWrapper(item);
		}

		/// <summary>
		/// Null is returned as is; anything else must be a ContributionItemWrapper or the assertion
		/// fails.
		/// </summary>
		protected virtual IContributionItem UnWrap(IContributionItem item) {
			if (item == null)
				return item;
			Assert.IsValid(item is ContributionItemWrapper);
			return (item as ContributionItemWrapper).WrappedItem;
		}

		/// <summary>
		/// Keyed by the caller's item, valued by the wrapper held in the wrapped manager.
		/// </summary>
		private Hashtable mapItemToWrapper = new Hashtable();
		private IContributionManager wrappedManager;
		/// <summary>
		/// Starts false, so items stay hidden until Visible is set to true.
		/// </summary>
		private bool visible = false;
	}
}
