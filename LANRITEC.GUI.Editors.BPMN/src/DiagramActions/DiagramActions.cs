using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.Drawing;
using System.Drawing.Printing;
using Resources=LANRITEC.Core.Resources;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal.Actions;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;


namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	/// <summary>
	/// This class is the Abstract Parent Action for all Diagram Actions
	/// </summary>
	internal abstract class DiagramAction : ActiveEditorAction
	{
        /// <summary>
        /// Constructs a DiagramAction with the id string passed via the parameter.
        /// </summary>
        /// <param name="id">ID String of this DiagramAction.</param>

		public DiagramAction(string id) : base(GUIPlugin.Workbench) 
		{
            this.Identifier = id;
            // Actions start disabled until UpdateState finds an active diagram editor.
            this.Enabled = false;
        }


        /// <summary>
        /// Gets the Diagram Editor of this DiagramAction.
        /// </summary>
        /// <value>The Diagram Editor of this DiagramAction.</value>
        public virtual DiagramEditor DiagramEditor
        {
            get
            {
                return ActiveEditor as DiagramEditor;
            }
        }

        /// <summary>
        /// Gets the currently selected build process objects.
        /// </summary>
        /// <value>The currently selected build process objects.</value>
        public IStructuredSelection Selection
        {
            get
            {
                // Starts as an empty selection, so callers get a non-null result when no diagram
                // editor is active; a failing or non-structured editor selection yields null
                // instead.
                IStructuredSelection selection = new StructuredSelection();

                if(DiagramEditor != null)
                {
                    try
                    {
                        selection = DiagramEditor.Selection as IStructuredSelection;
                    }
                    catch (Exception)
                    {}
                }
                return selection;
            }
        }




        /// <summary>
        /// Updates the state of the DiagramAction
        /// </summary>
        protected override void UpdateState()
        {
            this.Enabled = DiagramEditor != null;
        }

        /// <summary>
        /// Updates the DiagramAction 
        /// </summary>
        public void Update()
        {
            UpdateState();
        }
	}


    /// <summary>
    /// This class is an action for copying the currently active diagram.
    /// </summary>
    internal class CopyAction : DiagramAction
    {

       /// <summary>
       /// Costructs an action for copying the currently active diagram.
       /// </summary>
		public CopyAction() : base("copy")
        {
            this.Text = GUIPlugin.Plugin.GetResourceString("Actions.Copy.Name");
            this.Description = GUIPlugin.Plugin.GetResourceString("Actions.Copy.Description");
            this.Accelerator = ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Copy.Accelerator"));
            this.Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Copy");
		}

        /// <summary>
        /// Runs the BPObject copy operation.
        /// </summary>
        public override void Run()
        {
            LANRITEC.GUI.Viewers.IStructuredSelection selection = DiagramEditor.Selection as LANRITEC.GUI.Viewers.IStructuredSelection;

            //if no shape is selected the actin will not perform the action
            if (selection == null || selection.IsEmpty)
                return;

            using (LANRITEC.Util.WaitOperation wo = new LANRITEC.Util.WaitOperation())
            {
                try
                {
                    ArrayList coList = selection.ToArrayList();

                    BPClipboardData clipData = null;

                    // find all diagrams in selection and save them if dirty
                    Hashtable editors = new Hashtable();
                    ArrayList diagrams = BP_ClipboardSection.GetAllDiagrams(coList);
                    foreach (BPD_Diagram d in diagrams)
                        editors[d] = EditorHelper.GetEditor(d) as DiagramEditor;

                    // save current diagram's status
                    ArrayList temporarySavtes = new ArrayList();
                    // Unsaved changes are persisted for the time of serialization so the clipboard
                    // section captures the current model state; disposing each saver in the
                    // finally block restores the previous state even if serialization throws.
                    if (this.DiagramEditor.IsDirty)
                        temporarySavtes.Add(new TemporaryPersistenceSaver(coList, this.DiagramEditor));

                    // save other editors' status
                    foreach (DictionaryEntry entry in editors)
                    {
                        BPObject obj = entry.Key as BPObject;
                        DiagramEditor editor = entry.Value as DiagramEditor;
                        if (obj == null || editor == null || !editor.IsDirty)
                            continue;
                        temporarySavtes.Add(new TemporaryPersistenceSaver(obj, editor));
                    }

                    try
                    {
                        //serialize selection into the clipboard
                        BP_ClipboardSection section = new BP_ClipboardSection(coList);
                        clipData = section.CreateClipboardData();
                    }
                    finally
                    {
                        // restore persisted state
                        foreach (TemporaryPersistenceSaver saver in temporarySavtes)
                            saver.Dispose();
                    }

                    // retrieve the diagram control used by this editor
                    DiagramControlBase dc = DiagramEditor.DiagramControl;

                    // create a data object containing the clipboard data
                    IDataObject iData = new DataObject();
                    iData.SetData(BPClipboardData.FormatName, clipData);

                    // Put the object on the clipboard
                    Clipboard.SetDataObject(iData);

                    // force diagram control to update state
                    dc.DoCopySelection();
                }
                catch (Exception e) {}
            }
        }

        /// <summary>
        /// Updates the copy action's state depending on the validity of the selected elements
        /// </summary>
        protected override void UpdateState()
        { 
            base.UpdateState(); 

            if (Enabled)
            {
                LANRITEC.GUI.Viewers.IStructuredSelection sel = this.DiagramEditor.Selection as LANRITEC.GUI.Viewers.IStructuredSelection;
                Enabled = sel != null && !sel.IsEmpty && BP_ClipboardSection.CanCopy((ICollection)sel.ToArray());
            }
        }
    }



    /// <summary>
    /// This class is an action for cutting the currently active diagram.
    /// </summary>
    internal class CutAction : DiagramAction
    {
        /// <summary>
        /// Costructs an action for cutting the currently active diagram.
        /// </summary>
        public CutAction()
            : base("cut")
        {
            this.Text = GUIPlugin.Plugin.GetResourceString("Actions.Cut.Name");
            this.Description = GUIPlugin.Plugin.GetResourceString("Actions.Cut.Description");
            this.Accelerator = ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Cut.Accelerator"));
            this.Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Cut");
        }

        /// <summary>
        /// Runs the BPObject cut operation.
        /// </summary>
        public override void Run()
        {
            LANRITEC.GUI.Viewers.IStructuredSelection selection = DiagramEditor.Selection as LANRITEC.GUI.Viewers.IStructuredSelection;

            //if no shape is selected the actin will not perform the action
            if (selection == null || selection.IsEmpty)
                return;

            // Cut copies only when deletion is allowed; otherwise nothing reaches the clipboard
            // either.
            if (DiagramEditor != null && DiagramEditor.CanDelete)
            {
                using (LANRITEC.Util.WaitOperation wo = new LANRITEC.Util.WaitOperation())
                {
                    try
                    {
                        ArrayList coList = selection.ToArrayList();

                        BPClipboardData clipData = null;

                        // find all diagrams in selection and save them if dirty
                        Hashtable editors = new Hashtable();
                        ArrayList diagrams = BP_ClipboardSection.GetAllDiagrams(coList);
                        foreach (BPD_Diagram d in diagrams)
                            editors[d] = EditorHelper.GetEditor(d) as DiagramEditor;

                        // save current diagram's status
                        ArrayList temporarySavtes = new ArrayList();
                        if (DiagramEditor.IsDirty)
                            temporarySavtes.Add(new TemporaryPersistenceSaver(coList, DiagramEditor));

                        // save other editors' status
                        foreach (DictionaryEntry entry in editors)
                        {
                            BPObject obj = entry.Key as BPObject;
                            DiagramEditor editor = entry.Value as DiagramEditor;
                            if (obj == null || editor == null || !editor.IsDirty)
                                continue;
                            temporarySavtes.Add(new TemporaryPersistenceSaver(obj, editor));
                        }

                        try
                        {
                            //serialize selection into the clipboard
                            BP_ClipboardSection section = new BP_ClipboardSection(coList);
                            clipData = section.CreateClipboardData();
                        }
                        finally
                        {
                            // restore persisted state
                            foreach (TemporaryPersistenceSaver saver in temporarySavtes)
                                saver.Dispose();
                        }

                        // retrieve the diagram control used by this editor
                        DiagramControlBase dc = DiagramEditor.DiagramControl;

                        // create a data object containing the clipboard data
                        IDataObject iData = new DataObject();
                        iData.SetData(BPClipboardData.FormatName, clipData);

                        // Put the object on the clipboard
                        Clipboard.SetDataObject(iData);

                        // force diagram control to update state
                        dc.DoCopySelection();

                        CommandMacro macro = new CommandMacro("Delete");
                        // Only topmost objects get a delete command, so a child whose ancestor is
                        // also selected is not deleted twice.
                        ArrayList topmost = BPDUtil.CollectTopMostBPObjects(selection.ToArrayList());
                        foreach (object o in topmost)
                        {
                            BPObject bpo = o as BPObject;
                            if(bpo != null)
                            {
                                // All deletions go into one macro so the cut's delete can be
                                // undone as a single step.
                                macro.AddCommand(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions.Deletor.CreateDeleteTransaction(bpo));
                            }
                        }

                        // Redrawing is suspended until the freezer is disposed after the whole
                        // macro has run.
                        using (DiagramFreezer f = new DiagramFreezer(DiagramEditor))
                            new DiagramEditorCommandWrapper(DiagramEditor, macro).Do();
                    }
                    catch (Exception e) {}
                }
            }
        
        }

        /// <summary>
        /// Updates the cut action's state depending on the validity of the selected elements
        /// </summary>
        protected override void UpdateState()
        {
            base.UpdateState();

            if (Enabled)
            {
                LANRITEC.GUI.Viewers.IStructuredSelection sel = this.DiagramEditor.Selection as LANRITEC.GUI.Viewers.IStructuredSelection;

                Enabled = sel != null && !sel.IsEmpty && BP_ClipboardSection.CanCopy((ICollection)sel.ToArray());

            }
        }
    }


    /// <summary>
    /// This class is an action for pasting to the currently active diagram.
    /// </summary>
    internal class PasteAction : DiagramAction
    {
        /// <summary>
        /// Costructs an action for pasting to the currently active diagram.
        /// </summary>
		public PasteAction() : base("paste")
        {
            this.Text = GUIPlugin.Plugin.GetResourceString("Actions.Paste.Name");
            this.Description = GUIPlugin.Plugin.GetResourceString("Actions.Paste.Description");
            this.Accelerator = ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Paste.Accelerator"));
            this.Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Paste");

            //start observing clipboard changes
            LANRITEC.Util.ClipboardViewer.ClipboardChanged+=new LANRITEC.Util.EmptyEventHandler(ClipboardNotifier_ClipboardChanged);
        }


        /// <summary>
        /// Runs the BPObject paste operation.
        /// </summary>
        public override void Run()
        {
            // This first read is never used; the data object actually examined is fetched again
            // just below.
            IDataObject iData = Clipboard.GetDataObject();

            if (DiagramEditor.Diagram == null)
                return;

            BPClipboardData clipData = null;

            // retrieve the data object currently on the clipboard
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(BPClipboardData.FormatName))
                clipData = data.GetData(BPClipboardData.FormatName) as BPClipboardData;

            //if not valid clipdata, exit procedure
            if (clipData == null)
                return;

            // The parent is checked again here because the climb can end on a diagram that does
            // not accept this clipboard content.
            BPD_Base pasteParent = GetPasteParent(GetInitialPasteParent(), clipData);
            if (!clipData.IsValidParent(pasteParent))
                return;

            using (LANRITEC.Util.WaitOperation wo = new LANRITEC.Util.WaitOperation())
            {
                try
                {
                    BPMNTree tree = DiagramEditor.Diagram.Tree as BPMNTree;
                    BP_ClipboardSection section = BP_ClipboardSection.CreateFromClipboardData(clipData);

                    LANRITEC.Util.Assert.IsNotNull(section);

                    ExecuteTransaction(section, pasteParent);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Sorry that action has failed. The problem is:" + Environment.NewLine +
                        ex.Message, "Sorry..");
                }
            }
        }

        /// <summary>
        /// returns paste parent computed from initial one and using pasting compatibility
        /// </summary>
        protected BPD_Base GetPasteParent(BPD_Base initialParent, BPClipboardData clipData)
        {
            BPD_Base pasteParent = initialParent;
            BPD_Diagram diagram = DiagramEditor.Diagram;

            if (pasteParent == null)
            {
                BPD_Pool pool = diagram.Pools.Count == 1 ? diagram.Pools[0] as BPD_Pool : null;
                // With exactly one pool whose boundary is hidden, the pool stands in for the
                // diagram as the default parent; with zero or several pools, or a visible
                // boundary, the diagram is used.
                pasteParent = pool != null && !pool.BoundaryVisible ? (BPD_Base)pool : (BPD_Base)diagram;
            }

            // Climbs from the start element towards the diagram until an accepted parent is found.
            // It stops at the diagram even if the diagram itself is not accepted, so callers must
            // still check IsValidParent on the result.
            while (pasteParent!=null && pasteParent != (BPD_Base)diagram && !clipData.IsValidParent(pasteParent))
                pasteParent = pasteParent.Parent as BPD_Base;

            return pasteParent;
        }

        /// <summary>
        /// Returns paste parent from context information (selection)
        /// </summary>
        protected virtual BPD_Base GetInitialPasteParent()
        {
            return this.Selection != null ? this.Selection.FirstElement as BPD_Base : null;
        }

        /// <summary>
        /// Executes tranaction for pasting shapes
        /// </summary>
        protected virtual void ExecuteTransaction(BP_ClipboardSection section, BPD_Base pasteParent)
        {
            LANRITEC.GUI.Editors.BPMN.Transactions.PasteShapesTransaction transaction = new LANRITEC.GUI.Editors.BPMN.Transactions.PasteShapesTransaction(section, pasteParent);
            transaction.Do();
        }

        /// <summary>
        /// Updates the paste action's state depending on the clipboard contents
        /// </summary>
        protected override void UpdateState()
        {
            base.UpdateState();

            if (Enabled)
            {
                BPClipboardData clipData = null;

                // retrieve the data object currently on the clipboard
                IDataObject iData = Clipboard.GetDataObject();
                // GetDataObject can return foreign content, so the custom format is checked before
                // reading, and a failed cast also leaves clipData null, which disables the action.
                if (iData != null && iData.GetDataPresent(BPClipboardData.FormatName))
                    clipData = iData.GetData(BPClipboardData.FormatName) as BPClipboardData;

                //if not valid clipdata, exit procedure
                if (clipData == null)
                {
                    Enabled = false;
                    return;
                }

                BPD_Base pasteParent = GetPasteParent(GetInitialPasteParent(), clipData);
                Enabled = clipData.IsValidParent(pasteParent);
            }
        }


        #region Events Method
        /// <summary>
        /// Event Method called when the Clipboard Contents change.
        /// </summary>
        private void ClipboardNotifier_ClipboardChanged()
        {
            UpdateState();
        }
        #endregion
    }


    /// <summary>
    /// This class is an action for pasting to the currently active diagram at the spcified point.
    /// </summary>
    internal class PasteHereAction : PasteAction
    {
        private Point pastePoint = new Point();

        /// <summary>
        /// The base constructor already ran UpdateState before pastePoint was set; this call
        /// repeats it once the object is fully built.
        /// </summary>
        public PasteHereAction()
        {
            UpdateState();
        }

        public Point PastePoint
        {
            get { return pastePoint; }
            set { pastePoint = value; }
        }

        protected override BPD_Base GetInitialPasteParent()
        {
            BPD_Base pasteParent = null;

            // pasteParent is always null at this point. Point.Empty, the origin, is treated as "no
            // point set", so a paste at the origin falls back to the selection-free default
            // parent.
            if (pasteParent == null && this.DiagramEditor != null && !pastePoint.Equals(Point.Empty))
            {
                DiagramControlBPMN dc = this.DiagramEditor.DiagramControl;
                // Hit testing needs a live window handle; with none the caller falls back to the
                // default parent.
                if (dc == null || dc.IsDisposed || !dc.IsHandleCreated)
                    return null;

                int[] ids = dc.GetBPMNShapesAt(pastePoint.X, pastePoint.Y);
                // The last id returned is the one used, taken as the innermost shape under the
                // point; with no hit the diagram becomes the parent.
                Adapters.IDrawingAdapter da = ids.Length > 0 ? this.DiagramEditor.FindDrawingAdapter(ids[ids.Length - 1]) : null;

                pasteParent = da != null ? da.Target as BPD_Base : (BPD_Base)this.DiagramEditor.Diagram;
            }
            return pasteParent;
        }

        protected override void ExecuteTransaction(BP_ClipboardSection section, BPD_Base pasteParent)
        {
            LANRITEC.GUI.Editors.BPMN.Transactions.PasteShapesTransaction transaction = new LANRITEC.GUI.Editors.BPMN.Transactions.PasteShapesTransaction(section, pasteParent, pastePoint);
            transaction.Do();
        }
    }


    /// <summary>
    /// This class is an action for deleting the currently active diagram.
    /// </summary>
    internal class DeleteAction : DiagramAction
    {
        /// <summary>
        /// Costructs an action for deleting the currently active diagram.
        /// </summary>
        public DeleteAction() : base("delete")
        {
            this.Text = GUIPlugin.Plugin.GetResourceString("Actions.Delete.Name");
            this.Description = GUIPlugin.Plugin.GetResourceString("Actions.Delete.Description");
            this.Accelerator = ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Delete.Accelerator"));
            this.Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Delete");
        }


        /// <summary>
        /// Runs the process of deleting the currently selected object of the
        /// Editor's diagram editor.
        /// </summary>
        public override void Run()
        {
            if (DiagramEditor != null && DiagramEditor.CanDelete)
            {
                IStructuredSelection selection = DiagramEditor.Selection as IStructuredSelection;
                if (selection != null && !selection.IsEmpty)
                {
                    // Nested selections are reduced to their topmost objects so each subtree is
                    // deleted once.
                    ArrayList topmost = BPDUtil.CollectTopMostBPObjects(selection.ToArrayList());
                    CommandMacro macro = new CommandMacro("Delete");
                    foreach (object o in topmost)
                    {
                        BPObject bpo = o as BPObject;
                        if(bpo != null)
                        {
                            macro.AddCommand(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions.Deletor.CreateDeleteTransaction(bpo));
                        }
                    }

                    using (DiagramFreezer f = new DiagramFreezer(DiagramEditor))
                        new DiagramEditorCommandWrapper(DiagramEditor, macro).Do();

                    // Relayout runs only after the delete macro completes and the freezer has
                    // released the diagram.
                    if(DiagramEditor.AutoLayout && LayoutManagerConstants.AfterDeleteShape)
                    {
                        DiagramEditor.ForceLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the state of the DeleteAction.
        /// </summary>
        protected override void UpdateState()
        {
            base.UpdateState();
            if (Enabled)
            {
                this.Enabled = !this.DiagramEditor.Selection.IsEmpty;
            }
        }
    }


    /// <summary>
    /// This class is an action for refreshing the currently active diagram.
    /// </summary>
    internal class RefreshAction : DiagramAction
    {
        /// <summary>
        /// Constructs an action for refreshing the currently active DiagramControlBPMN.
        /// </summary>
        public RefreshAction() : base("refresh")
        {
            // Enabled is set directly and not recomputed in this class, so the action stays on
            // even with no diagram editor open; Run checks for that itself.
            Enabled=true;
        }

        /// <summary>
        /// Runs the process of refreshing the currently active diagram.
        /// </summary>
        public override void Run()
        {
            DiagramControlBPMN dc = null;
            if (DiagramEditor != null && (dc = DiagramEditor.DiagramControl) != null)
            {
                dc.Invalidate();
                DiagramEditor.Refresh();
            }
        }
    }


    /// <summary>
    /// This class is an action for renaming the currently selected object.
    /// </summary>
    internal class RenameAction : DiagramAction
    {
        /// <summary>
        /// Constructs an action for renaming the currently selected object.
        /// </summary>
        public RenameAction() : base("rename")
        {
            this.Text = GUIPlugin.Plugin.GetResourceString("Actions.Rename.Name");
            this.Description = GUIPlugin.Plugin.GetResourceString("Actions.Rename.Description");
            this.Accelerator = ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Rename.Accelerator"));
        }

        /// <summary>
        /// Runs the process of renaming the currently selected object.
        /// </summary>
        public override void Run()
        {
            DiagramControlBPMN dc = null;
            if (DiagramEditor == null || (dc = DiagramEditor.DiagramControl) == null)
                return;

            int[] selectedObject = dc.CanvasSelection;
            if (selectedObject == null || selectedObject.Length == 0)
                return;

            // Only the first selected shape is renamed when several are selected.
            dc.StartLabelEdit(selectedObject[0]);
        }

        /// <summary>
        /// Updates the RenameAction.
        /// </summary>
        protected override void UpdateState()
        {
            base.UpdateState();
            if (!Enabled)
                return;

            DiagramControlBPMN dc = null;
            if (DiagramEditor == null || (dc = DiagramEditor.DiagramControl) == null)
                return;

            int[] selectedObject = dc.CanvasSelection;
            // Rename is only offered when the first selected shape shows a label, since label
            // editing starts on that shape.
            Enabled = selectedObject != null && selectedObject.Length != 0 && dc.GetLabelVisible(selectedObject[0]);
        }
    }


    /// <summary>
    /// This class is an action for select all elements in the diagram.
    /// </summary>
    internal class SelectAllAction : DiagramAction
    {
        /// <summary>
        /// Costructs an action for selecting all elements of the diagram.
        /// </summary>
		public SelectAllAction() : base("selectAll")
		{
            Enabled=true;
		}

        /// <summary>
        /// Selects all elements of the diagram.
        /// </summary>
        public override void Run()
        {
            DiagramControlBPMN dc = null;
            if (DiagramEditor != null && (dc = DiagramEditor.DiagramControl) != null)
                dc.DoSelectAll();
        }
    }


    /// <summary>
    /// This class is an action for quited diagram printing in the Preview mode.
    /// </summary>
    internal class PrintPreviewAction : DiagramAction
    {
		public const string previewTitle = " (Preview) - ActiveModeler Obdevo";
		///***************************************
		/// public constructor(s):
		///***************************************

        /// <summary>
        /// Costructs an action for diagram printing in the Preview mode.
        /// </summary>
        public PrintPreviewAction() : base("printPreview")
        {
            Enabled=true;
        }

        /// <summary>
        /// Preview.
        /// </summary>
        public override void Run()
        {
			// Without an installed printer nothing is previewed and no message is shown.
			if(!DiagramEditor.Printer_Properties.Printer_Exists)
				return;
			DiagramControlBPMN dc = DiagramEditor.DiagramControl;
			PrintDocument pd = DiagramEditor.Printer_Properties.Print_Document;

			try
			{
				//printer settings
				dc.SetPrinterHandles(pd.PrinterSettings.GetHdevmode(pd.DefaultPageSettings), 
					pd.PrinterSettings.GetHdevnames(),DiagramEditor.Printer_Properties.Printer_Margins);
			
				dc.PrintPreview(DiagramEditor.Title + previewTitle);
			}
			catch (Exception ex)
			{
				EditorsPlugin.Log(string.Format("PrintPreview Action failed. Exception text: {0}", ex.ToString()));
			}
        }
    }


    /// <summary>
    /// This class is an action for diagram printing.
    /// </summary>
    internal class PrintAction : DiagramAction
    {
		///***************************************
		/// public constructor(s):
		///***************************************

        /// <summary>
        /// Costructs an action for diagram printing.
        /// </summary>
		public PrintAction() : base("print")
        {
            Enabled=true;
        }

        /// <summary>
        /// Print.
        /// </summary>
        public override void Run()
        {
			System.Windows.Forms.PrintDialog printDlg = new System.Windows.Forms.PrintDialog();
			// Set the parameters for PrintDialog.
			printDlg.Document = DiagramEditor.Printer_Properties.Print_Document;

			try
			{
			if (printDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				DiagramControlBPMN dc = DiagramEditor.DiagramControl;
				PrintDocument pd = DiagramEditor.Printer_Properties.Print_Document;

				if(DiagramEditor.Printer_Properties.Printer_Exists)
				{
					//printer settings
					DiagramEditor.Printer_Properties.Print_Document.PrinterSettings = printDlg.PrinterSettings;
					dc.SetPrinterHandles(DiagramEditor.Printer_Properties.Print_Document.PrinterSettings.GetHdevmode(), 
						DiagramEditor.Printer_Properties.Print_Document.PrinterSettings.GetHdevnames(),DiagramEditor.Printer_Properties.Printer_Margins);

					dc.Print();
				}
			}
			}
			catch (Exception ex)
			{
				EditorsPlugin.Log(string.Format("Print Action failed. Exception text: {0}", ex.ToString()));
			}
		}
    }


    /// <summary>
    /// This class is an action for page setup.
    /// </summary>
    internal class PageSetupAction : DiagramAction
    {
		///***************************************
		/// public constructor(s):
		///***************************************

        /// <summary>
        /// Costructs an action for page setup.
        /// </summary>
		public PageSetupAction() : base("pageSetup")
		{
            Enabled=true;
        }

        /// <summary>
        /// Page Setup.
        /// </summary>
        public override void Run()
        {
			if(!DiagramEditor.Printer_Properties.Printer_Exists)
                return;

			PageSetupDialog pageSetupDlg	= new PageSetupDialog();
			pageSetupDlg.Document = DiagramEditor.Printer_Properties.Print_Document;
			// Saved so a cancelled dialog leaves the original margins in place, since the metric
			// conversion below alters them beforehand.
			Margins m = pageSetupDlg.Document.DefaultPageSettings.Margins;
			// margins are default to hundreds of an inch.  metric users would prefer
			// mm.  Convert to 1/10ths of a mm
			if(System.Globalization.RegionInfo.CurrentRegion.IsMetric)
				pageSetupDlg.Document.DefaultPageSettings.Margins = 
					System.Drawing.Printing.PrinterUnitConvert.Convert(
					pageSetupDlg.Document.DefaultPageSettings.Margins,
                    PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter);
			try
			{
				if(pageSetupDlg.ShowDialog()==DialogResult.OK)
				{
					DiagramEditor.Printer_Properties.Print_Document.PrinterSettings = pageSetupDlg.PrinterSettings;
					DiagramEditor.Printer_Properties.Print_Document.DefaultPageSettings = pageSetupDlg.PageSettings;
					// Marking the editor dirty makes the new page settings count as an unsaved
					// change of the diagram.
					this.DiagramEditor.IsDirty = true;
				}
				else
					pageSetupDlg.Document.DefaultPageSettings.Margins = m;
			}
			catch (Exception ex)
			{
				EditorsPlugin.Log(string.Format("PageSetup Action failed. Exception text: {0}", ex.ToString()));
			}
		}
    }
}
