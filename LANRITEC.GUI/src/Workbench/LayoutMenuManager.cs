/*
 * Builds a WinForms MenuStrip for the main layout menu from this manager's contribution items and
 * keeps it in step with them. The Control getter creates the strip lazily and fills it, and Update
 * does nothing until the strip exists. Update first removes strip entries that no longer map to a
 * visible, enabled, non-dynamic item in the current list. It then walks the list, keeps entries
 * already in place and has each other item fill itself in at the matching position. Each new
 * ToolStripItem is tagged with its item so later updates can match it.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Workbench
{
	internal class LayoutMenuManager : MenuManager
	{
        private MenuStrip menubar;
		public LayoutMenuManager() : base("MainLayoutMenu", "MainLayoutMenu")
		{
		}

		public MenuStrip Control
		{
			get
			{
				if (menubar == null)
				{
					menubar = new MenuStrip();
					menubar.Name = Identifier;
					Update(false);
				}
				return menubar;
			}
		}

		public override void Dispose()
		{
			base.Dispose ();
			if (menubar != null) 
				menubar = null;
		}

		public override void Update(bool force)
		{
			if (menubar == null)
				return;
			
			// Rebuilds only when forced or marked dirty; Dirty is cleared only after a full pass.
			if (!force && !Dirty)
				return;

			int oldSize;

			IContributionItem[] ci = Items;
			ArrayList list = new ArrayList(ci.Length);

			for (int i = 0; i < ci.Length; i++)
			{
				IContributionItem item = ci[i];
				if ((item == null) || !item.Visible || !item.Enabled)
					continue;
				list.Add(item);
			}

			//remove all non-contribution items, or all items that are not
			//from a contribution item (may have been reordered)
			ToolStripItem[] mi = new ToolStripItem[menubar.Items.Count];
			//take a snapshot
			menubar.Items.CopyTo(mi, 0);

			for (int i = 0; i < mi.Length; ++i)
			{
				IContributionItem ici = mi[i].Tag as IContributionItem;
				// Dynamic items are removed on every update, so the second pass finds no matching
				// entry and calls FillMenu to rebuild them.
				if (ici == null || !list.Contains(ici) || ici.IsDynamic || !ici.Visible || !ici.Enabled)
				{
					menubar.Items.Remove(mi[i]);
					mi[i].Dispose();
				}
			}

			mi = new ToolStripItem[menubar.Items.Count];
			//take a snapshot
			menubar.Items.CopyTo(mi, 0);

			int mii = 0;
			int jj = 0;

			foreach(object obj in list)
			{
				IContributionItem newItem = obj as IContributionItem;
				IContributionItem mci = null;
				if (mii < mi.Length)
					mci = mi[mii].Tag as IContributionItem;

                // If the strip entry at mii already belongs to this item, both cursors advance;
                // otherwise the item inserts at jj. Example: list [A,B] and strip [A]: A matches
                // (mii=1, jj=1), B fills at index 1, and one added entry tags Items[1] and leaves
                // jj=2.
                if ((mci != null) && newItem.Equals(mci))
                {
                    mii++; // same item, move to the next item
                    jj++;
                }
				else
				{
					oldSize = menubar.Items.Count;
					newItem.FillMenu(menubar.Items, jj);
					// addCount is how many entries FillMenu inserted; the loop tags that many
					// entries starting at jj.
					int addCount = menubar.Items.Count - oldSize;

					for (int i = 0; i < addCount; i++)
					{
						menubar.Items[jj++].Tag = newItem;
					}
				}
			}
			Dirty = false;
		}
	}
}
