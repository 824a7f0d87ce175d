using System;
using System.Windows.Forms;

namespace LANRITEC.GUI.Internal 
{
	/// <summary>
	/// A new contribution item type specific for a true toolbar. All items created in this mode will be
	/// able to work well within a root ToolBar (i.e. StatusBar) or a popup ToolBar.
	/// </summary>
	public class ToolContributionItem : LANRITEC.GUI.Actions.ContributionItem 
	{
		/// <summary>
		/// Holds the child items and the parent link; the constructors make this manager point back
		/// to this item.
		/// </summary>
		private ToolItemToolBarManager toolManager;
		private bool visible = true;
		private ToolStrip createdControl;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ToolContributionItem() : base() {}

		/// <summary>
		/// Constructs a <code>ToolContributionItem</code> with the given identifier.
		/// </summary>
		/// <param name="parent">The parent manager for this item.</param>
		/// <param name="id">An unique identifier.</param>
		public ToolContributionItem(ToolManager parent, String id) : this(parent, new ToolItemToolBarManager(id), id) {}

		/// <summary>
		/// Constructs a <code>ToolContributionItem</code> with the given identifier
		/// and contribution item manager.
		/// </summary>
		/// <param name="parent">The parent for this item.</param>
		/// <param name="toolManager">The contribution item manager.</param>
		/// <param name="id">An unique identifier.</param>
		public ToolContributionItem( ToolManager parent, ToolItemToolBarManager toolManager, String id ) : base(id)
		{
			this.toolManager = toolManager;
			// Wiring both directions here lets ParentManager and Visible work through the tool
			// manager.
			toolManager.ParentManager = parent;
			toolManager.ToolItem = this;
		}

		/// <summary>
		/// Returns the tool control object for this contribution item. Returns
		/// <code>null</code> if this contribution item has no control.
		/// </summary>
		/// <returns>the tool control, or <code>null</code></returns>
		public virtual ToolStrip Control 
		{
			get 
			{
				ToolStrip toolBar = toolManager.Control;
				// The control is created lazily, and creation can still return null when the
				// parent has no panel.
				if (toolBar == null) // create the tool control (maybe)
				{
					if (createdControl == null)
						createdControl = CreateControl();
					toolBar = createdControl;
				}
				return toolBar;
			}
		}

		/// <summary>
		/// Returns the contribution items that have been added to this contribution manager.
		/// </summary>
		/// <returns>the array of contribution items</returns>
		public virtual LANRITEC.GUI.Actions.IContributionItem[] Items 
		{
			get { return toolManager.Items; }
		}

		/// <summary>
		/// Returns the parent tool manager for this contribution item.
		/// </summary>
		/// <returns>the parent tool manager, or <code>null</code>
		/// if this item is not in a manager</returns>
		public virtual ToolManager ParentManager 
		{
			get { return ToolBarManager.ParentManager; }
		}

		/// <summary>
		/// Returns this contribution item's tool contribution item manager.
		/// </summary>
		/// <returns>the contribution item menu manager, or <code>null</code>
		/// if this contribution item has none</returns>
		public virtual ToolItemToolBarManager ToolBarManager 
		{
			get { return toolManager; }
		}
 
		/// <summary>
		/// Returns true if this ContributionItem could not be determined before it
		/// is drawn.
		/// </summary>
		public virtual bool IsEmpty
		{
			get 
			{
				LANRITEC.GUI.Actions.IContributionItem[] items = toolManager.Items;

				// Separators, nested groups and group markers do not count, so a bar holding only
				// those is empty.
				foreach (LANRITEC.GUI.Actions.IContributionItem child in items)
				{
					if (child.Separator)
						continue; 
					if (child is ToolItemGroup)
						continue;
					if (child.IsGroupMarker)
						continue; 
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// The default group will be considered as dynamic
		/// </summary>
		public override bool IsDynamic
		{
			// Reported as dynamic, a group marker and never a separator regardless of contents.
			get { return true; }
		}

		/// <summary>
		/// The default group contribution item will always be a group marker.
		/// </summary>
		public override bool IsGroupMarker
		{
			get { return true; }
		}

		/// <summary>
		/// The default group have no representation as a separator so this will always return false.
		/// </summary>
		public override bool Separator
		{
			get { return false; }
		}

		/// <summary>
		/// Called by the framework to create the tool control. This method will be
		/// un-needed because this logic is already defined and embedded into the 
		/// Environment.
		/// </summary>
		/// <returns>the created control, or <code>null</code></returns>
		protected internal virtual ToolStrip CreateControl() 
		{
			ToolStrip result = null;

			// Throws if no parent manager is attached; a null panel just means no control yet.
			ToolStripPanel parent = ParentManager.Control;

			if (parent != null) 
			{
				// createControl
				result = new ToolStrip();
				result.Name = Identifier;
			}

			return result;
		}

		/// <summary>
		/// Disposes an item once we no longer need it.
		/// </summary>
		public override void Dispose() {}

		/// <summary>
		/// Equals method override.
		/// </summary>
		/// <param name="obj">An object.</param>
		public override bool Equals(Object obj) 
		{
			// Equality and the hash code depend only on Identifier, so two items with the same id
			// are interchangeable as keys.
			if (obj is ToolContributionItem)
			{
				ToolContributionItem ci = obj as ToolContributionItem;
				return(Identifier.Equals( ci.Identifier ));
			}

			return false;
		}

		/// <summary>
		/// Returns the hash code for this contribution item.
		/// </summary>
		public override int GetHashCode() 
		{
			return Identifier.GetHashCode();
		}

		/// <summary>
		/// Indicates whether this contribution manager has at least one visible contribution item.
		/// </summary>
		public virtual bool HasDisplayableItems 
		{
			get 
			{
				LANRITEC.GUI.Actions.IContributionItem[] cache = toolManager.Items;

				foreach( LANRITEC.GUI.Actions.IContributionItem ci in cache )
				{
					// Hidden items count like separators here, unlike IsEmpty, which ignores
					// visibility.
					if (ci.Separator || ci.IsGroupMarker || !ci.Visible)
						continue;
					return true;
				}

				return false;
			}
		}
	
		/// <summary>
		/// Change the visibility of the manager. Will cause the parent manager to 
		/// refresh when the "toggle" occurs.
		/// </summary>
		public override bool Visible 
		{
			// Without a parent manager the item always reports visible, whatever was last set.
			get { return ParentManager != null ? visible : true; }
			set 
			{
				visible = value;

				// In order for a change this manager's visibility to take effect we must 
				// set the parent's dirty flag.
				if (ParentManager != null)
					ParentManager.Dirty = true;
			}
		}

		/// <summary>
		/// Sets visibility based on action visibility test
		/// </summary>
		public virtual void SetVisible( Boolean visible, Boolean forceVisibility ) 
		{
			if( visible )
			{
				if( !Visible )
					Visible = true;
			}
			else
			{
				// A false request hides the item only when forced; otherwise the current state is
				// left as it is.
				if( forceVisibility )
				{
					if( Visible )
						Visible = false;
				}
				else
				{
					if( Visible )
						Visible = true;
				}
			}
		}

		/// <summary>
		/// Refreshes the control (where appropriate).
		/// </summary>
		public virtual void Update( bool force )
		{
			toolManager.Update( force );
		}
	}
}
