/*
 * Hosts the preferences dialog, with a tree of preference pages on the left, filled by the
 * registry reader, and a panel on the right that shows the page of the selected leaf. Before a
 * selection changes, the current page must pass its validity and leave checks, and then it is
 * hidden. AfterSelect then resolves the target node to its first leaf and docks that page's
 * control into the panel. Expanding a branch collapses all other branches and jumps to the
 * branch's first leaf, so only one path stays open. When the dialog closes, every page gets
 * PerformOK or PerformCancel in pre-order, and a failure keeps the dialog open.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Controls;
using LANRITEC.Core.Runtime.Preferences;

namespace LANRITEC.GUI.Dialogs
{
    /// <summary>
    /// Acts as the IPreferencePageContainer that GetAssociatedPage hands to every page lookup.
    /// </summary>
    internal class WorkbenchPreferencesDialog : Form, IPreferencePageContainer
    {
        private TreeView preferencePagesTree;

        private Button okButton;
        private Button cancelButton;
        private Panel preferencePanel;
        private GradientHeaderPanel headerPanel;
        private Button helpButton;
        private Label separatorLine;
        
        /// <summary>
        /// Also guards against re-entry: PreferenceTreeBeforeExpand clears it while it collapses
        /// and re-expands the tree. While it is false, Click, BeforeSelect and nested BeforeExpand
        /// calls leave expansion alone.
        /// </summary>
        protected bool isExpanded = true;
        /// <summary>
        /// The handlers use image 0 for a collapsed branch, 1 for an expanded branch, 2 for a leaf
        /// and 3 for a selected leaf.
        /// </summary>
        private ImageList imgList;

        private IContainer components;
        /// <summary>
        /// The leaf whose page is shown. It is null until the first selection; the validity and
        /// leave checks then find no page and pass.
        /// </summary>
        private TreeNode activePageNode = null;
        public WorkbenchPreferencesDialog()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
            this.Icon = DefaultWorkbench.Instance.Icon;

            PreferencePagesRegistryReader reader = new PreferencePagesRegistryReader();
            // Only nodes that are WorkbenchPreferenceNode resolve to a page; any other node counts
            // as having no page.
            preferencePagesTree.Nodes.AddRange(reader.GetTreeNodes());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Each root is passed to DisposePage, which disposes children before their parent
                // and looks pages up with bCreate false.
                foreach (TreeNode node in preferencePagesTree.Nodes)
                {
                    DisposePage(node);
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkbenchPreferencesDialog));
            this.preferencePagesTree = new TreeView();
            this.imgList = new ImageList(this.components);
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.preferencePanel = new Panel();
            this.headerPanel = new GradientHeaderPanel();
            this.helpButton = new Button();
            this.separatorLine = new Label();
            this.SuspendLayout();
            // 
            // preferencePagesTree
            // 
            resources.ApplyResources(this.preferencePagesTree, "preferencePagesTree");
            this.preferencePagesTree.BorderStyle = BorderStyle.None;
            this.preferencePagesTree.HideSelection = false;
            this.preferencePagesTree.ImageList = this.imgList;
            this.preferencePagesTree.ItemHeight = 16;
            this.preferencePagesTree.Name = "preferencePagesTree";
            this.preferencePagesTree.Scrollable = false;
            this.preferencePagesTree.ShowLines = false;
            this.preferencePagesTree.ShowPlusMinus = false;
            this.preferencePagesTree.ShowRootLines = false;
            this.preferencePagesTree.BeforeExpand += new TreeViewCancelEventHandler(this.PreferenceTreeBeforeExpand);
            this.preferencePagesTree.BeforeCollapse += new TreeViewCancelEventHandler(this.PreferenceTreeBeforeCollapse);
            this.preferencePagesTree.AfterSelect += new TreeViewEventHandler(this.PreferenceTreeAfterSelect);
            this.preferencePagesTree.MouseDown += new MouseEventHandler(this.PreferenceTreeMouseDown);
            this.preferencePagesTree.BeforeSelect += new TreeViewCancelEventHandler(this.PreferenceTreeBeforeSelect);
            this.preferencePagesTree.Click += new System.EventHandler(this.PreferenceTreeClick);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "");
            this.imgList.Images.SetKeyName(3, "");
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // preferencePanel
            // 
            resources.ApplyResources(this.preferencePanel, "preferencePanel");
            this.preferencePanel.Name = "preferencePanel";
            // 
            // headerPanel
            // 
            resources.ApplyResources(this.headerPanel, "headerPanel");
            this.headerPanel.BorderStyle = BorderStyle.Fixed3D;
            this.headerPanel.ForeColor = SystemColors.HotTrack;
            this.headerPanel.Name = "headerPanel";
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Click += new System.EventHandler(this.OnHelp);
            // 
            // separatorLine
            // 
            resources.ApplyResources(this.separatorLine, "separatorLine");
            this.separatorLine.BorderStyle = BorderStyle.Fixed3D;
            this.separatorLine.Name = "separatorLine";
            // 
            // WorkbenchPreferencesDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.separatorLine);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.preferencePanel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.preferencePagesTree);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkbenchPreferencesDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            this.ResumeLayout(false);
        }

        public IPreferences Preferences
        {
            get
            {
                return DefaultWorkbench.Instance.Preferences;
            }
        }

        public void UpdateButtons()
        {
        }

        public void UpdateMessages()
        {
        }

        public void UpdateTitle()
        {
            // Looks up the selected node with bCreate false. With no selection or no page, the
            // header keeps its current text.
            IPreferencePage page = GetAssociatedPage(preferencePagesTree.SelectedNode, false);
            if (page == null)
                return;
            this.headerPanel.Text = page.Title;
        }

        protected void SetPreferenceTo(TreeNode node)
        {
            Debug.Assert(node != null);

            // Only leaves are displayed, so the code walks down first children. For example,
            // selecting a branch whose first child is leaf A shows A's page.
            while(node.Nodes.Count > 0)
                node = node.FirstNode;

            // Showing the leaf that is already active does nothing, so its control stays in place;
            // this happens when BeforeExpand has just shown it.
            if(node == activePageNode)
                return;

            activePageNode = node;

            // The header and panel are emptied before the lookup. A node without a page therefore
            // leaves both blank, yet it still becomes activePageNode.
            headerPanel.Text = "";
            preferencePanel.Controls.Clear();
            // This is the only lookup that passes true for bCreate; every other helper passes
            // false.
            IPreferencePage page = GetAssociatedPage(activePageNode, true);
            if (page == null)
                return;
            this.headerPanel.Text = page.Title;
            preferencePanel.Controls.Clear();
            if (page.Control != null)
            {
                page.Control.Dock = DockStyle.Fill;
                preferencePanel.Controls.Add(page.Control);
            }
            page.IsVisible = true;
        }
        
        /// <summary>
        /// Toggles branches only; a leaf is ignored.
        /// </summary>
        protected void CollapseOrExpandNode(TreeNode node)
        {
            if (node.Nodes.Count > 0)
            {
                if (node.IsExpanded)
                {
                    node.Collapse();
                }
                else
                {
                    node.Expand();
                }
            }
        }

        /// <summary>
        /// Recursively gives each leaf image 2, and image 3 when selected, which undoes the image 3
        /// that BeforeExpand puts on a leaf. Branch images stay as the expand and collapse handlers
        /// set them.
        /// </summary>
        protected void ResetImageIndex(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    ResetImageIndex(node.Nodes);
                }
                else
                {
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 3;
                }
            }
        }

     
        private void PreferenceTreeClick(object sender, System.EventArgs e)
        {
            // Clicking the node that is already selected raises no BeforeSelect, so this handler
            // toggles that branch instead.
            if (this.preferencePagesTree.GetNodeAt(this.preferencePagesTree.PointToClient(Control.MousePosition)) == this.preferencePagesTree.SelectedNode && isExpanded)
            {
                CollapseOrExpandNode(this.preferencePagesTree.SelectedNode);
            }
        }

        private void PreferenceTreeAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            SetPreferenceTo(this.preferencePagesTree.SelectedNode);
        }

        private void PreferenceTreeBeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // The leave check runs only if the page is valid. If either check fails, the page's
            // error is shown, the selection is vetoed and the old page stays.
            if (!CheckIsValid(activePageNode) || !CheckIsOkToLeave(activePageNode))
            {
                e.Cancel = true;
            }
            else
            {
                // The old page is hidden here, before AfterSelect shows the new one.
                SetVisibility(activePageNode, false);
                
                ResetImageIndex(preferencePagesTree.Nodes);
                if (isExpanded)
                {
                    // Selecting a branch toggles it. An expand raises BeforeExpand, which moves
                    // the display to the branch's first leaf.
                    CollapseOrExpandNode(e.Node);
                }
            }
        }

        private void PreferenceTreeBeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (!isExpanded)
                return;

            // Cleared so that CollapseAll and EnsureVisible, which can raise expand and collapse
            // events, do not re-enter this handler.
            isExpanded = false;
            preferencePagesTree.BeginUpdate();
            // Walks from e.Node's first child down to a leaf; this step expects e.Node to have at
            // least one child.
            TreeNode newNode = e.Node.FirstNode;
            while(newNode.Nodes.Count > 0)
                newNode = newNode.FirstNode;

            // Collapsing everything and then making the leaf visible opens only the chain of
            // ancestors above that leaf.
            this.preferencePagesTree.CollapseAll();
            newNode.EnsureVisible();
            newNode.ImageIndex = 3;
            preferencePagesTree.EndUpdate();
            // Shows the leaf's page; SelectedNode is not changed here.
            SetPreferenceTo(newNode);
            isExpanded = true;

            if (e.Node.Nodes.Count > 0)
            {
                e.Node.ImageIndex = e.Node.SelectedImageIndex = 1;
            }
        }
        
        private void PreferenceTreeBeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                // Image 0 marks a collapsed branch, matching image 1 set in BeforeExpand.
                e.Node.ImageIndex = e.Node.SelectedImageIndex = 0;
            }
        }
        
        private void PreferenceTreeMouseDown(object sender, MouseEventArgs e)
        {
            TreeNode node = preferencePagesTree.GetNodeAt(preferencePagesTree.PointToClient(Control.MousePosition));
            // On mouse-down, only a leaf under the cursor is selected; pressing a branch does
            // nothing in this handler.
            if (node != null && node.Nodes.Count == 0)
                preferencePagesTree.SelectedNode = node;
        }
        
        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Any result other than OK runs cancel on every page tree.
            if (DialogResult != DialogResult.OK)
            {
                foreach (TreeNode node in preferencePagesTree.Nodes)
                {
                    // The loop stops at the first root whose subtree refuses to cancel, and the
                    // dialog stays open.
                    e.Cancel = !PerformCancel(node);
                    if (e.Cancel)
                    {
                        break;
                    }
                }
            }
            else
            {
                // The shown page must pass its validity and leave checks before any page commits.
                e.Cancel = !CheckIsValid(activePageNode) || !CheckIsOkToLeave(activePageNode);
                
                if (!e.Cancel)
                {
                    foreach (TreeNode node in preferencePagesTree.Nodes)
                    {
                        // The first root subtree that fails stops the loop and keeps the dialog
                        // open; roots before it have already run PerformOK.
                        e.Cancel = !PerformOK(node);
                        if (e.Cancel)
                        {
                            break;
                        }
                    }
                }
            }
        }
        
        private void OnHelp(object sender, System.EventArgs e)
        {
            PerformHelp(activePageNode);
        }

        private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // HelpEventArgs derives from EventArgs, so F1 help takes the same path as the Help
            // button and acts on the active page.
            OnHelp(sender, hlpevent);

        }

        /// <summary>
        /// A null node, or one that is not a WorkbenchPreferenceNode, yields no page; callers treat
        /// that as nothing to do or as success.
        /// </summary>
        private IPreferencePage GetAssociatedPage(TreeNode node, bool bCreate)
        {
            WorkbenchPreferenceNode preferenceNode = node as WorkbenchPreferenceNode;
            if (preferenceNode == null)
                return null;
            return preferenceNode.GetPreferencePage(bCreate, this);
        }

        private void PerformHelp(TreeNode node)
        {
            IPreferencePage page = GetAssociatedPage(node, false);
            if (page == null)
                return;
            page.PerformHelp();
        }
        /// <summary>
        /// Pre-order: the node's own page commits before its children. A failure shows the page's
        /// error message, if it has one, and stops the rest of the subtree.
        /// </summary>
        private bool PerformOK(TreeNode node)
        {
            if (node == null)
                return true;

            IPreferencePage page = GetAssociatedPage(node, false);
            if (page != null && !page.PerformOK())
            {
                if (page.ErrorMessage != null && page.ErrorMessage != String.Empty)
                    MessageBox.Show(this, page.ErrorMessage, page.Title);
                return false;
            }

            foreach (TreeNode child in node.Nodes)
            {
                bool PerformedOk = PerformOK(child);
                if (!PerformedOk)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same pre-order walk as PerformOK, but calls PerformCancel.
        /// </summary>
        private bool PerformCancel(TreeNode node)
        {
            IPreferencePage page = GetAssociatedPage(node, false);
            if (page != null && !page.PerformCancel())
            {
                if (page.ErrorMessage != null && page.ErrorMessage != String.Empty)
                    MessageBox.Show(this, page.ErrorMessage, page.Title);
                return false;
            }
            
            foreach (TreeNode child in node.Nodes)
            {
                bool cancelSucceeded = PerformCancel(child);
                if (!cancelSucceeded)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks only this node's page, not its children; a missing page counts as valid.
        /// </summary>
        private bool CheckIsValid(TreeNode node)
        {
            IPreferencePage page = GetAssociatedPage(node, false);
            if (page != null && !page.CheckIsValid())
            {
                if (page.ErrorMessage != null && page.ErrorMessage != String.Empty)
                    MessageBox.Show(this, page.ErrorMessage, page.Title);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same pattern as CheckIsValid, applied to the page's leave check.
        /// </summary>
        private bool CheckIsOkToLeave(TreeNode node)
        {
            IPreferencePage page = GetAssociatedPage(node, false);
            if (page != null && !page.CheckIsOkToLeave())
            {
                if (page.ErrorMessage != null && page.ErrorMessage != String.Empty)
                    MessageBox.Show(this, page.ErrorMessage, page.Title);
                return false;
            }
            return true;
        }

        private void SetVisibility(TreeNode node, bool isVisible)
        {
            IPreferencePage page = GetAssociatedPage(node, false);
            if (page == null)
                return;
            page.IsVisible = isVisible;
            return;
        }

        /// <summary>
        /// Disposes children first, then this node's own page.
        /// </summary>
        private void DisposePage(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                DisposePage(child);
            }

            IPreferencePage page = GetAssociatedPage(node, false);
            if (page != null)
                page.Dispose();
        }
    }
}
