/*
 * Menu form of the contribution wrapper: most menu members forward to the wrapped menu through
 * ParentMenuManager. Find hands back submenus as their own MenuManagerWrapper, cached per inner
 * menu in a lazily built table. Repeated lookups therefore return the same wrapper, and both
 * Visible and Clear cascade down through those cached wrappers. The fill methods contribute
 * nothing while the wrapper is hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
namespace LANRITEC.GUI.Actions {
	public class MenuManagerWrapper : ContributionManagerWrapper, IMenuManager {
		public MenuManagerWrapper(IMenuManager menuManager) : base(menuManager) {
		}

		/// <summary>
		/// Splits at the first "/": for "file/recent/list", Find("file") runs, then the found
		/// menu's FindUsingPath("recent/list"). If a segment does not resolve to a menu, the item
		/// found so far is returned although path remains.
		/// </summary>
		public virtual IContributionItem FindUsingPath(string path) {
			string groupName = path;
			string restOfPath = null;
			int ix = path.IndexOf("/");
			if (ix != -1) {
				groupName = path.Substring(0, ix);
				restOfPath = path.Substring(ix + 1);
			}
			IContributionItem item = Find(groupName);
			if (restOfPath != null && item is IMenuManager) {
				IMenuManager mgr = (IMenuManager)item;
				item = mgr.FindUsingPath(restOfPath);
			}
			return item;
		}

		/// <summary>
		/// Gives null when the path ends on an item that is not a menu.
		/// </summary>
		public virtual IMenuManager FindMenuUsingPath(string path) {
			return FindUsingPath(path) as IMenuManager;
		}

		public virtual void UpdateAll(bool force) {
			ParentMenuManager.UpdateAll(force);
		}

		public virtual event MenuAboutToShowHandler AboutToShow {
			add { ParentMenuManager.AboutToShow += value; }
			remove { ParentMenuManager.AboutToShow -= value; }
		}

		/// <summary>
		/// Item wrappers are unwrapped, and a submenu is replaced by its cached wrapper so it
		/// inherits this wrapper's visibility.
		/// </summary>
		public override IContributionItem Find(string id) {
			IContributionItem item = ParentMenuManager.Find(id);
			if (item is ContributionItemWrapper)
				item = UnWrap(item);
			if (item is IMenuManager) {
				IMenuManager manager = (IMenuManager)item;
				item = GetWrapper(manager);
			}
			return item;
		}

		public override void Update(bool force) {
			ParentMenuManager.Update(force);
		}

		/// <summary>
		/// After the base removes this wrapper's items, each cached submenu wrapper is cleared in
		/// turn. The table is then dropped, so the next GetWrapper call builds it again.
		/// </summary>
		public override void Clear() {
			base.Clear();

			// clear all the menu managers 
			if (mapMenuToWrapper != null) {
				IEnumerator enumerator = mapMenuToWrapper.Values.GetEnumerator();
				while (enumerator.MoveNext()) {
					MenuManagerWrapper wrapper = enumerator.Current as MenuManagerWrapper;
					wrapper.Clear();
				}
				mapMenuToWrapper.Clear();
				mapMenuToWrapper = null;
			}
		}

		#region MenuManager
		/**
		 * Fills the status bar with the provided menu manager's
		 * items if visible.
		 */
		public void FillStatusBar(ToolStripItemCollection items, int index) {
			// While hidden, nothing is added to the status bar; FillMenu and FillToolBar below
			// follow the same rule.
			if (Visible)
				ParentMenuManager.FillStatusBar(items, index);
		}

		/**
		 * Fills the menu with the provided menu manager's
		 * items if visible.
		 */
		public void FillMenu(ToolStripItemCollection items, int index) {
			if (Visible)
				ParentMenuManager.FillMenu(items, index);
		}

		/**
		 * Fills the tool bar with the provided menu manager's
		 * items if visible.
		 */
		public void FillToolBar(ToolStripItemCollection items, int index) {
			if (Visible)
				ParentMenuManager.FillToolBar(items, index);
		}

		public string Identifier {
			get { return ParentMenuManager.Identifier; }
		}
		/**
	 * Returns whether this contribution item is visible.
	 *
	 * @return <code>true</code> if this contribution item is
	 *  visible, and <code>false</code> if invisible
	 */
		public override bool Visible {
			get {
				return base.Visible;
			}
			set {
				// The new value is pushed on to every cached submenu wrapper.
				base.Visible = value;
				if (mapMenuToWrapper != null) {
					IEnumerator enumerator = mapMenuToWrapper.Values.GetEnumerator();
					while (enumerator.MoveNext()) {
						MenuManagerWrapper wrapper = enumerator.Current as MenuManagerWrapper;
						wrapper.Visible = Visible;
					}
				}
			}
		}

		public bool Enabled {
			get {
				// A hidden wrapper reports disabled whatever the wrapped menu says.
				return Visible && ParentMenuManager.Enabled;
			}
		}

		public override bool Dirty {
			get {
				// Only the getter is overridden and reads the wrapped menu as a
				// ContributionManager; setting still goes through the base to the wrapped manager.
				return (ParentMenuManager as ContributionManager).Dirty;
			}
		}

		public bool IsDynamic {
			get {
				return ParentMenuManager.IsDynamic;
			}
		}

		public bool IsGroupMarker {
			get {
				return ParentMenuManager.IsGroupMarker;
			}
		}

		public bool Separator {
			get {
				return ParentMenuManager.Separator;
			}
		}

		public virtual void Update() {
			ParentMenuManager.Update();
		}
		#endregion
		public void Dispose() {
		}

		private Hashtable mapMenuToWrapper;

		/// <summary>
		/// Parent returns the wrapped manager, so this is that manager seen as a menu.
		/// </summary>
		protected IMenuManager ParentMenuManager {
			get {
				return Parent as IMenuManager;
			}
		}

		/// <summary>
		/// The first call creates the table; later calls for the same inner menu return the stored
		/// wrapper instead of a new one.
		/// </summary>
		protected virtual IMenuManager GetWrapper(IMenuManager menuManager) {
			if (mapMenuToWrapper == null)
				mapMenuToWrapper = new Hashtable();
			MenuManagerWrapper wrapper = mapMenuToWrapper[menuManager] as MenuManagerWrapper;
			if (wrapper == null) {
				wrapper = WrapMenu(menuManager) as MenuManagerWrapper;
				mapMenuToWrapper[menuManager] = wrapper;
			}
			return wrapper;
		}

		/// <summary>
		/// A new submenu wrapper takes this wrapper's current visibility.
		/// </summary>
		protected virtual IMenuManager WrapMenu(IMenuManager menuManager) {
			MenuManagerWrapper wrap = new MenuManagerWrapper(menuManager);
			wrap.Visible = Visible;
			return wrap;
		}
	}
}
