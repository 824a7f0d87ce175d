/*
 * A modal dialog that lets the user pick a target element from a tree of the source element's
 * diagram and then creates a connection of a chosen kind between the source and that target. The
 * constructor builds a TreeViewer over the diagram, filtered by BPMNJoinFilter so that only
 * diagrams, connectable elements and elements with connectable children appear. CanConnect is the
 * single rule used by the filter, by enabling the OK button and by both confirm paths. Confirming
 * with OK or by opening a tree node runs DoJoin, which builds the matching transaction and runs
 * it, through the diagram's open editor when there is one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Actions;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN.Layout;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;




namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// This class is the dialog box for choosing connection or
	/// relationship between element or lane or ptocess in Navigaor
	/// </summary>
	public class BPMNJoinDialog : System.Windows.Forms.Form
	{

		/// <summary>
		/// Register required the designer variable.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TreeView joinTree;
        private System.Windows.Forms.Button buttonCancel;
        


		/// <summary>
		/// Each button carries a DialogResult and is registered as the Accept or Cancel button, so
		/// Enter and Esc act like OK and Cancel. HideSelection is false so the chosen node stays
		/// highlighted while focus is on a button.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BPMNJoinDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.joinTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // joinTree
            // 
            resources.ApplyResources(this.joinTree, "joinTree");
            this.joinTree.HideSelection = false;
            this.joinTree.Name = "joinTree";
            // 
            // BPMNJoinDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            
            this.Controls.Add(this.joinTree);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
           
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BPMNJoinDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}

		#region Member Variables

        /// <summary>
        /// Stays null when the constructor returns early; buttonOK_Click checks for that before
        /// reading a selection.
        /// </summary>
        LANRITEC.GUI.Viewers.TreeViewer viewer = null;
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base theSourceObject = null;

        BPD_Diagram currentDiagram;
        /// <summary>
        /// Holds either a connection class (sequence flow, message flow, association) or a
        /// transaction class (exception flow, compensation association); the caption, CanConnect
        /// and DoJoin all branch on this same set of types.
        /// </summary>
        Type theConnectionType;

        public BPMNJoinDialog()
            : this(null, null)
        {

        }


        /// <summary>
        /// When either argument is null the dialog is left empty: no caption suffix, no tree and no
        /// viewer, so the OK button joins nothing while no viewer exists.
        /// </summary>
        public BPMNJoinDialog(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base sourceObject, Type connectionType)
        {
            InitializeComponent();
            this.Icon = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Icon;
            //
            if (sourceObject == null || connectionType == null)
                return;
            theSourceObject = sourceObject;
            theConnectionType = connectionType;
            //Get the dialog's caption
            DialogCaption(theConnectionType);
            // The source must be a BPD_Object, or this cast throws; its parent diagram bounds what
            // the tree offers as targets.
            currentDiagram = ((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)theSourceObject).ParentDiagram;
            if (currentDiagram == null)
                return;
             // The viewer is wired to joinTree here; the filter and sorter are set before Input so
             // the first fill of the tree is already filtered and sorted.
             viewer = new LANRITEC.GUI.Viewers.TreeViewer(joinTree);
            viewer.AutoExpandLevel = -1;

            viewer.AddFilter(new BPMNJoinFilter(theSourceObject, theConnectionType));
            viewer.Sorter = new NavigatorSorter();
           
            viewer.ContentProvider = new SelectedWorkbenchContentProvider(currentDiagram);
            viewer.LabelProvider = new WorkbenchImageListLabelProvider();
            // The content provider also serves as the input object, so the tree root is the
            // provider scoped to currentDiagram.
            viewer.Input = viewer.ContentProvider;
          
            viewer.SelectionChanged += new LANRITEC.GUI.Viewers.SelectionChangedEventHandler(Viewer_SelectionChanged);
           
            viewer.Open += new LANRITEC.GUI.Viewers.OpenEventHandler(Viewer_Open);
            // The viewer starts with an empty StructuredSelection.
            viewer.Selection = new LANRITEC.GUI.Viewers.StructuredSelection();
        }

        /// <summary>
        /// Builds the caption from three resource strings: the "Using" text, the name of the
        /// connection kind and the "To" text. A type outside the five handled ones gets just
        /// "Using" followed by "To".
        /// </summary>
        private void DialogCaption(Type t)
        {
            string str = ViewsPlugin.Plugin.GetResourceString("Messages.Join.Using");

            if (t == typeof(BPD_MessageFlow))
            {
                str += ViewsPlugin.Plugin.GetResourceString("Messages.Join.MessageFlow");
            }
            else if (t == typeof(BPD_SequenceFlow))
            {
                str += ViewsPlugin.Plugin.GetResourceString("Messages.Join.Sequenceflow");
            }
            else if (t == typeof(BPD_Association))
            {
                str += ViewsPlugin.Plugin.GetResourceString("Messages.Join.Association");
            }
            else if (t == typeof(BPD_CreateExceptionFlowTransaction))
            {
                str += ViewsPlugin.Plugin.GetResourceString("Messages.Join.ExceptionFlow");
            }
            else if (t == typeof(BPD_CreateCompensationAssociationTransaction))
            {
                str += ViewsPlugin.Plugin.GetResourceString("Messages.Join.Compensation");
            }

            this.Text = str + ViewsPlugin.Plugin.GetResourceString("Messages.Join.To");
        }

        /// <summary>
        /// Opening a node confirms the choice without pressing OK, so this handler sets
        /// DialogResult itself and closes the form. An invalid target is ignored and the dialog
        /// stays open.
        /// </summary>
        void Viewer_Open(object source, LANRITEC.GUI.Viewers.OpenEventArgs args)
        {
            LANRITEC.GUI.Viewers.IStructuredSelection sel = args.Selection as LANRITEC.GUI.Viewers.IStructuredSelection;
            LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base target = sel == null ? null : sel.FirstElement as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base;
            if (!CanConnect(theSourceObject, target, theConnectionType))
                return;

            DoJoin(target);
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The button's DialogResult ends a modal ShowDialog; this handler only performs the join,
        /// and only after the same CanConnect check used to enable the button.
        /// </summary>
        void buttonOK_Click(object sender, System.EventArgs e)
        {
            if (viewer == null)
                return;
            LANRITEC.GUI.Viewers.IStructuredSelection sel = viewer.Selection as LANRITEC.GUI.Viewers.IStructuredSelection;
            LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base target = sel == null ? null : sel.FirstElement as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base;
            if (!CanConnect(theSourceObject, target, theConnectionType))
                return;

            DoJoin(target);
        }


        /// <summary>
        /// Picks a display name and a transaction class from theConnectionType, passing the
        /// source's tree, the source, an empty name, the two endpoints and the source's parent
        /// diagram. A type with no matching branch leaves command null and nothing happens.
        /// </summary>
        private void DoJoin(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base target)
        {
            LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base targetTask = target;

            LANRITEC.Core.Resources.ProcessModel.BPObjects.BPTreeTransactionBase command = null;


            BPD_Diagram actExplorerDiagram = ((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)theSourceObject).ParentDiagram;
            LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base theSource = theSourceObject;

            IEditor editor = null;
            // When the diagram is open in an editor, that editor is found through a
            // BPObjectEditorInput for the diagram; editor stays null otherwise.
            if (actExplorerDiagram != null)
                editor = GUIPlugin.Workbench.WorkbenchLayout.GetEditor(new BPObjectEditorInput(actExplorerDiagram));
            if (theConnectionType == typeof(BPD_SequenceFlow))
            {
                string displayName = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateSequenceflow");
                command = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions.BPD_CreateSequenceFlowTransaction(displayName,theSourceObject.Tree as BPMNTree, theSource,string.Empty, theSourceObject, targetTask, (theSourceObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);
            }

            else if (theConnectionType == typeof(BPD_MessageFlow))
            {
                string displayName = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateMessageflow");
                command = new BPD_CreateMessageFlowTransaction(displayName, theSourceObject.Tree as BPMNTree, theSource, string.Empty, theSourceObject, targetTask, (theSourceObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);
            }
            else if (theConnectionType == typeof(BPD_Association))
            {
                string displayName = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateAssociation");
                // When the source is an artifact and the target is not, the endpoints are swapped
                // so the non-artifact comes first. For example, joining an artifact to a task
                // passes the task as the source and the artifact as the target.
                if (theSourceObject is BPD_Artifact && !(targetTask is BPD_Artifact))
                {
                    theSource = targetTask;
                    command = new BPD_CreateAssociationTransaction(displayName, theSourceObject.Tree as BPMNTree, theSource, string.Empty, targetTask, theSourceObject, (theSourceObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);
                }
                else
                {
                    command = new BPD_CreateAssociationTransaction(displayName, theSourceObject.Tree as BPMNTree, theSource, string.Empty, theSourceObject, targetTask, (theSourceObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);
                }
            }
            else if (theConnectionType == typeof(BPD_CreateExceptionFlowTransaction))
            {
                string displayName = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateExceptionflow");
                command = new BPD_CreateExceptionFlowTransaction(displayName, theSourceObject.Tree as BPMNTree, theSource, string.Empty, targetTask, (theSourceObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);
            }
            else if (theConnectionType == typeof(BPD_CreateCompensationAssociationTransaction))
            {
                string displayName = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateCompensationAssociation");
                command = new BPD_CreateCompensationAssociationTransaction(displayName, theSourceObject.Tree as BPMNTree, theSource, string.Empty, targetTask, (theSourceObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);
            }

            if (command == null)
                return;

            // With an open editor the command runs through DiagramEditorCommandWrapper for that
            // editor; without one it is executed directly on the model.
            if (editor != null)
            {
                (new DiagramEditorCommandWrapper(editor, command)).Do();
            }
            else
            {
                command.Do();
            }

        }
        void Viewer_SelectionChanged(object sender, LANRITEC.GUI.Viewers.SelectionChangedEventArgs args)
        {

            // OK is enabled only when the selection is structured and its first element passes
            // CanConnect; a non-BPD_Base element reaches CanConnect as null.
            buttonOK.Enabled = args.Selection is LANRITEC.GUI.Viewers.IStructuredSelection && CanConnect(theSourceObject, ((args.Selection as LANRITEC.GUI.Viewers.IStructuredSelection).FirstElement) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base, theConnectionType);
        }

        /// <summary>
        /// Dispatches to the source's own rule for the connection kind, calling it with the source
        /// as both receiver and first argument. Any other type yields false, so the OK button stays
        /// disabled.
        /// </summary>
        private static bool CanConnect(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base from, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base to, Type t)
        {
            if (t == typeof(BPD_SequenceFlow))
                return from.CanConnectWithSeqence(from, to);
            else if (t == typeof(BPD_MessageFlow))
                return from.CanConnectWithMessage(from, to);
            else if (t == typeof(BPD_Association))
                return from.CanConnectWithAssociation(from, to);
            else if (t == typeof(BPD_CreateExceptionFlowTransaction))
                return from.CanConnectWithExceptionFlow(from, to);
            else if (t == typeof(BPD_CreateCompensationAssociationTransaction))
                return from.CanConnectWithCompensationAssociation(from, to);

            return false;
        }

        /// <summary>
        /// Decides which tree nodes appear, so the user can only reach valid targets or the
        /// containers that hold them.
        /// </summary>
        class BPMNJoinFilter : LANRITEC.GUI.Viewers.IViewerFilter
        {

            LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base sourceObject;
            Type connectionType;

            public BPMNJoinFilter(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base sourceObject, Type connectionType)
            {
                this.sourceObject = sourceObject;
                this.connectionType = connectionType;
            }

            public object[] Filter(LANRITEC.GUI.Viewers.Viewer viewer, object parent, object[] elements)
            {

                // A null parent or null element list gives an empty array, which leaves that
                // branch empty.
                if (parent == null || elements == null)
                    return new object[] { };

                List<object> list = new List<object>();

                foreach (object element in elements)
                {
                    if (Select(viewer, parent, element))
                        list.Add(element);
                }

                return list.ToArray();
            }

            #region ViewerFilter Members

            
            public bool Select(LANRITEC.GUI.Viewers.Viewer viewer, object parent, object element)
            {
                // Diagram nodes are always kept so the tree keeps its root structure.
                if (element is BPD_Diagram)
                    return true;

                return ShouldShow(element as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base);
            }

            private bool ShouldShow(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base element)
            {
                // Boundary events, and anything that is not a BPD_Base, are never shown.
                if (element == null || BPDUtil.IsBoundaryEvent((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)element))
                    return false;

                bool connectable = BPMNJoinDialog.CanConnect(sourceObject, element, connectionType);
               
                ChildrenEnumerator children = new ChildrenEnumerator(element);
                // A node that is not connectable itself stays visible when any child that is not a
                // boundary event is connectable, so that child can still be reached. The loop
                // stops at the first connectable child.
                while (children.MoveNext() && !connectable)
                {
                    LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base item = children.Current as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base;
                    if (item == null || BPDUtil.IsBoundaryEvent((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)item))
                    {
                        continue;
                    }
                    connectable = BPMNJoinDialog.CanConnect(sourceObject, item, connectionType);
                }
                return connectable;
            }
            #endregion
        }

        #endregion

    }
}
