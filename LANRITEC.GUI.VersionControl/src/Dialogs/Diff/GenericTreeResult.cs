/*
 * Shows a tree-shaped diff as two side-by-side TreeViews, source on the left and destination on
 * the right, so that matching items sit on the same row. FillResults indexes the result spans by
 * status, walks the ids of the Unknown span in their listed order, looks up each id's real status
 * and dispatches to a builder that adds a node pair under parents found in two id-to-node maps.
 * Each node's Tag holds its partner in the other tree, and the select, expand and collapse
 * handlers use that link to mirror actions across the trees. A side with no counterpart gets an
 * empty light-gray placeholder; salmon, light green and white mark the other sides.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.GUI.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IContainer = System.ComponentModel.IContainer;
using System.Drawing.Imaging;
using System.Drawing;
using System.ComponentModel;

namespace LANRITEC.GUI.VersionControl.Dialogs.Diff
{
    public class GenericTreeResult : GenericResult
    {
        private TreeView treeSource;
        private TreeView treeDestination;
        private TreeNode rootNodeSource;
        private TreeNode rootNodeDestination;
        /// <summary>
        /// Shared by both trees; each image is appended, so an item's index is only known right
        /// after it is added.
        /// </summary>
        private ImageList imageList;
        private IContainer components;

        public GenericTreeResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing unless results, source and destination are all set; otherwise builds both
        /// trees and only then attaches them to the views.
        /// </summary>
        protected override void FillResults()
        {
            DiffResultSpanById treeResultSpan;
            IWorkbenchAdapter adapter;
            Dictionary<String, TreeNode> treeNodeMapSource;
            Dictionary<String, TreeNode> treeNodeMapDestination;
            Dictionary<DiffResultSpanStatus, DiffResultSpanById> statusMap;

            if (null == results || null == source || null == destination)
                return;

            // Index 0 is a fully transparent 16x16 bitmap and index 1 is the workspace node's
            // image, which the two roots use.
            imageList.Images.Add(new Bitmap(16, 16, PixelFormat.Format32bppArgb));
            adapter = diffOperation.TheWorkspaceNode.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
            imageList.Images.Add(adapter.GetImageDescriptor(diffOperation.TheWorkspaceNode).CreateImage());

            rootNodeSource = new TreeNode(source.Label, 1, 1);
            rootNodeDestination = new TreeNode(destination.Label, 1, 1);
            // The roots are linked like every other pair, so the handlers can mirror actions on
            // them too.
            rootNodeSource.Tag = rootNodeDestination;
            rootNodeDestination.Tag = rootNodeSource;

            treeNodeMapSource = new Dictionary<String, TreeNode>();
            treeNodeMapDestination = new Dictionary<String, TreeNode>();
            // The root is registered under String.Empty, so an item whose ParentId is String.Empty
            // is attached directly under the root.
            treeNodeMapSource.Add(String.Empty, rootNodeSource);
            treeNodeMapDestination.Add(String.Empty, rootNodeDestination);

            // One span per status; if the same status appears twice, the later span replaces the
            // earlier one.
            statusMap = new Dictionary<DiffResultSpanStatus, DiffResultSpanById>();
            foreach (DiffResultSpan r in results)
            {
                treeResultSpan = (DiffResultSpanById)r;
                statusMap[treeResultSpan.Status] = treeResultSpan;
            }

            // The Unknown span supplies the display order, and a KeyNotFoundException is thrown if
            // there is none. A parent's id must come before its children's ids, because the
            // builders look up the parent node by ParentId and the dictionary indexer throws if it
            // is not there yet.
            foreach (String id in statusMap[DiffResultSpanStatus.Unknown].IdList)
            {
                // An id found in no other span comes back as Unknown, matches no case and gets no
                // row.
                switch (GetIdStatus(id))
                {
                    // An item only in the source is handled by AddSource.
                    case DiffResultSpanStatus.DeleteSource:
                        AddSource(id, treeNodeMapSource, treeNodeMapDestination);
                        break;
                    case DiffResultSpanStatus.NoChange:
                        NoChange(id, treeNodeMapSource, treeNodeMapDestination);
                        break;
                    case DiffResultSpanStatus.AddDestination:
                        AddDestination(id, treeNodeMapSource, treeNodeMapDestination);
                        break;
                    case DiffResultSpanStatus.Replace:
                        Replace(id, treeNodeMapSource, treeNodeMapDestination);
                        break;
                }
            }

            treeSource.Nodes.Add(rootNodeSource);
            treeDestination.Nodes.Add(rootNodeDestination);
            treeSource.ExpandAll();
            treeDestination.ExpandAll();
        }

        /// <summary>
        /// Scans the spans in order, skipping the Unknown one, and returns the status of the first
        /// span whose IdList holds the id. Each call is a linear search over all spans, so
        /// FillResults does this once per listed id.
        /// </summary>
        private DiffResultSpanStatus GetIdStatus(String id)
        {
            // Unknown id status. There's no such id.
            DiffResultSpanStatus status = DiffResultSpanStatus.Unknown;
            foreach (DiffResultSpan drs in results)
            {
                DiffResultSpanById spanById = (DiffResultSpanById)drs;
                if (drs.Status != DiffResultSpanStatus.Unknown)
                {
                    if (spanById.IdList.Contains(id))
                        return drs.Status;
                }
            }
            return status;
        }

        /// <summary>
        /// Both sides exist but differ: source salmon, destination light green. If either item is
        /// missing, no pair is added.
        /// </summary>
        private void Replace(String id,
            Dictionary<String, TreeNode> parentSource,
            Dictionary<String, TreeNode> parentDestination)
        {
            int imageIndex;
            TreeNode nodeSource;
            TreeNode nodeDestination;
            Object adapter;
            IIdDiffItem sDiffItem;
            IIdDiffItem dDiffItem;

            sDiffItem = ((IIdDiffNode)source).GetById(id);
            dDiffItem = ((IIdDiffNode)destination).GetById(id);

            if (null == sDiffItem || null == dDiffItem)
                return;

            // -1 leaves the node without its own image when the item has no workbench adapter.
            imageIndex = -1;
            adapter = sDiffItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
            if (null != adapter)
            {
                imageList.Images.Add(((IWorkbenchAdapter)adapter).GetImageDescriptor(sDiffItem).CreateImage());
                // The image was just appended, so its index is Count - 1; with four images already
                // in the list the new one gets index 4.
                imageIndex = imageList.Images.Count - 1;
            }

            nodeSource = new TreeNode(sDiffItem.Label, imageIndex, imageIndex);
            nodeSource.BackColor = Color.Salmon;
            // Registering the node under its own id lets later children find it as their parent;
            // the indexer replaces any earlier node with the same id.
            parentSource[sDiffItem.Id] = nodeSource;
            parentSource[sDiffItem.ParentId].Nodes.Add(nodeSource);

            imageIndex = -1;
            adapter = dDiffItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
            if (null != adapter)
            {
                imageList.Images.Add(((IWorkbenchAdapter)adapter).GetImageDescriptor(dDiffItem).CreateImage());
                imageIndex = imageList.Images.Count - 1;
            }

            nodeDestination = new TreeNode(dDiffItem.Label, imageIndex, imageIndex);
            nodeDestination.BackColor = Color.LightGreen;
            parentDestination[dDiffItem.Id] = nodeDestination;
            parentDestination[dDiffItem.ParentId].Nodes.Add(nodeDestination);
            // The cross-links are what the tree event handlers follow.
            nodeSource.Tag = nodeDestination;
            nodeDestination.Tag = nodeSource;
        }

        /// <summary>
        /// Same as Replace, but both nodes are white because the item is unchanged.
        /// </summary>
        private void NoChange(String id,
            Dictionary<String, TreeNode> parentSource,
            Dictionary<String, TreeNode> parentDestination)
        {
            int imageIndex;
            TreeNode nodeSource;
            TreeNode nodeDestination;
            Object adapter;
            IIdDiffItem sDiffItem;
            IIdDiffItem dDiffItem;

            sDiffItem = ((IIdDiffNode)source).GetById(id);
            dDiffItem = ((IIdDiffNode)destination).GetById(id);

            if (null == sDiffItem || null == dDiffItem)
                return;

            imageIndex = -1;
            adapter = sDiffItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
            if (null != adapter)
            {
                imageList.Images.Add(((IWorkbenchAdapter)adapter).GetImageDescriptor(sDiffItem).CreateImage());
                imageIndex = imageList.Images.Count - 1;
            }

            nodeSource = new TreeNode(sDiffItem.Label, imageIndex, imageIndex);
            nodeSource.BackColor = Color.White;
            parentSource[sDiffItem.Id] = nodeSource;
            parentSource[sDiffItem.ParentId].Nodes.Add(nodeSource);

            imageIndex = -1;
            adapter = dDiffItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
            if (null != adapter)
            {
                imageList.Images.Add(((IWorkbenchAdapter)adapter).GetImageDescriptor(dDiffItem).CreateImage());
                imageIndex = imageList.Images.Count - 1;
            }

            nodeDestination = new TreeNode(dDiffItem.Label, imageIndex, imageIndex);
            nodeDestination.BackColor = Color.White;
            parentDestination[dDiffItem.Id] = nodeDestination;
            parentDestination[dDiffItem.ParentId].Nodes.Add(nodeDestination);
            nodeSource.Tag = nodeDestination;
            nodeDestination.Tag = nodeSource;
        }

        /// <summary>
        /// The item exists only in the destination: a light-green node on the right and an empty
        /// light-gray node on the left keep the rows aligned.
        /// </summary>
        private void AddDestination(String id,
            Dictionary<String, TreeNode> parentSource,
            Dictionary<String, TreeNode> parentDestination)
        {
            int imageIndex;
            TreeNode nodeSource;
            TreeNode nodeDestination;
            Object adapter;
            IIdDiffItem dDiffItem;

            dDiffItem = ((IIdDiffNode)destination).GetById(id);

            if (null == dDiffItem)
                return;

            imageIndex = -1;
            adapter = dDiffItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
            if (null != adapter)
            {
                imageList.Images.Add(((IWorkbenchAdapter)adapter).GetImageDescriptor(dDiffItem).CreateImage());
                imageIndex = imageList.Images.Count - 1;
            }

            nodeDestination = new TreeNode(dDiffItem.Label, imageIndex, imageIndex);
            nodeDestination.BackColor = Color.LightGreen;
            parentDestination[dDiffItem.Id] = nodeDestination;
            parentDestination[dDiffItem.ParentId].Nodes.Add(nodeDestination);

            nodeSource = new TreeNode();
            nodeSource.BackColor = Color.LightGray;
            // The placeholder is registered under the added item's id, so children of that item
            // also get their placeholders under it in the source tree.
            parentSource[dDiffItem.Id] = nodeSource;
            parentSource[dDiffItem.ParentId].Nodes.Add(nodeSource);

            nodeSource.Tag = nodeDestination;
            nodeDestination.Tag = nodeSource;
        }

        /// <summary>
        /// Mirror of AddDestination for an item that exists only in the source: a salmon node on
        /// the left and a gray placeholder on the right.
        /// </summary>
        private void AddSource(String id,
            Dictionary<String, TreeNode> parentSource,
            Dictionary<String, TreeNode> parentDestination)
        {
            int imageIndex;
            TreeNode nodeSource;
            TreeNode nodeDestination;
            Object adapter;
            IIdDiffItem sDiffItem;

            sDiffItem = ((IIdDiffNode)source).GetById(id);

            if (null == sDiffItem)
                return;

            imageIndex = -1;
            adapter = sDiffItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
            if (null != adapter)
            {
                imageList.Images.Add(((IWorkbenchAdapter)adapter).GetImageDescriptor(sDiffItem).CreateImage());
                imageIndex = imageList.Images.Count - 1;
            }

            nodeSource = new TreeNode(sDiffItem.Label, imageIndex, imageIndex);
            nodeSource.BackColor = Color.Salmon;
            parentSource[sDiffItem.Id] = nodeSource;
            parentSource[sDiffItem.ParentId].Nodes.Add(nodeSource);

            nodeDestination = new TreeNode();
            nodeDestination.BackColor = Color.LightGray;
            parentDestination[sDiffItem.Id] = nodeDestination;
            parentDestination[sDiffItem.ParentId].Nodes.Add(nodeDestination);

            nodeSource.Tag = nodeDestination;
            nodeDestination.Tag = nodeSource;
        }

        /// <summary>
        /// Both trees share the image list and the same three event handlers; Load and Resize
        /// handle the layout instead of docking.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericTreeResult));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.treeSource = new System.Windows.Forms.TreeView();
            this.treeDestination = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // treeSource
            // 
            this.treeSource.FullRowSelect = true;
            this.treeSource.HideSelection = false;
            resources.ApplyResources(this.treeSource, "treeSource");
            this.treeSource.ImageList = this.imageList;
            this.treeSource.Name = "treeSource";
            this.treeSource.ShowLines = false;
            this.treeSource.ShowRootLines = false;
            this.treeSource.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterCollapse);
            this.treeSource.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            this.treeSource.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterExpand);
            // 
            // treeDestination
            // 
            this.treeDestination.FullRowSelect = true;
            this.treeDestination.HideSelection = false;
            resources.ApplyResources(this.treeDestination, "treeDestination");
            this.treeDestination.ImageList = this.imageList;
            this.treeDestination.Name = "treeDestination";
            this.treeDestination.ShowLines = false;
            this.treeDestination.ShowRootLines = false;
            this.treeDestination.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterCollapse);
            this.treeDestination.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            this.treeDestination.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterExpand);
            // 
            // GenericTreeResult
            // 
            this.Controls.Add(this.treeDestination);
            this.Controls.Add(this.treeSource);
            this.Name = "GenericTreeResult";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.Results_Load);
            this.Resize += new System.EventHandler(this.Results_Resize);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Splits the client area into two halves with a one-pixel gap. With a width of 400, w is
        /// 200, the source spans x 0 to 199 and the destination starts at 201 with width 199.
        /// </summary>
        private void Results_Resize(Object sender, EventArgs e)
        {
            int w = this.ClientRectangle.Width / 2;

            treeSource.Location = new System.Drawing.Point(0, 0);
            treeSource.Width = w;
            treeSource.Height = this.ClientRectangle.Height;

            treeDestination.Location = new System.Drawing.Point(w + 1, 0);
            treeDestination.Width = this.ClientRectangle.Width - (w + 1);
            treeDestination.Height = this.ClientRectangle.Height;
        }

        /// <summary>
        /// Runs the resize logic once so the trees are laid out before the first resize event.
        /// </summary>
        private void Results_Load(Object sender, EventArgs e)
        {
            Results_Resize(sender, e);
        }

        /// <summary>
        /// Selects the partner node in the other tree and scrolls it into view; every node built by
        /// this class has a partner in its Tag.
        /// </summary>
        private void tree_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            TreeNode node = (TreeNode)e.Node.Tag;
            node.EnsureVisible();
            node.TreeView.SelectedNode = node;
        }

        /// <summary>
        /// Collapses the partner too. The IsExpanded check stops the partner's own AfterCollapse
        /// event from bouncing back forever, because by then the first node is already collapsed.
        /// </summary>
        private void tree_AfterCollapse(Object sender, TreeViewEventArgs e)
        {
            TreeNode node = (TreeNode)e.Node.Tag;
            node.EnsureVisible();
            if (node.IsExpanded)
                node.Collapse();
        }

        /// <summary>
        /// Expands the partner, with the same check so the mirrored AfterExpand ends after one
        /// round trip.
        /// </summary>
        private void tree_AfterExpand(Object sender, TreeViewEventArgs e)
        {
            TreeNode node = (TreeNode)e.Node.Tag;
            node.EnsureVisible();
            if (!node.IsExpanded)
                node.Expand();
        }
    }
}
