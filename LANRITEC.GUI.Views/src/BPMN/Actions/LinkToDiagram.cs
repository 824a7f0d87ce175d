/*
 * A dialog that lets the user pick a BPD_Diagram from the sub-process's project tree and links the
 * sub-process to it. The constructor records the sub-process, its project and its model file. It
 * then builds a TreeViewer over the designer's projectTree, which hides the sub-process's own
 * parent diagram, expands the current link target and preselects it. Selecting a diagram enables
 * OK. Pressing OK or opening a diagram in the viewer calls DoLink, which builds a
 * BPD_LinkToExternalProcessTransaction and runs it through the parent diagram's editor if one is
 * open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions {
    /// <summary>
    /// Forms-based dialog for linking a sub-process to a diagram.
    /// </summary>
    public partial class LinkToDiagram : Form {
        /// <summary>
        /// Stays null when the dialog is built without a sub-process, or when the sub-process
        /// belongs to no project, because the constructor returns before creating it.
        /// </summary>
        private TreeViewer viewer = null;
        private IProject currentProject;
        private BPD_SubProcess targetSubProcess;
        /// <summary>
        /// The model file that holds the sub-process. DoLink compares it with the chosen diagram's
        /// file to decide between linking by object and linking by XPath.
        /// </summary>
        private IFile parentModelFile = null;

        /// <summary>
        /// Chains with a null target, which yields the bare designer form with no viewer attached.
        /// </summary>
        public LinkToDiagram()
            : this(null) {
        }


        /// <summary>
        /// Initializes a new instance of the LinkToDiagram class.
        /// </summary>
        public LinkToDiagram(BPD_SubProcess targetObject) {

            // Must run first so that projectTree exists before the TreeViewer wraps it.
            InitializeComponent();
            Icon = GUIPlugin.Workbench.Icon;
            BPD_Diagram targetDiagram;

            //---------------------------------------------------------
            // It is possible that the object is null!
            //---------------------------------------------------------
            if (targetObject == null)
                return;

            targetSubProcess = targetObject;
            // Without an owning project there is nothing to browse, so the dialog stays empty.
            currentProject = ResourcesPlugin.Workspace.FindProject(targetObject);
            if(currentProject == null)
                return;

            parentModelFile = ModelFileManager.GetFile(targetObject.Tree as BPMNTree);

            //------------------------------------
            //  Initialize the viewer
            //------------------------------------
            viewer = new TreeViewer(projectTree);
            // Hides the diagram that contains the sub-process, so the sub-process cannot be linked
            // to its own parent diagram.
            viewer.AddFilter(new DiagramFilter(targetSubProcess.ParentDiagram));
            viewer.Sorter = new NavigatorSorter();
            viewer.ContentProvider = new SelectedWorkbenchContentProvider(currentProject);

            viewer.LabelProvider = new WorkbenchImageListLabelProvider();

            // The content provider itself serves as the viewer input, so it is assigned after the
            // provider, sorter and label provider are in place.
            viewer.Input = viewer.ContentProvider;

            targetDiagram = targetSubProcess.DiagramRef;
            // Expands the model file of the diagram already linked. If nothing is linked yet, it
            // expands the sub-process's own model file.
            viewer.SetExpandedElement(targetDiagram != null ? ModelFileManager.GetFile(targetDiagram.Tree as BPMNTree) : parentModelFile, true);

            viewer.SelectionChanged += new SelectionChangedEventHandler(Viewer_SelectionChanged);
            viewer.Open += Viewer_Open;
            // Preselects the currently linked diagram, or starts with an empty selection when
            // there is none.
            viewer.Selection = targetDiagram == null ? new StructuredSelection() : new StructuredSelection(targetDiagram);
           
        }

        /// <summary>
        /// Opening anything other than a diagram is ignored. Opening a diagram links it and then
        /// closes the dialog with an OK result.
        /// </summary>
        private void Viewer_Open(object source, OpenEventArgs args) {

            IStructuredSelection selection = args.Selection as IStructuredSelection;
            BPD_Diagram targetDiagram = selection != null ? selection.FirstElement as BPD_Diagram : null;
            if (targetDiagram == null)
                return;

            //-------------------------------------------------------
            // link the subprocess to the given process
            //-------------------------------------------------------
            DoLink(targetDiagram);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The designer sets the button's DialogResult to OK, so a modal dialog closes after this
        /// handler even though the handler never calls Close.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            IStructuredSelection selection = viewer.Selection as IStructuredSelection;
            BPD_Diagram targetDiagram = selection != null ? selection.FirstElement as BPD_Diagram : null;
            if (targetDiagram == null)
                return;

            //-------------------------------------------------------
            // link the subprocess to a given process
            //-------------------------------------------------------
            DoLink(targetDiagram);
        }

        /// <summary>
        /// link current sub process to a target diagram in other project
        /// </summary>
        /// <param name="targetDiagram">the BPD_Diagram to be linked</param>
        private void DoLink(BPD_Diagram targetDiagram) {

            //-------------------------------------------------------
            // verify parameters
            //-------------------------------------------------------
            IFile targetFile = ModelFileManager.GetFile(targetDiagram.Tree as BPMNTree);
            // A diagram in the same model file gives a null XPath, so the transaction below gets
            // the diagram object. A diagram in another file is passed by its project XPath
            // instead. For example, choosing a diagram from a second model file yields a non-empty
            // XPath and selects the second constructor.
            string targetXPath = ((parentModelFile != targetFile) ? currentProject.GetXPath(targetDiagram) : null);

            //-------------------------------------------------------
            // link the sub-process to a given process
            //-------------------------------------------------------
            BPD_LinkToExternalProcessTransaction txn = string.IsNullOrEmpty(targetXPath) ?
                new BPD_LinkToExternalProcessTransaction("link to external process", targetSubProcess.Tree as BPMNTree, targetSubProcess, targetDiagram, targetSubProcess.ParentDiagram) :
                new BPD_LinkToExternalProcessTransaction("link to external process", targetSubProcess.Tree as BPMNTree, targetSubProcess, targetXPath, targetSubProcess.ParentDiagram);

            // When an editor is open for the sub-process's parent diagram, the transaction runs
            // through the editor's command wrapper. Without an editor it runs directly.
            IEditor editor = EditorHelper.GetEditor(targetSubProcess.ParentDiagram);
            if(editor != null)
                new DiagramEditorCommandWrapper(editor, txn).Do();
            else
                txn.Do();
        } 

        private void Viewer_SelectionChanged(object sender,
            SelectionChangedEventArgs args) {
            // OK is enabled only when the first selected element is a BPD_Diagram, which matches
            // the check in buttonOK_Click and Viewer_Open.
            buttonOK.Enabled = (args.Selection is IStructuredSelection) && (args.Selection as IStructuredSelection).FirstElement is BPD_Diagram;
        }

        /// <summary>
        /// Keeps files that ModelFileManager manages, along with projects, folders, measure points
        /// and every diagram except the blocked one. Filter and Select apply the same test, so the
        /// tree and the selection check agree.
        /// </summary>
        private class DiagramFilter : IViewerFilter {
            private BPD_Diagram blockDiagram;
            public DiagramFilter(BPD_Diagram blockDiagram) {
                this.blockDiagram = blockDiagram;
            }

            public object[] Filter(Viewer viewer, object parent, object[] elements) {
                List<object> result = new List<object>();
                // A null element array yields an empty array rather than null.
                if (elements != null) {
                    foreach (object element in elements) {
                        if (ModelFileManager.IsManagedFile(element as LANRITEC.Core.Resources.Workspace.IFile) || //must be AModel
                            element is IProject || element is IFolder ||
                            (element is BPD_Diagram && element != blockDiagram) ||
                            element is BPD_MeasurePoint
                            )
                            result.Add(element);
                    }
                }
                return result.ToArray();
            }

            /// <summary>
            /// Checks a single element with the same predicate that Filter applies to the whole
            /// array.
            /// </summary>
            public bool Select(Viewer viewer, object parent, object element) {
                return ModelFileManager.IsManagedFile(element as LANRITEC.Core.Resources.Workspace.IFile) || //must be AModel
                    element is IProject || element is IFolder ||
                    (element is BPD_Diagram && element != blockDiagram) ||
                    element is BPD_MeasurePoint;
            }
        }
    }
}
