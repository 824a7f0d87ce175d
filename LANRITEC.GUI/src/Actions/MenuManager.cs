using System;
using System.Collections;
using System.Windows.Forms;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Manages the items of a menu: a drop-down of a parent menu (<see cref="FillMenu"/>,
	/// <see cref="CreateMenu"/>) or a context menu (<see cref="CreateContextMenu"/>). Before
	/// the menu opens, AboutToShow is raised and the menu is rebuilt from the items; a context
	/// menu is emptied first, so that its listeners fill it for the current selection.
	/// </summary>
	public class MenuManager : ContributionManager, IMenuManager, IDisposable
	{
		private string identifier;
		private string label;
		private IContributionManager parent;
		private ToolStripMenuItem menuItem;
		private ContextMenuStrip contextMenu;
		private bool visible = true;

		public MenuManager() : this(null, null)
		{
		}

		public MenuManager(string label) : this(null, label)
		{
		}

		public MenuManager(string identifier, string label)
		{
			this.identifier = identifier;
			this.label = label;
		}

		#region IContributionItem

		public virtual string Identifier
		{
			get { return identifier; }
		}

		/// <summary>
		/// The text shown for the menu in its parent.
		/// </summary>
		public virtual string Label
		{
			get { return label; }
			set { label = value; }
		}

		/// <summary>
		/// A menu is shown only when it holds at least one visible item.
		/// </summary>
		public override bool Visible
		{
			get
			{
				if (!visible)
					return false;
				foreach (IContributionItem item in Items)
				{
					if (item.Visible && !item.Separator && !item.IsGroupMarker)
						return true;
				}
				return false;
			}
			set
			{
				visible = value;
				if (parent != null)
					parent.Dirty = true;
			}
		}

		public virtual bool Enabled
		{
			get { return true; }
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

		public override bool Dirty
		{
			get
			{
				if (base.Dirty)
					return true;
				foreach (IContributionItem item in Items)
				{
					if (item is IMenuManager && item.Dirty)
						return true;
				}
				return false;
			}
			set
			{
				base.Dirty = value;
				if (value && parent != null && parent != this)
					parent.Dirty = true;
			}
		}

		public virtual void FillMenu(ToolStripItemCollection items, int index)
		{
			ToolStripMenuItem item = CreateMenu();
			GroupMarkerItem.Insert(items, index, item);
		}

		public virtual void FillToolBar(ToolStripItemCollection items, int index)
		{
			ToolStripDropDownButton button = new ToolStripDropDownButton(label);
			button.Tag = this;
			button.DropDownOpening += new EventHandler(DropDownOpening);
			Fill(button.DropDownItems);
			GroupMarkerItem.Insert(items, index, button);
		}

		public virtual void FillStatusBar(ToolStripItemCollection items, int index)
		{
		}

		public virtual void Update()
		{
			Update(true);
		}

		#endregion

		#region Menus

		/// <summary>
		/// Creates (or returns) the menu item that holds this menu's items as a drop-down.
		/// </summary>
		public virtual ToolStripMenuItem CreateMenu()
		{
			if (menuItem == null || menuItem.IsDisposed)
			{
				menuItem = new ToolStripMenuItem(label);
				menuItem.Name = identifier;
				menuItem.Tag = this;
				menuItem.DropDownOpening += new EventHandler(DropDownOpening);
				// A menu item shows its arrow only when it has children, so it is filled now.
				Update(true);
			}
			return menuItem;
		}

		/// <summary>
		/// Creates a context menu that is rebuilt from the items each time it opens.
		/// </summary>
		public virtual ContextMenuStrip CreateContextMenu()
		{
			if (contextMenu == null || contextMenu.IsDisposed)
			{
				contextMenu = new ContextMenuStrip();
				contextMenu.Name = identifier;
				contextMenu.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuOpening);
				// Mono runs the shortcut keys of a form's menu items wherever its focus is, so a closed
				// context menu is off: its shortcuts are the main menu's, for the active part.
				contextMenu.Enabled = false;
				contextMenu.Closed += delegate { contextMenu.Enabled = false; };
			}
			return contextMenu;
		}

		private void DropDownOpening(object sender, EventArgs e)
		{
			OnAboutToShow(this);
			// The items are made again only when the list changed (or a dynamic item asks).
			if (sender is ToolStripDropDownItem && sender != menuItem)
				Fill(((ToolStripDropDownItem)sender).DropDownItems);
			else
				Update(false);
		}

		private void ContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A context menu is filled afresh by its AboutToShow listeners each time it opens.
			contextMenu.Enabled = true;
			Clear();
			OnAboutToShow(this);
			Update(true);
			// An empty context menu is not shown at all.
			e.Cancel = contextMenu.Items.Count == 0;
		}

		public event MenuAboutToShowHandler AboutToShow;

		/// <summary>
		/// Raises AboutToShow; subclasses fill the menu here.
		/// </summary>
		protected virtual void OnAboutToShow(IMenuManager menu)
		{
			if (AboutToShow != null)
				AboutToShow(this, menu);
		}

		public override void Update(bool force)
		{
			if (!force && !Dirty)
				return;
			if (menuItem != null && !menuItem.IsDisposed)
				Fill(menuItem.DropDownItems);
			if (contextMenu != null && !contextMenu.IsDisposed)
				Fill(contextMenu.Items);
			base.Dirty = false;
		}

		public virtual void UpdateAll(bool force)
		{
			Update(force);
			foreach (IContributionItem item in Items)
			{
				if (item is IMenuManager)
					((IMenuManager)item).UpdateAll(force);
			}
		}

		/// <summary>
		/// Rebuilds the strip items: visible items in order, with a separator between groups only
		/// where visible items stand on both sides.
		/// </summary>
		protected virtual void Fill(ToolStripItemCollection strip)
		{
			ToolStripItem[] old = new ToolStripItem[strip.Count];
			strip.CopyTo(old, 0);
			strip.Clear();
			foreach (ToolStripItem item in old)
			{
				// Mono keeps the shortcut key of a menu item taken out of a drop-down working.
				if (item is ToolStripMenuItem)
					((ToolStripMenuItem)item).ShortcutKeys = Keys.None;
				item.Dispose();
			}

			bool pendingSeparator = false;
			foreach (IContributionItem item in Items)
			{
				if (!item.Visible)
					continue;
				if (item.Separator)
				{
					pendingSeparator = true;
					continue;
				}
				if (item.IsGroupMarker)
					continue;
				if (pendingSeparator && strip.Count > 0)
					strip.Add(new ToolStripSeparator());
				pendingSeparator = false;
				int before = strip.Count;
				item.FillMenu(strip, before);
				for (int i = before; i < strip.Count; i++)
				{
					if (strip[i].Tag == null)
						strip[i].Tag = item;
				}
			}
		}

		#endregion

		#region Paths

		public virtual IContributionItem FindUsingPath(string path)
		{
			string id = path;
			string rest = null;
			int separator = path.IndexOf('/');
			if (separator != -1)
			{
				id = path.Substring(0, separator);
				rest = path.Substring(separator + 1);
			}
			IContributionItem item = Find(id);
			// Items of action sets and editors stand in the menu inside wrappers.
			if (item is ContributionItemWrapper)
				item = ((ContributionItemWrapper)item).WrappedItem;
			if (rest != null && item is IMenuManager)
				return ((IMenuManager)item).FindUsingPath(rest);
			return item;
		}

		public virtual IMenuManager FindMenuUsingPath(string path)
		{
			return FindUsingPath(path) as IMenuManager;
		}

		#endregion

		public virtual void Dispose()
		{
			foreach (IContributionItem item in Items)
				item.Dispose();
			if (menuItem != null)
				menuItem.Dispose();
			menuItem = null;
			if (contextMenu != null)
				contextMenu.Dispose();
			contextMenu = null;
		}
	}
}
