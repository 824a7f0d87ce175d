/*
 * Builds and shows a call tree of process diagrams for the diagram selected in the workbench.
 * CallTreeView listens to workbench selection changes and passes the first selected element, if it
 * is a diagram, to Manager. Manager searches that diagram's pools and swimlanes for independent
 * subprocesses that reference another diagram, and adds one node per subprocess through
 * CallTreeControl. It then recurses into each referenced diagram unless that diagram already
 * appears between the node and the root. Each rebuild is bracketed by BeginOps/Clear and EndOps.
 * Selecting a node shows its path in a link label, and double-clicking a node opens its diagram in
 * an editor.
 */
#region Using directives
using System;
using System.Xml;
using System.Resources;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections; 
using V = LANRITEC.GUI.Viewers;
using U = LANRITEC.Util;
using W = LANRITEC.GUI.Workbench;
using R = LANRITEC.Core.Runtime;
using G = LANRITEC.GUI.Actions;
using PGUI = LANRITEC.GUI.Plugin.GUIPlugin; 
using BPObjects = LANRITEC.Core.Resources.ProcessModel.BPObjects;

#endregion
namespace LANRITEC.GUI.Views.CallTree
{
	public sealed class CallTreePlugin : R.Plugin
	{
		#region Public Constants
		public const string Identifier =  "LANRITEC.GUI.Views.CallTree";
		public const string MessageBaseName =  "LANRITEC.GUI.Views.CallTree.Messages";
		#endregion

		#region Constructor
		public CallTreePlugin()
		{
			// The static instance is set only here, so Instance, Message and Log work only after
			// the platform has constructed the plugin; a later construction replaces it.
			instance = this;
		}
		#endregion

		#region Public Properties
		public static R.Plugin Plugin 
		{
			get
			{
				// Looks the plugin up through the platform registry by Identifier instead of
				// returning the static instance.
				return R.Platform.GetPlugin(Identifier);
			}
		}
		public static CallTreePlugin Instance 
		{
			get
			{
				U.Assert.IsNotNull(instance, "Diagram Call Tree Viewer plugin should be initialized before the first call to Instance.");
				return instance;
			}
		}
		public static R.MessageResourceManager Message
		{
			get
			{
				return Instance.MessageManager;
			}
		}
		#endregion

		#region R.Plugin Overrides
        public override void Startup()
        {
            base.Startup();
            // Points this plugin's message lookups, used by Message, at MessageBaseName once the
            // base startup has run.
            SetMessageBaseName(MessageBaseName);
        }
        public override void Shutdown()
        {
            base.Shutdown();
        }
		#endregion

		#region Helper
		public static void Log(string message) 
		{
			// Plain messages are logged as Info statuses with code OK and no exception attached.
			Instance.Log(new R.Status(R.StatusSeverities.Info, Identifier, R.StatusCodes.OK, message, null));
		}
		public static void Log(Exception exception) 
		{
			Instance.Log(ExceptionToStatus(exception));
		}
		public static R.IStatus ExceptionToStatus(Exception exception) 
		{
			R.CoreException ce = exception as R.CoreException;
			// A CoreException already carries a status, which is reused unchanged; any other
			// exception is wrapped in an Error status with code 0 and the exception attached.
			return (ce != null) 
				? ce.Status 
				: new R.Status(R.StatusSeverities.Error, Identifier, 0,
					"Unknow exception occured.", exception);
		}
		#endregion

		#region Private Fields
		static CallTreePlugin instance = null;
		#endregion
	}

    public class Manager
    {
        /// <summary>
        /// Manager builds the tree into this view's control, which must be a CallTreeControl for
        /// the casts below to succeed.
        /// </summary>
        CallTreeView view = null;
        /// <summary>
        /// The diagram the current tree was built for; GenerateCallTree compares against it by
        /// reference to skip rebuilding.
        /// </summary>
        BPObjects.BPObject bpobj = null;
        TreeNode rootnode = null;

        public Manager(CallTreeView itsView)
        {
            view = itsView;
        }

        // gets all subprocesses and children of the diagram
        // excluding events and other substances of a diagram
        public void DiagramChildren(BPObjects.BPMN.Grouping.BPD_Grouping grp, ArrayList list)
        {
            // Entries whose value is not a BPObject are skipped, and swimlanes are searched
            // recursively so subprocesses inside lanes are collected as well.
            foreach (DictionaryEntry pair in grp.Children)
            {
                BPObjects.BPObject bpobj = pair.Value as BPObjects.BPObject;
                if (bpobj == null)
                {
                    continue;
                }
                if (bpobj is BPObjects.BPMN.Grouping.BPD_Swimlane)
                    DiagramChildren(bpobj as BPObjects.BPMN.Grouping.BPD_Grouping, list);
                if (bpobj is BPObjects.BPMN.Process.BPD_SubProcess)
                {
                    BPObjects.BPMN.Process.BPD_SubProcess sp = bpobj as BPObjects.BPMN.Process.BPD_SubProcess;
                    // Only Independent subprocesses that reference a diagram are collected; other
                    // subprocess types and ones without a DiagramRef are left out of the tree.
                    if (sp.SubProcessType == BPObjects.BPMN.Process.BPD_SubProcess.SubProcessTypes.Independent && sp.DiagramRef != null)
                        list.Add(sp);
                }
            }
        }

        // gets all subprocesses and children of the diagram
        // excluding events and other substances of a diagram
        public void DiagramChildren(BPObjects.BPMN.Document.BPD_Diagram diag, ArrayList list)
        {
            BPObjects.BPMN.Grouping.BPD_Grouping grp;
            // Null entries are skipped, and only pools are searched; other groupings listed in
            // Pools contribute nothing.
            foreach (object o in diag.Pools)
            {
                grp = (BPObjects.BPMN.Grouping.BPD_Grouping)o;
                if (grp == null)
                    continue;
                if (grp is BPObjects.BPMN.Grouping.BPD_Pool)
                    DiagramChildren(grp, list);
            }
        }

        private TreeNode AddRoot(BPObjects.BPMN.Document.BPD_Diagram diagram)
        {
            // Keeps the new top-level node in rootnode as well as returning it.
            rootnode = ((view.Control) as CallTreeControl).AddDiagram(diagram);
            return rootnode;
        }

        private void AddChildren(BPObjects.BPMN.Document.BPD_Diagram d, TreeNode anode)
        {
            ArrayList list = new ArrayList();
            DiagramChildren(d, list);
            TreeNode n;
            foreach (BPObjects.BPObject o in list)
            {
                if (o is BPObjects.BPMN.Process.BPD_SubProcess)
                {
                    n = ((view.Control) as CallTreeControl).AddDiagram(o as BPObjects.BPMN.Process.BPD_SubProcess, anode);
                    // The cycle check runs against the parent node, so the child node is always
                    // added but only expanded when its diagram is not an ancestor. Example: A
                    // calls B and B calls A gives A, then [sp] B, then [sp] A as a leaf, because A
                    // is the root's diagram. A diagram reached through two separate branches is
                    // expanded in each.
                    if (!IsOnPath((o as BPObjects.BPMN.Process.BPD_SubProcess).DiagramRef, anode))
                        AddChildren((o as BPObjects.BPMN.Process.BPD_SubProcess).DiagramRef, n);
                }
            }
        }

        private bool IsOnPath(BPObjects.BPMN.Document.BPD_Diagram d, TreeNode node)
        {
            // Walks from the node up to the root; subprocess nodes stand for their DiagramRef and
            // the root stands for the diagram in its Tag, compared by reference.
            for (TreeNode p = node; p != null; p = p.Parent)
            {
                BPObjects.BPMN.Process.BPD_SubProcess sp = p.Tag as BPObjects.BPMN.Process.BPD_SubProcess;
                object diag = (sp != null) ? (object)sp.DiagramRef : p.Tag;
                if (diag == (object)d)
                    return true;
            }
            return false;
        }

        public void GenerateCallTree(BPObjects.BPObject o)
        {
            // Selecting the same diagram again keeps the existing tree, even if that diagram has
            // changed since it was built.
            if (bpobj == o)
                return;
            view.BeginOps();
            view.Clear();
            // bpobj is recorded before the tree is filled, so later selections compare against it.
            bpobj = o;
            rootnode = AddRoot(o as BPObjects.BPMN.Document.BPD_Diagram);
            AddChildren(o as BPObjects.BPMN.Document.BPD_Diagram, rootnode);
            view.EndOps();
        }
    }

    public class CallTreeControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.LinkLabel linkNodePath;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;

        public CallTreeControl()
        {
            InitializeComponent();
            // After InitializeComponent the tree uses the shared "BPIcons" image list instead of
            // the designer-created one.
            imageList1 = ((PGUI.Instance.GetImageRegistry("BPIcons")) as GUI.Resources.ImageListImageRegistry).ImageList;
            treeView1.ImageList = imageList1;
        }

        public void Clear()
        {
            treeView1.Nodes.Clear();
            // Clearing also empties the path label, which AfterSelect fills again.
            linkNodePath.Text = "";
        }

        public void BeginOps()
        {
            treeView1.BeginUpdate();
        }

        public void EndOps()
        {
            // Nodes are expanded before EndUpdate, so the repainted tree shows every level open.
            treeView1.ExpandAll();
            treeView1.EndUpdate();
        }

        public TreeNode AddDiagram(BPObjects.BPMN.Document.BPD_Diagram diagram)
        {
            // The tree is sorted, so nodes appear alphabetically rather than in insertion order.
            TreeNode n = treeView1.Nodes.Add(diagram.Name);
            n.Tag = diagram;
            n.ImageIndex = (int) diagram.IconIndex();
            // The selected icon is the next index after the normal one, so the image list must
            // hold each selected icon right after its plain icon.
            n.SelectedImageIndex = (int) diagram.IconIndex() + 1;

            return n;
        }

        public TreeNode AddDiagram(BPObjects.BPMN.Process.BPD_SubProcess subproc, TreeNode root)
        {
            // Label example: subprocess "Check" referring to diagram "Billing" gives "[Check]
            // Billing"; the icon comes from the referenced diagram.
            string name = "[" + subproc.Name + "] " + subproc.DiagramRef.Name;

            TreeNode n = root.Nodes.Add(name);
            n.Tag = subproc;
            n.ImageIndex = (int) subproc.DiagramRef.IconIndex();
            n.SelectedImageIndex = (int) subproc.DiagramRef.IconIndex() + 1;

            return n;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Docks the path label at the top and the tree below it; PathSeparator "." and Sorted
        /// shape the FullPath text and node order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.linkNodePath = new System.Windows.Forms.LinkLabel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // linkNodePath
            // 
            this.linkNodePath.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkNodePath.Location = new System.Drawing.Point(0, 0);
            this.linkNodePath.Name = "linkNodePath";
            this.linkNodePath.Size = new System.Drawing.Size(328, 40);
            this.linkNodePath.TabIndex = 0;
            this.linkNodePath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNodePath_LinkClicked);
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 40);
            this.treeView1.Name = "treeView1";
            this.treeView1.PathSeparator = ".";
            this.treeView1.Size = new System.Drawing.Size(328, 224);
            this.treeView1.Sorted = true;
            this.treeView1.TabIndex = 1;
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // CallTreeControl
            // 
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.linkNodePath);
            this.Name = "CallTreeControl";
            this.Size = new System.Drawing.Size(328, 264);
            this.Load += new System.EventHandler(this.CallTreeControl_Load);
            this.ResumeLayout(false);

        }
        #region UI Event Handlers
        /// <summary>
        /// Only a selected node tagged with a diagram, which is the root node, opens an editor
        /// here; subprocess nodes do nothing on link click.
        /// </summary>
        private void linkNodePath_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (this.treeView1.Nodes.Count <= 0) return;

            BPObjects.BPMN.Document.BPD_Diagram d = treeView1.SelectedNode.Tag as BPObjects.BPMN.Document.BPD_Diagram;
            if (d != null)
            {
                // The editor is opened inside a WaitOperation scope that ends when OpenEditor
                // returns.
                using (U.WaitOperation wo = new U.WaitOperation())
                {
                    GUI.Editors.EditorHelper.OpenEditor(d);
                }
            }
        }

        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            BPObjects.BPMN.Document.BPD_Diagram bpd = null;
            // A node's Tag is either the root diagram or a subprocess standing for its DiagramRef;
            // the label then shows FullPath, such as "Main.[Check] Billing".
            if (e.Node.Tag is BPObjects.BPMN.Document.BPD_Diagram)
                bpd = e.Node.Tag as BPObjects.BPMN.Document.BPD_Diagram;
            else
                bpd = (e.Node.Tag as BPObjects.BPMN.Process.BPD_SubProcess).DiagramRef;
            
            if (bpd != null)
                this.linkNodePath.Text = this.treeView1.SelectedNode.FullPath;
        }

        private void treeView1_DoubleClick(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;
            BPObjects.BPMN.Document.BPD_Diagram d = null;
            // Resolves the node the same way as AfterSelect, so both the root and subprocess nodes
            // open their diagram on double-click.
            if (treeView1.SelectedNode.Tag is BPObjects.BPMN.Document.BPD_Diagram)
                d = treeView1.SelectedNode.Tag as BPObjects.BPMN.Document.BPD_Diagram;
            else
                d = (treeView1.SelectedNode.Tag as BPObjects.BPMN.Process.BPD_SubProcess).DiagramRef;

            if (d != null)
            {
                using (U.WaitOperation wo = new U.WaitOperation())
                {
                    GUI.Editors.EditorHelper.OpenEditor(d);
                }
            }
        }
        #endregion
        private void CallTreeControl_Load(object sender, System.EventArgs e)
        {
        }
    }
    /// <summary>
    /// CallTreeView is the workbench part that owns the control and its Manager and feeds workbench
    /// selections into the tree.
    /// </summary>
    public class CallTreeView : GUI.View
	{
		#region Public Methods
        public CallTreeView()
        {
            control = new CallTreeControl();
            manager = new Manager(this);
            // TheView returns the most recently constructed view, or null before any has been
            // built.
            instance = this;
        }

        public static CallTreeView TheView
        {
            get 
            {
                return instance;
            }
        }

        public void Refresh() 
        {
            control.Refresh();
        }

		#endregion

        #region WorkbenchPart
        public override System.Windows.Forms.Control Control
        {
            get
            {
                return control;
            }
        }

        /// <summary>
        /// Subscribes to the workbench layout's selection events, which requires the layout to
        /// implement ISelectionService.
        /// </summary>
        public override void Init(GUI.IViewSite viewSite, System.Xml.XmlElement memento)
        {
            base.Init(viewSite, memento);
            ((viewSite.WorkbenchLayout) as ISelectionService).SelectionChanged += new PartSelectionChangedEventHandler(WorkbenchLayout_SelectionChanged);
        }

        public override void InitializeUIComponents()
        {
            GUI.Actions.MenuManager ictxmenuMgr = new GUI.Actions.MenuManager();
                      
            this.AddActionHandlers();
            base.InitializeUIComponents();
        }

        public void Clear()
        {
            control.Clear();
        }
        public void BeginOps()
        {
            control.BeginOps();
        }
        public void EndOps()
        {
            control.EndOps();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Only diagram selections rebuild the tree; any other element leaves the current tree in
        /// place.
        /// </summary>
        private void HandleSelectionChange(BPObjects.BPObject o)
        {
            if (o == null)
                return;
            if (o is BPObjects.BPMN.Document.BPD_Diagram)
                manager.GenerateCallTree(o);
        }

        protected void OnWorkbenchSelectionChanged(V.ISelection selection)
        {
            object first = null; 
            
            V.IStructuredSelection sselection = selection as V.IStructuredSelection;
            // Non-structured or empty selections are ignored, and only the first element of a
            // structured selection is used.
            if (sselection == null || sselection.IsEmpty)
                first = null;
            else
                first = sselection.FirstElement;

            if (control != null && first != null)
                HandleSelectionChange(first as BPObjects.BPObject);
        }

        private void WorkbenchLayout_SelectionChanged(object sender, PartSelectionChangedEventArgs args)
        {
            OnWorkbenchSelectionChanged(args.Selection);
        }

        private void OnCallTreeViewTreeSelectionChanged(object sender, PartSelectionChangedEventArgs args)
        {
            V.IStructuredSelection selection = args.Selection as V.IStructuredSelection;
            if (selection != null)
            {
                this.RefreshRetargetedActions();
            }
        }
        
        private void ContextMenu_AboutToShow(object sender, G.IMenuManager menu)
        {
        }
       
        #endregion

        #region Private Fields
		private static CallTreeView instance = null;
        private CallTreeControl control = null;
        private Manager manager = null;
		#endregion

		#region Private Methods
        
        private void AddActionHandlers()
        {
        }

        private void RefreshRetargetedActions()
        {
        }

        private void SelectionProvider_SelectionChanged(object sender, V.SelectionChangedEventArgs args)
        {
            this.RefreshRetargetedActions();
        }
        #endregion
    }
}
