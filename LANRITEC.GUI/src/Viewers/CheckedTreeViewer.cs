using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Util;

namespace LANRITEC.GUI.Viewers
{
	public class CheckedTreeViewer : TreeViewer, ICheckedSelectionProvider
	{
        /// <summary>
        /// The list of listeners interested in checked selection changed events.
        /// </summary>
        private SelectionChangedEventHandler listeners;

        public CheckedTreeViewer()
			: this(new TreeViewEx())
		{
		}

        public CheckedTreeViewer(TreeView tree)
            : base(tree)
        {
            // Check boxes are forced on for any supplied tree, including a caller's plain
            // TreeView.
            this.tree.CheckBoxes = true;
        }

        #region ICheckedSelectionProvider

        #region ICheckedSelectionProvider

        /// <summary>
        /// Tests whether all of the nodes are checked.
        /// </summary>
        /// <returns>True if they are all checked.</returns>
        public virtual bool AllChecked
        {
            get
            {
                // The result is kept in a one-element array because the handler can only write
                // through the shared state object. An empty tree leaves it true.
                object state = new bool[] { true };
                PreorderVisitNodes(new PreorderVisitNodesHandler( AllChecked_PreorderHandler), state);
                return ((bool[])state)[0];
            }
        }

        /// <summary>
        /// Tries whether all of the nodes are unchecked.
        /// </summary>
        /// <returns>True if they are all unchecked.</returns>
        public virtual bool AllUnchecked
        {
            get
            {
                // Like AllChecked, an empty tree reports true.
                object state = new bool[] { true };
                PreorderVisitNodes(new PreorderVisitNodesHandler( AllUnchecked_PreorderHandler), state);
                return ((bool[])state)[0];
            }
        }

        public virtual void MassSetCheckedValue(bool value)
        {
            TreeView tree = (TreeView)Control;
            tree.BeginUpdate();
            // Setting Checked raises AfterCheck per node, so listeners are notified once for every
            // node that changes.
            PreorderVisitNodes(new PreorderVisitNodesHandler( MassSetCheckedValue_PreorderHandler), value);
            tree.EndUpdate();
        }

        /// <summary>
        /// Traverses the tree starting from the top level items. Preorder.
        /// </summary>
        /// <param name="handler">
        /// The preorder handler, returns false if traversing the tree should stop.
        /// </param>
        /// <param name="state">
        /// The state object to be passed along to the handler.
        /// </param>
        protected void PreorderVisitNodes(PreorderVisitNodesHandler handler, object state)
        {
            // A queue makes this breadth-first, level by level, despite the name. A false return
            // from the handler stops the whole walk.
            Queue nodes = new Queue();

            foreach (TreeNode node in tree.Nodes)
                nodes.Enqueue(node);

            while (nodes.Count > 0)
            {
                TreeNode node = (TreeNode)nodes.Dequeue();

                // Children of a node are only queued after the handler accepts it, so stopping at
                // a node also skips everything below it.
                if (!handler(state, node)) break;

                foreach (TreeNode child in node.Nodes)
                    nodes.Enqueue(child);
            }
        }

        protected override void HookControl(Control control)
        {
            base.HookControl(control);

            TreeView tree = control as TreeView;
            if (tree != null)
                tree.AfterCheck += new TreeViewEventHandler(Tree_AfterCheck);
        }

        protected override void UnhookControl(Control control)
        {
            TreeView tree = control as TreeView;
            if (tree != null)
                tree.AfterCheck -= new TreeViewEventHandler(Tree_AfterCheck);
            base.UnhookControl(control);
        }

        private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            OnCheckedSelectionChanged(CheckedSelection);
        }

        protected bool CheckedSelection_get_PreorderHandler(object state, TreeNode node)
        {
            ArrayList items = (ArrayList)state;
            if (node.Checked)
                items.Add(node.Tag);
            return true;
        }

        protected bool CheckedSelection_set_PreorderHandler(object state, TreeNode node)
        {
            ArrayList items = (ArrayList)state;
            bool containsTag = items.Contains(node.Tag);

            // Checked is written only when it differs, so unchanged nodes raise no AfterCheck.
            if (node.Checked != containsTag)
                node.Checked = containsTag;

            // Matched tags are consumed from the list, and the walk goes on over every node.
            // If the same tag is on two nodes, only the first gets checked.
            if (containsTag)
                items.Remove(node.Tag);
            // Nodes after the last match are unchecked because the walk does not stop early.
            return true;
        }

        protected bool AllChecked_PreorderHandler(object state, TreeNode node)
        {
            if (!node.Checked)
            {
                ((bool[])state)[0] = false;
                return false;
            }
            return true;
        }

        protected bool AllUnchecked_PreorderHandler(object state, TreeNode node)
        {
            if (node.Checked)
            {
                ((bool[])state)[0] = false;
                return false;
            }
            return true;
        }

        protected bool MassSetCheckedValue_PreorderHandler(object state, TreeNode node)
        {
            bool value = (bool)state;
            if (node.Checked != value)
                node.Checked = value;
            return true;
        }

        public virtual ISelection CheckedSelection
        {
            get
            {
                ArrayList items = new ArrayList();
                PreorderVisitNodes(new PreorderVisitNodesHandler( CheckedSelection_get_PreorderHandler), items);
                // No checked nodes gives the shared Empty selection, not an empty new one.
                return (items.Count > 0) ? new StructuredSelection(items) : StructuredSelection.Empty;
            }
            set
            {
                TreeView tree = (TreeView)Control;
                // A selection that is not structured is treated like an empty one and clears every
                // check.
                ArrayList items = (value is IStructuredSelection) ? ((IStructuredSelection) value).ToArrayList(): new ArrayList();
                
                StructuredSelection newSelection = StructuredSelection.Empty;

                if (items.Count == 0)
                    MassSetCheckedValue(false);
                else
                {
                    for (int i = 0, N = items.Count; i < N; ++i)
                        InternalExpand(items[i], true);
                    tree.BeginUpdate();
                    PreorderVisitNodes(new PreorderVisitNodesHandler(CheckedSelection_set_PreorderHandler), items);
                    tree.EndUpdate();
                    if (items.Count > 0)
                    {
                        // Items left in the list were not found in the tree. The event reports
                        // the items that were checked, without those left-over items.
                        ArrayList remainingItems = ((IStructuredSelection)value).ToArrayList();
                        for (int i = 0, N = items.Count; i < N; ++i)
                            remainingItems.Remove(items[i]);
                        newSelection = new StructuredSelection(remainingItems);
                    }
                    else
                        newSelection = new StructuredSelection(((IStructuredSelection)value).ToArrayList());
                }
                OnCheckedSelectionChanged(newSelection);
            }
        }

        public event SelectionChangedEventHandler CheckedSelectionChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                listeners += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                listeners -= value;
            }
        }

        protected virtual void OnCheckedSelectionChanged(ISelection selection)
        {
            if( listeners != null )
                listeners( this, new SelectionChangedEventArgs(selection) );
        }

        #endregion

        #endregion

        #region Support

        protected delegate bool PreorderVisitNodesHandler(object state, TreeNode node);

        #endregion
    }
}
