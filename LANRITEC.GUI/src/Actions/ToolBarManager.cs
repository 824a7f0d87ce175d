/*
 * Keeps a WinForms ToolStrip in step with the manager's contribution items. CreateControl builds
 * the strip on first use, or again after it has been disposed, and fills it through Update. Update
 * filters the items, removes strip entries that are no longer wanted, and inserts missing ones in
 * order. Each ToolStripItem's Tag holds the contribution item that made it, and later updates
 * match on that link.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANRITEC.GUI.Actions
{
    public class ToolBarManager : ContributionManager, IDisposable, IToolBarManager, IContributionManager
    {
        /// <summary>
        /// Gives both the identifier and the name as empty strings.
        /// </summary>
        public ToolBarManager()
            : this("", "")
        {
        }
        private string identifier = null;
        private string name = null;
        public ToolBarManager(string identifier, string name)
        {
            this.identifier = identifier;
            this.name = name;
        }
        public string Identifier
        {
            get { return identifier; }
        }
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }
        private ToolStrip toolbar;

        /// <summary>
        /// A fresh strip has no items, so Update(true) is forced to fill it regardless of Dirty.
        /// </summary>
        public virtual ToolStrip CreateControl()
        {
            if (toolbar == null || toolbar.IsDisposed)
            {
                toolbar = new ToolStrip();
                toolbar.Name = Identifier;
                Update(true);
            }
            return toolbar;
        }

        /// <summary>
        /// Reading this property can create and fill the strip as a side effect.
        /// </summary>
        public virtual ToolStrip Control
        {
            get { return CreateControl(); }
        }

        /// <summary>
        /// Does nothing until CreateControl has made a live strip, and nothing unless forced or
        /// Dirty.
        /// </summary>
        public override void Update(bool force)
        {
            if ((toolbar == null) || toolbar.IsDisposed)
                return;
            if (!force && !Dirty)
                return;
            int currentItemCount = toolbar.Items.Count;
            IContributionItem[] newContributionItems = Items;

            // Hidden items are dropped, and a separator is kept only when a visible item comes
            // both before and after it. A run of separators collapses to its last one. For
            // example, [sep, A, s1, s2, B, s3] becomes [A, s2, B].
            List<IContributionItem> cache = new List<IContributionItem>(newContributionItems.Length);
            IContributionItem lastVisibleSeparator = null;
            foreach (IContributionItem newContributionItem in newContributionItems)
            {
                if (!newContributionItem.Visible)
                    continue;
                if (newContributionItem.Separator)
                {
                    lastVisibleSeparator = newContributionItem;
                    continue;
                }
                if (lastVisibleSeparator != null)
                {
                    if (cache.Count > 0)
                        cache.Add(lastVisibleSeparator);
                    lastVisibleSeparator = null;
                }
                cache.Add(newContributionItem);
            }
            ToolStripItemCollection existingItems = toolbar.Items;
            List<ToolStripItem> toRemove = new List<ToolStripItem>();
            IContributionItem existingIContributionItem;
            // Removals are collected first because the collection can't change while it is being
            // enumerated. Untagged entries are removed as well.
            foreach (ToolStripItem existingItem in existingItems)
            {
                existingIContributionItem = existingItem.Tag as
                        IContributionItem;
                if (existingIContributionItem == null
                        || !cache.Contains(existingIContributionItem))
                    toRemove.Add(existingItem);
            }
            foreach (ToolStripItem itemToRemove in toRemove)
            {
                existingIContributionItem = itemToRemove.Tag as
                        IContributionItem;
                if (existingIContributionItem != null)
                    existingIContributionItem.Dispose();
                existingItems.Remove(itemToRemove);
                itemToRemove.Dispose();
            }
            existingItems = toolbar.Items;
            IContributionItem newIContributionItem, existingIContributionTag;
            int existingItemIndex = 0, realCurrentItemCount = 0;
            // Entries whose Tag equals the next wanted item are kept and the index moves on.
            foreach (object newItem in cache)
            {
                newIContributionItem = newItem as IContributionItem;
                existingIContributionTag = null;
                if (existingItemIndex < existingItems.Count)
                    existingIContributionTag = existingItems[existingItemIndex].Tag as IContributionItem;
                if (existingIContributionTag != null && newIContributionItem.Equals(existingIContributionTag))
                {
                    existingItemIndex++;
                    realCurrentItemCount++;
                }
                else if (existingIContributionTag != null
                        && existingIContributionTag.Separator
                        && newIContributionItem.Separator)
                {
                    // A separator stands in for another separator by retagging, so its control is
                    // not rebuilt.
                    existingItems[existingItemIndex].Tag = newIContributionItem;
                    existingItemIndex++;
                    realCurrentItemCount++;
                }
                else
                {
                    // The item count before and after FillToolBar gives how many controls it
                    // added. For example, 3 before and 5 after makes created 2, and those two are
                    // tagged from realCurrentItemCount onward.
                    int index = existingItems.Count;
                    newIContributionItem.FillToolBar(existingItems, realCurrentItemCount);
                    int created = existingItems.Count - index;
                    for (int i = 0; i < created; ++i)
                        existingItems[realCurrentItemCount++].Tag = newIContributionItem;
                    // Skip past the items just inserted before the current one.
                    existingItemIndex += created;
                }
            }
        }
        /// <summary>
        /// Clearing the field lets a later CreateControl build a new strip, and every current
        /// contribution item is disposed too.
        /// </summary>
        public virtual void Dispose()
        {
            if (toolbar != null && !toolbar.IsDisposed)
            {
                toolbar.Dispose();
            }
            toolbar = null;
            IContributionItem[] items = Items;
            foreach (IContributionItem item in items)
                item.Dispose();
        }
    }
}
