using LANRITEC.Core.Runtime;
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// Menu is a convience class that serves as a container
	/// of menu items which can be created and manipulated
	/// seperately from the actual menu creation.
	///
	/// Conceptually this can be viewed as a template or an
	/// implementation of the Factory pattern.
	/// </summary>
	public interface IContributionPropertyManager
	{
		/// <summary>
		/// Add the specified item to the list of children
		///
		/// Identifier of specified item must be unique.
		/// E.g. in our implementation we use the identifier to
		/// deal with duplicated looking entries in several pools/swimlanes
		/// we distinguish between Division and Unit (during creation of hashkey
		/// for old and new part
		/// </summary>
		void Add(IContributionPropertyItem item);
	
		/// <summary>
		/// Add the specified item to the beginning of the group.
		/// </summary>
		void PrependToGroup(string groupId, IContributionPropertyItem item);
	
		/// <summary>
		/// Add the specified item to the end of the group.
		/// </summary>
		void AppendToGroup(string groupId, IContributionPropertyItem item);
		
		/// <summary>
		/// Insert the specified item immediately before
		/// the item whose id is specified.
		/// </summary>
		void InsertBefore(string id, IContributionPropertyItem item);
	
		/// <summary>
		/// Insert the specified item immediately after
		/// the item whose id is specified.
		/// </summary>
		void InsertAfter(string id, IContributionPropertyItem item);
	
		/// <summary>
		/// Return the child based on the specified id.
		/// </summary>
		IContributionPropertyItem Find(string id);
		
		/// <summary>
		/// Remove and return the child based on the specified id.
		/// </summary>
		IContributionPropertyItem Remove(string id);
		
		/// <summary>
		/// Remove and return the specified child.
		/// </summary>
		IContributionPropertyItem Remove(IContributionPropertyItem item);
	
		/// <summary>
		/// Returns the overrides which are implemented
		/// for this menu
		/// </summary>
		IContributionPropertyManagerOverrides Overrides { get; }
	
		/// <summary>
		/// Remove all menu items from the manager.
		/// </summary>
		void Clear();
	
		/// <summary>
		/// Update this manager.
		/// </summary>
		void Update(bool force);
	
		/// <summary>
		/// Return the items managed by this manager.
		/// </summary>
		IContributionPropertyItem[] Items { get; }
		
		/// <summary>
		/// Returns <code>false</code> if this manager has at least one
		/// non-separator {@link IContributionItem} contribution item.  The
		/// visibility state of the contribution items is not consulted.
		/// </summary>
		bool IsEmpty { get; }
		
		/// <summary>
		/// If the specified <code>visible</code> is still true then ensure that the
		/// this manager is accounting for any changes to its 
		/// </summary>
		bool Visible {
			// Setting this does not affect IsEmpty, which ignores item visibility.
			set;
			get;
		}
		
		/// <summary>
		/// PropertyChanged Event 
		/// </summary>      
		event LANRITEC.Core.Runtime.PropertyChangedHandler PropertyChanged;
	}
}
