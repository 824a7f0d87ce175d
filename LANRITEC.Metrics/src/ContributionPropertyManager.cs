/*
 * Keeps an ordered list of contribution property items in which group markers split the list into
 * named groups by position. An item can be placed at the start or end of a group, before or after
 * an item with a given identifier, or by default at the end of the "Additions" group. Every
 * insertion sets the item's parent and subscribes ChildPropertyChanged through ItemAdded, and
 * every removal path, Clear included, undoes both through ItemRemoved. Setting Visible to a new
 * value raises PropertyChanged with the old and new values.
 */
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Metrics {
	public class ContributionPropertyManager : IContributionPropertyManager {
		/// <summary>
		/// Property name passed in the change event that Visible raises.
		/// </summary>
		public const string VISIBLE = "Visible"; 
		public const string additionsGroupName = "Additions";

		/// <summary>
		/// Stays null until the Overrides getter first runs, which then creates a null-object
		/// implementation so that the getter never returns null.
		/// </summary>
		private IContributionPropertyManagerOverrides overrides = null;
		private PropertyChangedHandler propertyChanged;
		public virtual IContributionPropertyManagerOverrides Overrides
		{
			get
			{
				if(overrides == null)
					overrides = new NullContributionPropertyManagerOverrides();
				return overrides;
			}
			set
			{
				overrides = value;
			}
		}

		/// <summary>
		/// Holds IContributionPropertyItem entries; their order defines the groups, because a group
		/// runs from its marker to the next GroupMarkerPropertyItem.
		/// </summary>
		private ArrayList contributions = null;
		private bool visible = true;

		public ContributionPropertyManager() {
			contributions = new ArrayList(5);
		}

		/// <summary>
		/// Overrides that skip the base call lose the parent link and the child event subscription.
		/// </summary>
		protected virtual void ItemAdded(IContributionPropertyItem item) {
			item.Parent = this;
			item.PropertyChanged += new PropertyChangedHandler(ChildPropertyChanged);
		}

		protected virtual void ItemRemoved(IContributionPropertyItem item) {
			item.Parent = null;		
			// Unsubscribing with a new delegate instance works because delegate equality compares
			// the target and the method.
			item.PropertyChanged -= new PropertyChangedHandler(ChildPropertyChanged);
		}
		
		/// <summary>
		/// Inserts after the group marker; with append it moves to the end of the group, before the
		/// next group marker. Returns false if no marker matches.
		/// </summary>
		private bool AddToGroup(string groupId,IContributionPropertyItem item, bool append) {
			int i, n = contributions.Count;
			
			for(i=0;i<n;i++ ) {
				IContributionPropertyItem cpi = contributions[i] as IContributionPropertyItem;

				// Any item with a matching identifier starts the group, not only a
				// GroupMarkerPropertyItem. Example: in [G1, a, b, G2, c] with groupId G1, i
				// becomes 1; without append the item goes before a, and with append the scan stops
				// at G2 (index 3) and inserts after b. If no later marker exists, i reaches n and
				// the item lands at the end.
				if(cpi.Identifier == groupId) {
					
					i++;					
					if(append)
						while(i < n) {
							cpi = contributions[i] as IContributionPropertyItem;
							if(cpi is GroupMarkerPropertyItem)
								break;
							i++;
						}

					item.Parent = this;
					contributions.Insert(i,item);
					this.ItemAdded(item);

					return true;
				}
			}
			
			return false;

		}

		/// <summary>
		/// Identifiers are compared with ==, which is case-sensitive. If no identifier matches, the
		/// item is not added at all. "Before" inserts at the matched index and "after" inserts at
		/// that index plus one.
		/// </summary>
		protected void Insert(string id,IContributionPropertyItem item, bool after) {
			int i, n = contributions.Count;
			
			for(i=0;i<n;i++) {
				if((contributions[i] as IContributionPropertyItem).Identifier == id) {
					
					if(after)
						i++;

					item.Parent = this;
					contributions.Insert(i,item);
					this.ItemAdded(item);

					break;
				}
			}
		}

		public virtual void Add(IContributionPropertyItem item) {
			// New items go at the end of the "Additions" group, or at the end of the list if that
			// marker is absent.
			if(!this.AddToGroup(additionsGroupName, item, true)) {
				item.Parent = this;
				contributions.Add(item);
				this.ItemAdded(item);
			}
		}

		/// <summary>
		/// The result of AddToGroup is discarded, so an unknown groupId leaves the item out without
		/// telling the caller.
		/// </summary>
		public virtual void PrependToGroup(string groupId,IContributionPropertyItem item) {
			AddToGroup(groupId,item,false);
		}

		public virtual void AppendToGroup(string groupId,IContributionPropertyItem item) {
			AddToGroup(groupId,item,true);
		}

		public virtual void InsertBefore(string id,IContributionPropertyItem item) {
			Insert(id,item,false);	
		}

		public virtual void InsertAfter(string id,IContributionPropertyItem item) {
			Insert(id,item,true);	
		}

		/// <summary>
		/// Returns the first item whose identifier matches exactly, or null.
		/// </summary>
		public virtual IContributionPropertyItem Find(string id) {
			foreach(IContributionPropertyItem i in contributions) {
				if(i.Identifier == id) {
					return i;
				}
			}

			return null;
		}

		/// <summary>
		/// Removes only the first matching item, and unhooks it only after it has left the list.
		/// </summary>
		public virtual IContributionPropertyItem Remove(string id) {
			int i, n = contributions.Count;

			for(i=0; i<n; i++) {
				IContributionPropertyItem item = contributions[i] as IContributionPropertyItem;

				if(item.Identifier == id) {
					contributions.RemoveAt(i);
					this.ItemRemoved(item);
					return item;
				}
			}

			return null;
		}

		/// <summary>
		/// ArrayList.Remove removes the first element that Equals the item. The count comparison
		/// then shows whether anything was removed, so ItemRemoved runs only for an item that was
		/// present.
		/// </summary>
		public virtual IContributionPropertyItem Remove(IContributionPropertyItem item) {
			int n = contributions.Count;
			contributions.Remove(item);
			if(n != contributions.Count) {
				this.ItemRemoved(item);
				return item;
			}

			return null;
		}

		public virtual void Clear() {
			// The items are copied before clearing so that each one can still be unhooked once the
			// list is empty.
			IContributionPropertyItem[] array = new IContributionPropertyItem[contributions.Count];
			contributions.CopyTo(array);
			contributions.Clear();
			foreach (IContributionPropertyItem item in array)
				this.ItemRemoved(item);
		}

		/// <summary>
		/// Does nothing in this class.
		/// </summary>
		public virtual void Update(bool force) {

		}

		public virtual IContributionPropertyItem[] Items {
			get {
				// Returns a copy, so changing the array does not change the manager's list.
				IContributionPropertyItem[] array = new IContributionPropertyItem[contributions.Count];
				contributions.CopyTo(array);
				return array;
			}
		}

		public virtual bool IsEmpty {
			get {
				return contributions.Count == 0;
			}
		}

		public virtual bool Visible {
			get { return visible; }
			set {
				// Assigning the current value raises no event.
				if(visible != value) {
					bool oldValue = visible;
					visible = value;
					FirePropertyChanged(VISIBLE,oldValue, visible);
				}
			}
		}
		
		public event PropertyChangedHandler PropertyChanged {
			add
			{
				// Subscriptions are added and removed under a lock on the manager itself.
				lock(this)
					propertyChanged += value;
			}
			remove
			{
				lock(this)
					propertyChanged -= value;
			}
		}
		protected virtual void FirePropertyChanged(string name, object oldValue, object newValue) {
			if(propertyChanged != null)
				propertyChanged(this, new PropertyChangedArgs(name,oldValue, newValue));
		}

		/// <summary>
		/// Events from child items arrive here and are ignored unless a subclass overrides this.
		/// </summary>
		protected virtual void ChildPropertyChanged(object sender,PropertyChangedArgs pca) {

		}

		/// <summary>
		/// Unlike Find and Remove, this lookup ignores case and skips items with a null identifier.
		/// A null id returns -1. For example, "additions" finds the "Additions" marker.
		/// </summary>
		public int IndexOf(string id) {
			for(int i = 0; i < contributions.Count; i++) {
				IContributionPropertyItem item = contributions[i] as IContributionPropertyItem;
				string name = item.Identifier;

				if (name != null && id != null)
				{
					// Handle the case where the name is the same as the parameter.
					if (string.Compare(name, id, true) == 0)
					{
						return i;
					}
				}
			}
			return -1;
		}
	}
}
