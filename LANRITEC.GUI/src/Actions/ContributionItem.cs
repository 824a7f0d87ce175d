/*
 * Base class for items that a contribution manager places into menus, tool bars and status bars,
 * plus two items that only add separators. The base keeps the id, the visible, enabled and dirty
 * flags, and a reference to the parent manager; changing visibility marks the parent dirty. Each
 * Fill method gets the target ToolStripItemCollection and an index, and the shared Insert helper
 * appends when that index is out of range.
 */
using System;
using LANRITEC.Core.Runtime;
using System.Windows.Forms;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Base of contribution items: holds the id, the visibility and the parent manager; the fill
	/// methods add nothing unless a subclass overrides them.
	/// </summary>
	public abstract class ContributionItem : IContributionItem
	{
		private string identifier;
		private bool visible = true;
		private bool enabled = true;
		/// <summary>
		/// The item's own flag; setting it does not notify the parent, unlike Visible.
		/// </summary>
		private bool dirty = false;
		/// <summary>
		/// Set by the manager that holds the item; while it is null, Visible changes notify nobody.
		/// </summary>
		private IContributionManager parent;

		protected ContributionItem()
		{
		}

		protected ContributionItem(string identifier)
		{
			this.identifier = identifier;
		}

		public virtual string Identifier
		{
			get { return identifier; }
			set { identifier = value; }
		}

		public virtual bool Visible
		{
			get { return visible; }
			set
			{
				// Setting the same value again returns early, so the parent is not marked dirty
				// for nothing.
				if (visible == value)
					return;
				visible = value;
				// The parent must redraw to show or hide the item.
				if (parent != null)
					parent.Dirty = true;
			}
		}

		public virtual bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public virtual bool Dirty
		{
			get { return dirty; }
			set { dirty = value; }
		}

		public virtual bool IsDynamic
		{
			get { return false; }
		}

		public virtual bool IsGroupMarker
		{
			get { return false; }
		}

		public virtual bool Separator
		{
			get { return false; }
		}

		public virtual IContributionManager Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// Empty by default, so an item that does not override it adds nothing.
		/// </summary>
		public virtual void FillMenu(ToolStripItemCollection items, int index)
		{
		}

		public virtual void FillToolBar(ToolStripItemCollection items, int index)
		{
		}

		public virtual void FillStatusBar(ToolStripItemCollection items, int index)
		{
		}

		public virtual void Update()
		{
		}

		public virtual void Dispose()
		{
		}

		public event PropertyChangedHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged.
		/// </summary>
		protected virtual void OnPropertyChanged(PropertyChangedArgs args)
		{
			// Nothing happens when no handler is attached.
			if (PropertyChanged != null)
				PropertyChanged(this, args);
		}

		public override string ToString()
		{
			// For example, "GroupMarkerItem(id=edit)"; a null identifier gives "(id=)".
			return GetType().Name + "(id=" + Identifier + ")";
		}
	}

	/// <summary>
	/// Marks a named group in a contribution manager; shown as a separator when asked to.
	/// </summary>
	public class GroupMarkerItem : ContributionItem
	{
		/// <summary>
		/// When true, the marker also draws a separator in menus and tool bars; otherwise it adds
		/// nothing and only names the group.
		/// </summary>
		private bool separator;

		/// <summary>
		/// Gives a marker with no visible separator.
		/// </summary>
		public GroupMarkerItem(string groupName) : this(groupName, false)
		{
		}

		public GroupMarkerItem(string groupName, bool separator) : base(groupName)
		{
			this.separator = separator;
		}

		public override bool IsGroupMarker
		{
			get { return true; }
		}

		public override bool Separator
		{
			get { return separator; }
		}

		public override void FillMenu(ToolStripItemCollection items, int index)
		{
			if (separator)
				Insert(items, index, new ToolStripSeparator());
		}

		public override void FillToolBar(ToolStripItemCollection items, int index)
		{
			if (separator)
				Insert(items, index, new ToolStripSeparator());
		}

		internal static void Insert(ToolStripItemCollection items, int index, ToolStripItem item)
		{
			// With 3 items, index 3 inserts at the end, while -1 or 5 appends through Add.
			if (index < 0 || index > items.Count)
				items.Add(item);
			else
				items.Insert(index, item);
		}
	}

	/// <summary>
	/// A separator line in a menu or tool bar.
	/// </summary>
	public class SeparatorItem : ContributionItem
	{
		public SeparatorItem()
		{
		}

		public SeparatorItem(string identifier) : base(identifier)
		{
		}

		public override bool Separator
		{
			get { return true; }
		}

		public override void FillMenu(ToolStripItemCollection items, int index)
		{
			// Always adds a separator, unlike a group marker. The status bar gets nothing, since
			// FillStatusBar is not overridden.
			GroupMarkerItem.Insert(items, index, new ToolStripSeparator());
		}

		public override void FillToolBar(ToolStripItemCollection items, int index)
		{
			GroupMarkerItem.Insert(items, index, new ToolStripSeparator());
		}
	}
}
