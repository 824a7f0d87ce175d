/*
 * Keeps a tool item's toolbar contributions in groups ordered by contributing identifier, and ties
 * the owning tool item's visibility to whether any of them is shown. Group marker items
 * (IToolItemGroup) split the flat Items list into sections. FindGroupInsertionPoint and
 * FindItemInsertionPointInGroup compute an index by comparing identifiers with String.CompareTo.
 * Insert then turns that index into an insertion keyed on an existing item's identifier. Every add
 * or removal runs Update, which hides the tool item when no non-separator item is visible.
 * toolItem must be set before any base group or base item is added, because those paths read its
 * Identifier.
 */
using System;
using LANRITEC.GUI.Actions;
using System.Windows.Forms;

namespace LANRITEC.GUI.Internal
{
    public class ToolItemToolBarManager : ToolBarManager
    {

        internal ToolManager parentManager;
        /// <summary>
        /// Owning tool item. Its Identifier is the contributing id for base groups, and for items
        /// that are not PluginActionToolItem. While it is null, Visible reads false and setting
        /// visibility does nothing.
        /// </summary>
        internal ToolContributionItem toolItem;

        public ToolItemToolBarManager(string identifier)
            : base(identifier, identifier)
        {
        }

        /// <summary>
        /// Method AddBaseGroup. Add A base group for the base toolitem .
        /// </summary>
        internal virtual void AddBaseGroup(String groupId, Boolean separator)
        {
            // Base groups are tagged with the owning tool item's identifier, so they sort among
            // adjunct groups by that id.
            IContributionItem item = new ToolItemGroup(groupId, separator, this.toolItem.Identifier);
            // Lands after the last group with the same contributing id, or before the first group
            // whose id sorts after it.
            int insertionIndex = FindGroupInsertionPoint(this.toolItem.Identifier);
            this.Insert(insertionIndex, item);
        }


        /// <summary>
        /// Method AddAdjunctItem.Add Contribution item to adjunct Group.
        /// </summary>
        internal virtual void AddAdjunctItemToGroup(String groupId, String contributingId, IContributionItem actionContribution)
        {
            // A missing group yields -1, which Insert turns into an append at the end.
            int insertionIndex = FindItemInsertionPointInGroup(contributingId, groupId);
            this.Insert(insertionIndex, actionContribution);
        }

        /// <summary>
        /// Method AddBaseItem.Add a base Contribution Item to the base group.
        /// </summary>
        internal virtual void AddBaseItemToGroup(String groupId, IContributionItem actionContribution)
        {
            int insertionIndex = FindItemInsertionPointInGroup(this.toolItem.Identifier, groupId);
            this.Insert(insertionIndex, actionContribution);
        }

        /// <summary>
        /// Method AddAdjunctGroup. Add an adjunct Group.
        /// </summary>
        internal virtual void AddAdjunctGroup(String groupId, String contributingId)
        {
            // Adjunct groups are always created with the separator flag set, unlike base groups,
            // whose flag comes from the caller.
            IContributionItem item = new ToolItemGroup(groupId, true, contributingId);
            int insertionIndex = FindGroupInsertionPoint(contributingId);
            this.Insert(insertionIndex, item);
        }

        /// <summary>
        /// Method Insert. Insert an item to the IContributionItems  at the specified index.
        /// </summary>
        internal virtual void Insert(int index, IContributionItem item)
        {
            // A negative index, -1 for not found, or an empty list appends at the end.
            IContributionItem[] items = this.Items;
            // A negative index, such as -1 for not found, or an empty list falls through to Add.
            if (index >= 0 && items.Length > 0)
            {
                if (index >= items.Length)
                {
                    // An index at or past the end is clamped to the last item. For example, with 3
                    // items, index 5 becomes 2, and the insert is keyed on items[2].Identifier.
                    index = items.Length - 1;
                }
                this.Insert(items[index].Identifier, item, true);
            }
            else
            {
                this.Add(item);
            }
        }

        #region Public Methods

        public override ToolStrip CreateControl()
        {
            return base.CreateControl();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion Public Methods

        /// <summary>
        /// Method FindEndOfGroup. Getting the index of the of the group end point.
        /// </summary>
        protected internal virtual int FindEndOfGroup(string groupId)
        {
            // Returns -1 if the group is absent, otherwise the index of the next group marker
            // after it, or Items.Length. For [G1, a, b, G2], FindEndOfGroup("G1") gives 3.
            int index = this.IndexOf(groupId);
            if (index == -1)
                return index;
            index++;
            IContributionItem[] itemArray = this.Items;
            while (index < itemArray.Length)
            {
                // Only items that are ContributionItem instances and also IToolItemGroup stop the
                // scan.
                ContributionItem ci = itemArray[index] as ContributionItem;
                if (ci is IToolItemGroup)
                {
                    break;
                }
                else
                {
                    index++;
                }
            }
            return index;
        }

        /// <summary>
        /// Method FindGroupInsertionPoint.Getting the index of the Group Insertion point.
        /// </summary>
        protected internal virtual int FindGroupInsertionPoint(string contributingId)
        {

            IContributionItem[] ciArray = this.Items;
            int i = 0;
            IContributionItem foundGroup = null;
            while (i < ciArray.Length)
            {
                IContributionItem candidate = ciArray[i];
                if (candidate is IToolItemGroup)
                {
                    IToolItemGroup groupCandidate = candidate as IToolItemGroup;
                    // contributingId must not be null. Groups are expected in ascending
                    // contributing-id order for this early break to be meaningful.
                    int test = contributingId.CompareTo(groupCandidate.ContributingId);
                    if (test < 0)
                    {
                        break;
                    }
                    else if (test == 0)
                        foundGroup = candidate;
                }
                i++;
            }
            // With groups tagged "a" at 0 and "c" at 2: id "b" stops at index 2, before "c". Id
            // "a" matches the group at 0 and returns its end, which is 2.
            if (foundGroup != null)
                i = FindEndOfGroup(foundGroup.Identifier);
            return i;
        }

        /// <summary>
        /// Method FindItemInsertionPointInGroup.Finding the insertion index for an item in a given group.
        /// </summary>
        protected internal virtual int FindItemInsertionPointInGroup(string contributingId, string groupId)
        {
            // Both -1 here and Items.Length at the end are valid inputs for Insert.
            int index = this.IndexOf(groupId);
            if (index == -1)
            {
                return -1;
            }
            index++;
            IContributionItem[] ciArray = this.Items;
            while (index < ciArray.Length)
            {
                IContributionItem candidate = ciArray[index];
                if (candidate is IToolItemGroup)
                {
                    break;
                }
                else
                {
                    string sourceId;
                    if (candidate is PluginActionToolItem)
                    {
                        sourceId = (candidate as PluginActionToolItem).ActionSetId;
                    }
                    else
                    {
                        // Items that are not plugin action items count as coming from the owning
                        // tool item.
                        sourceId = toolItem.Identifier;
                    }
                    // Stops at the first item whose source id is equal to or greater than
                    // contributingId. Equal ids therefore get an index in front of existing items
                    // from the same source, not after them.
                    int test = contributingId.CompareTo(sourceId);
                    if (test == 0)
                        break;
                    if (test < 0)
                    {
                        break;
                    }
                    index++;
                }

            }
            return index;
        }

        /// <summary>
        /// Returns whether the manager is visible.
        /// </summary>
        /// <returns> <code>true</code> if this manager is visible,<code>false</code> otherwise.</returns>
        public override bool Visible
        {
            get
            {
                // The manager has no visibility of its own; it reads and writes the tool item's.
                if (toolItem == null)
                    return false;
                return toolItem.Visible;
            }
            set
            {
                if (toolItem != null)
                {
                    toolItem.Visible = value;
                }
            }
        }

        protected override void ItemAdded(IContributionItem item)
        {
            base.ItemAdded(item);
            // Each structural change recomputes the tool item's visibility through Update.
            this.Update(true);
        }

        protected override void ItemRemoved(IContributionItem item)
        {
            base.ItemRemoved(item);
            this.Update(true);
        }

        protected internal virtual void SetVisible(bool visible, bool forceVisibility)
        {
            if (toolItem != null)
                toolItem.SetVisible(visible, forceVisibility);
        }

        public override void Update(bool force)
        {
            base.Update(force);

            bool hasVisibleItems = false;
            // Separators never count. An empty list, or one holding only separators or hidden
            // items, hides the tool item.
            foreach (var item in Items)
            {
                if (!(item is SeparatorItem) && item.Visible)
                {
                    hasVisibleItems = true;
                }
            }
            // Passes forceVisibility as true to the tool item's SetVisible.
            SetVisible(hasVisibleItems, true);
        }

        protected internal virtual ToolContributionItem ToolItem
        {
            get
            {
                return toolItem;
            }

            set
            {
                toolItem = value; ;
            }
        }

        protected internal virtual ToolManager ParentManager
        {
            get
            {
                return parentManager;
            }

            set
            {
                parentManager = value;
            }
        }
    }
}
