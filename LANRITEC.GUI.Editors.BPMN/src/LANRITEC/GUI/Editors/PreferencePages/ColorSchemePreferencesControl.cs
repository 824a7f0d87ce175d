/*
 * Lists the BPMN color scheme files found in the scheme folder, shows them in a list view and lets
 * the user create, edit, rename, import, export, remove and mark one as default, with a diagram
 * preview of the selected scheme. The constructor builds the controls, then the preview diagram,
 * then fills the list. The list's selection handler sets currentScheme, which every button and
 * menu handler then acts on. Schemes live in colorSchemeLocation, colorSchemeList and each list
 * item's Tag, and the add and remove handlers update all three. The preview shapes are read once
 * from a file under the install location, created on the diagram at the first preview update, and
 * afterwards only recoloured and relabelled through an id-to-index map.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic; 
using System.ComponentModel;
using System.IO;

using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.ColorScheme;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.Core;
using LANRITEC.Core.Resources;
using LANRITEC.GUI.Controls;
using LANRITEC.Util;

#endregion // using directives

namespace LANRITEC.GUI.Editors.PreferencePages {
    /// <summary>
    /// Summary description for ColorSchemePreferences.
    /// </summary>
    public class ColorSchemePreferencesControl : UserControl {

        private const string shapeName = "Action.Diagram.ShapeInsert.{0}.Name";

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ColorSchemePreferencesControl() {
            // The control stays hidden while the three setup steps run, inside a WaitOperation
            // scope that ends once they are done.
            using (WaitOperation wait = new WaitOperation()) {
                this.Visible = false;

                InitializeComponent();
                // Order matters: the diagram needs panelPreview from InitializeComponent, and
                // filling the list selects the default item, whose selection handler calls
                // UpdatePreviewShapes and so needs previewShapes loaded here first.
                InitializeDiagramControl();
                FillTheSchemeList();

                this.Visible = true;
            }
        }
        #endregion //Constructors
        
        #region Dispose

        /// <summary>
        /// components owns the context menu created in InitializeComponent, so disposing it
        /// releases that menu too.
        /// </summary>
        protected override void Dispose(bool disposing) { 
            if (disposing && (components != null)) { 
                components.Dispose(); 
            }         
            base.Dispose(disposing);     
        } 

        #endregion //Dispose

        #region Private attributes

        /// <summary>
        /// Keyed by scheme file path; the folder scan uses the path from Directory.GetFiles, while
        /// new and imported schemes use their FileName.
        /// </summary>
        private Dictionary<string, BPMNColorScheme> colorSchemeLocation = new Dictionary<string, BPMNColorScheme>();
        private List<BPMNColorScheme> colorSchemeList = new List<BPMNColorScheme>();

        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        
        private ListView listViewColorScheme;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;

        private Button buttonSetDefault;
        private Button buttonEdit;
        private Button buttonNew;
        private Button buttonRemove;
        private Button buttonExport;
        private Button buttonImport;
        private Panel panelPreview;
        private DiagramControlBPMN diagramControl;
        private ContextMenuStrip contextMenuListView;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ToolStripMenuItem setAsDefaultToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Scheme of the selected list item, or null when nothing is selected; only the selection
        /// handler assigns it.
        /// </summary>
        private BPMNColorScheme currentScheme;
        private PreviewShape[] previewShapes;
        /// <summary>
        /// Stays null until the first UpdatePreviewShapes call, which creates the shapes and fills
        /// it; its being non-null is what switches later calls to recolouring only.
        /// </summary>
        private Dictionary<string, int> previewShapesToId;
        /// <summary>
        /// Size.Empty until UpdatePreviewToSize first measures the pool.
        /// </summary>
        private Size poolSize;
        private BPMNColorScheme defaultScheme;

        private IContainer components = null;

        #endregion // Private attributes

        #region The Controls code and Methods
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorSchemePreferencesControl));
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.listViewColorScheme = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.setAsDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonSetDefault = new System.Windows.Forms.Button();
            this.contextMenuListView.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // panelPreview
            // 
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPreview.Name = "panelPreview";
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "bpmn-scheme";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "bpmn-scheme";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // listViewColorScheme
            // 
            resources.ApplyResources(this.listViewColorScheme, "listViewColorScheme");
            this.listViewColorScheme.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewColorScheme.ContextMenuStrip = this.contextMenuListView;
            this.listViewColorScheme.FullRowSelect = true;
            this.listViewColorScheme.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewColorScheme.HideSelection = false;
            this.listViewColorScheme.LabelEdit = true;
            this.listViewColorScheme.MultiSelect = false;
            this.listViewColorScheme.Name = "listViewColorScheme";
            this.listViewColorScheme.ShowGroups = false;
            this.listViewColorScheme.UseCompatibleStateImageBehavior = false;
            this.listViewColorScheme.View = System.Windows.Forms.View.Details;
            this.listViewColorScheme.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewColorScheme_ItemSelectionChanged);
            this.listViewColorScheme.ItemActivate += new System.EventHandler(this.listViewColorScheme_ItemActivate);
            this.listViewColorScheme.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewColorScheme_BeforeLabelEdit);
            this.listViewColorScheme.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewColorScheme_AfterLabelEdit);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // contextMenuListView
            // 
            this.contextMenuListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.toolStripSeparator4,
            this.editToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.toolStripSeparator3,
            this.setAsDefaultToolStripMenuItem,
            this.toolStripSeparator1,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.contextMenuListView.Name = "contextMenuListView";
            resources.ApplyResources(this.contextMenuListView, "contextMenuListView");
            this.contextMenuListView.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuListView_Opening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // setAsDefaultToolStripMenuItem
            // 
            this.setAsDefaultToolStripMenuItem.Name = "setAsDefaultToolStripMenuItem";
            resources.ApplyResources(this.setAsDefaultToolStripMenuItem, "setAsDefaultToolStripMenuItem");
            this.setAsDefaultToolStripMenuItem.Click += new System.EventHandler(this.buttonSetDefault_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            this.importToolStripMenuItem.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonSetDefault
            // 
            resources.ApplyResources(this.buttonSetDefault, "buttonSetDefault");
            this.buttonSetDefault.Name = "buttonSetDefault";
            this.buttonSetDefault.UseVisualStyleBackColor = true;
            this.buttonSetDefault.Click += new System.EventHandler(this.buttonSetDefault_Click);
            // 
            // ColorSchemePreferencesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSetDefault);
            this.Controls.Add(this.listViewColorScheme);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonEdit);
            this.Name = "ColorSchemePreferencesControl";
            this.contextMenuListView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// Edit button clicked.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // The editor works on currentScheme itself, so after OK with changes the same object
            // is saved and the preview redrawn from it.
            SchemeEditor editor = new SchemeEditor(this.currentScheme);
            
            if(editor.ShowDialog(this.ParentForm) == DialogResult.OK && editor.IsDirty)
            {
                // save the scheme that was updated.
                using (new WaitOperation()) {
                    currentScheme.Save();
                    UpdatePreviewShapes(currentScheme);
                }
            }
        }

        /// <summary>
        /// Export Button was clicked.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The export menu item calls this handler too, so a missing selection ends it here.
            if(this.currentScheme == null)
                return;

            string schemeName = this.currentScheme.SchemeName;

            // The dialog is prefilled with the scheme name; its DefaultExt of bpmn-scheme is added
            // when the user types no extension.
            this.saveFileDialog.FileName = schemeName;
            if(this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                BPMNColorScheme.SaveScheme(this.currentScheme, this.saveFileDialog.FileName);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if(this.openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // A null result from LoadScheme ends the import without a message.
            BPMNColorScheme schemeToAdd = BPMNColorScheme.LoadScheme(this.openFileDialog.FileName);

            if(schemeToAdd == null) return;

            // The imported scheme is copied into the scheme folder under a new location and
            // reloaded, so its FileName is the copy, which is what the dictionary key and a later
            // Remove (which deletes that file) rely on.
            string location = BPMNColorScheme.CreateNewLocation();
            BPMNColorScheme.SaveScheme(schemeToAdd, location);
            schemeToAdd = BPMNColorScheme.LoadScheme(location);
            if (schemeToAdd == null) return;

            this.colorSchemeLocation[schemeToAdd.FileName] = schemeToAdd;
            this.colorSchemeList.Add(schemeToAdd);
            listViewColorScheme.BeginUpdate();
            ListViewItem itemAdded = this.listViewColorScheme.Items.Add(new ListViewItem(schemeToAdd.SchemeName) {Tag = schemeToAdd});
            // Selecting the new item raises ItemSelectionChanged, which makes it the current
            // scheme and previews it.
            itemAdded.Selected = true;
            listViewColorScheme.EndUpdate();
        }
        #endregion //The Controls code and Methods

        /// <summary>
        /// Fill the list with schemes.
        /// </summary>
        private void FillTheSchemeList()
        {
            // Without the scheme folder the list stays empty and MakeDefault is never called, so
            // defaultScheme stays null.
            if(!Directory.Exists(BPMNColorScheme.SchemeLocationPath))
                return;

            string[] files = Directory.GetFiles(BPMNColorScheme.SchemeLocationPath, "*.bpmn-scheme");
            string defaultLocation = BPMNColorScheme.DefaultColorSchemeLocation;
            listViewColorScheme.BeginUpdate();
            foreach (string file in files)
            {
                BPMNColorScheme scheme;
                // The default file is represented by the shared DefaultColorScheme object rather
                // than a fresh load, so defaultScheme and that item's Tag are the same object for
                // the reference comparisons in MakeDefault and the handlers.
                if (file == defaultLocation)
                {
                    scheme = BPMNColorScheme.DefaultColorScheme;
                    this.defaultScheme = scheme;
                }
                else
                {
                    scheme = BPMNColorScheme.LoadScheme(file);
                }
                
                // Files that fail to load are skipped and appear nowhere.
                if (scheme == null) continue;

                colorSchemeLocation[file] = scheme;
                colorSchemeList.Add(scheme);
                listViewColorScheme.Items.Add(new ListViewItem(scheme.SchemeName) { Tag = scheme });
            }
            listViewColorScheme.EndUpdate();

            // If the default file was not among the files, defaultScheme is null here and
            // MakeDefault only clears markers.
            MakeDefault(this.defaultScheme);
        }

        /// <summary>
        /// The scheme in place as default.
        /// </summary>
        public BPMNColorScheme DefaultScheme {
            get {
                return this.defaultScheme;
            }
            private set {
                this.defaultScheme = value;
            }
        }

        /// <summary>
        /// Strips the second column from every item, then writes "default" into the item whose Tag
        /// is this very object; with three items where the third is passed in, the first two lose
        /// any marker and the third gains it and is selected.
        /// </summary>
        private void MakeDefault(BPMNColorScheme scheme) {
            ListViewItem selected = null;
            foreach (ListViewItem item in listViewColorScheme.Items)
            {
                if (item.SubItems.Count > 1)
                    item.SubItems.RemoveAt(1);

                if (item.Tag == scheme)
                    selected = item;
            }

            if (selected != null) {
                selected.SubItems.Add("default");
                selected.Selected = true;
            }
            DefaultScheme = scheme;
        }
        #region PreviewPanel
        public const string previewSchemeFileName = "color-scheme.preview";
        /// <summary>
        /// Built once when the type is initialised: the install location, then a color-scheme
        /// folder, then the preview file name, as an OS path.
        /// </summary>
        public static readonly string previewLocationPath = EditorsPlugin.Instance.InstallLocation.Append("color-scheme").Append(previewSchemeFileName).ToOSString();
        private void InitializeDiagramControl() {
            // The preview diagram fills the panel without rulers or grid snapping, starts with the
            // panel's client size as canvas, and gets its own empty context menu.
            this.diagramControl = new DiagramControlBPMN(string.Empty) {
                Dock = DockStyle.Fill,
                RulersVisible = false,
                SnapToGrid = false,
                CanvasSize = this.panelPreview.ClientSize,
                ContextMenuStrip = new ContextMenuStrip(),
                DiagramOutOfBoundsColor = Color.White
            };

            this.diagramControl.SetPreferenceSettings(8, 50, 20, 31);
            this.diagramControl.ShowScrollBars(false);
            // Selection is locked so the preview shapes cannot be picked or moved.
            this.diagramControl.LockSelection(true);
            // Every resize re-zooms the preview to the pool through UpdatePreviewToSize.
            this.diagramControl.SizeChanged += new EventHandler(diagramControl_SizeChanged);

            this.panelPreview.SuspendLayout();
            this.panelPreview.Controls.Add(this.diagramControl);
            this.panelPreview.ResumeLayout();

            string xmlSource = string.Empty;
            // A read failure leaves xmlSource empty, and UpdatePreviewShapes returns early
            // whenever no shapes come back.
            try {
                using (StreamReader reader = new StreamReader(previewLocationPath))
                    xmlSource = reader.ReadToEnd();
            } catch (Exception) {
            }
            this.previewShapes = PreviewColorSchemeHelper.GetShapesFromString(xmlSource);
        }
        void diagramControl_SizeChanged(object sender, EventArgs e) {
            UpdatePreviewToSize();
        }

        /// <summary>
        /// Update the colorshemes of the elements.
        /// if theScheme == null then set defaults.
        /// </summary>
        public void UpdatePreviewShapes(BPMNColorScheme theScheme)
        {
            // Without shapes nothing is drawn and the preview is not zoomed either.
            if (previewShapes == null || previewShapes.Length == 0) return;
            using (new DiagramFreezer(this.diagramControl)) {

                // Later calls reset each known shape to default colors before applying the new
                // scheme, so a null scheme leaves the defaults in place.
                if (this.previewShapesToId != null) {
                    // When there is a Dictionary, we only update the name and colors. We do not recreate the shapes.
                    foreach (PreviewShape pshape in this.previewShapes) {
                        if (pshape == null || string.IsNullOrEmpty(pshape.Id)) continue;
                        if (!this.previewShapesToId.ContainsKey(pshape.Id)) continue;
                        int index = this.previewShapesToId[pshape.Id];
                        if (index < 0) continue;

                        // first reset the shape to the default colors
                        this.diagramControl.ResetShapeColorScheme(index);
                        // set the new color scheme
                        if (theScheme != null)
                            this.diagramControl.ApplyShapeColorScheme(index, theScheme.GetSchemeFor(pshape.ShapeType));
                        // update label
                        this.diagramControl.ChangeLabel(index, pshape.ShapeType.ToString());
                    }
                }

                // First call builds the shapes in file order; a connector's SourceId and TargetId
                // are looked up in the map with the indexer, so both ends must appear earlier in
                // the file than the connector.
                if (this.previewShapesToId == null) {
                    this.previewShapesToId = new Dictionary<string, int>();

                    // add the shapes
                    foreach (PreviewShape shape in this.previewShapes) {
                        string shapeId = shape.Id;
                        int source = string.IsNullOrEmpty(shape.SourceId) ? -1 : this.previewShapesToId[shape.SourceId];
                        int target = string.IsNullOrEmpty(shape.TargetId) ? -1 : this.previewShapesToId[shape.TargetId];

                        // The connecting overload is used only when both end indices are greater
                        // than zero; otherwise the shape is created on its own.
                        int index = source > 0 && target > 0
                            ? PreviewColorSchemeHelper.CreatePreviewShape(this.diagramControl, shape, source, target)
                            : PreviewColorSchemeHelper.CreatePreviewShape(this.diagramControl, shape);

                        // Only non-negative indices are recorded, so the recolouring branch later
                        // finds only shapes that were created.
                        if (index > -1) this.previewShapesToId[shapeId] = index;
                        if (theScheme != null) this.diagramControl.ApplyShapeColorScheme(index, theScheme.GetSchemeFor(shape.ShapeType));
                        this.diagramControl.ChangeLabel(index, shape.ShapeType.ToString());
                        this.diagramControl.SetVisible(index, true);
                        this.diagramControl.LockSelectionOnShape(index, true);
                    }
                }
            }
            // Zooming runs after every update so the pool fills the preview.
            UpdatePreviewToSize();
        }

        /// <summary>
        /// Resize to full pool.
        /// Scale controls to size of panel.
        /// </summary>
        private void UpdatePreviewToSize() {
            // Without a pool in the preview there is nothing to fit to, so zooming is skipped.
            int poolId = this.GetFirstPoolId();
            if (!(poolId > 0)) return;

            // Measured once: width is Right plus Left, giving the same margin on both sides; a
            // pool at Left 10 with width 200 has Right 210, so the width becomes 220, and height
            // is derived the same way.
            if (this.poolSize == Size.Empty) {
                Rectangle rectangle = diagramControl.GetShapeOnlyBounds(poolId);
                this.poolSize = new Size(rectangle.Right + rectangle.Left, rectangle.Bottom + rectangle.Top);
                this.diagramControl.CanvasSize = this.poolSize;
            }

            this.diagramControl.DoZoomToRectangle(new Rectangle(new Point(0,0), this.poolSize));
            this.diagramControl.ShowScrollBars(false);
        }

        /// <summary>
        /// Cached pool index, -1 until found; once set it is never searched again.
        /// </summary>
        private int nFirstPoolId = -1;
        public int GetFirstPoolId() {
            // The search waits until the map exists, so calls before the first preview update
            // return -1 and are retried later.
            if (this.nFirstPoolId < 0 && this.previewShapes != null && this.previewShapesToId != null) {
                for (int i = 0; i < this.previewShapes.Length && this.nFirstPoolId < 0; i++) {
                    if (previewShapes[i].ShapeType == BPMNAdapterKind.Pool && previewShapesToId.ContainsKey(previewShapes[i].Id))
                        this.nFirstPoolId = previewShapesToId[previewShapes[i].Id];
                }
            }
            return this.nFirstPoolId;
        }
        #endregion // PreviewPanel

        private void buttonNew_Click(object sender, EventArgs e) {
            // A new empty scheme is added to all three collections, selected, and then put into
            // label edit so the user names it at once.
            BPMNColorScheme newScheme = BPMNColorScheme.CreateEmptyColorScheme();

            this.colorSchemeLocation[newScheme.FileName] = newScheme;
            this.colorSchemeList.Add(newScheme);
            this.listViewColorScheme.BeginUpdate();
            ListViewItem itemAdded = this.listViewColorScheme.Items.Add(new ListViewItem(newScheme.SchemeName) { Tag = newScheme });
            itemAdded.Selected = true;
            this.listViewColorScheme.EndUpdate();
            itemAdded.BeginEdit();
        }

        private void buttonRemove_Click(object sender, EventArgs e) {
            // Neither the built-in default file nor the scheme currently marked default may be
            // deleted.
            bool canDelete = this.currentScheme != null
                && this.currentScheme.FileName != BPMNColorScheme.DefaultColorScheme.FileName
                && this.currentScheme != this.DefaultScheme;
            int index = -1;
            if (canDelete) {

                this.listViewColorScheme.BeginUpdate();
                this.colorSchemeList.Remove(currentScheme);
                this.colorSchemeLocation.Remove(currentScheme.FileName);

                //delete file
                try {
                    // A failed file delete is ignored; the scheme still leaves the list and both
                    // collections.
                    File.Delete(this.currentScheme.FileName);
                } catch (Exception) {
                    // ignore
                }

                // remove
                if (this.listViewColorScheme.SelectedItems.Count > 0) {
                    index = this.listViewColorScheme.SelectedItems[0].Index;
                    this.listViewColorScheme.Items.Remove(this.listViewColorScheme.SelectedItems[0]);
                }
                this.listViewColorScheme.EndUpdate();
            }

            // Keeps the selection at the same position, or on the last item: removing index 2 of
            // three leaves two items, so Min(2, 1) selects index 1. With nothing removed, index
            // stays -1 and nothing is selected.
            index = Math.Min(index, this.listViewColorScheme.Items.Count - 1);
            if (index >= 0)
                this.listViewColorScheme.Items[index].Selected = true;
        }
             
        private void buttonSetDefault_Click(object sender, EventArgs e) {
            MakeDefault(this.currentScheme);
            // The scheme just made default may no longer be removed or made default again, so both
            // buttons are disabled at once.
            this.buttonRemove.Enabled = false;
            this.buttonSetDefault.Enabled = false;
        }
        
        private void listViewColorScheme_AfterLabelEdit(object sender, LabelEditEventArgs e) {
            // Label is null when the edit ends without a change, and empty names are refused as
            // well.
            e.CancelEdit = String.IsNullOrEmpty(e.Label);
            if(!e.CancelEdit) {
                // The new name is saved to the scheme file immediately.
                this.currentScheme.SetSchemeName(e.Label);
                this.currentScheme.Save();
            }
        }

        private void listViewColorScheme_ItemActivate(object sender, EventArgs e) {
            // Double-click or Enter on an item behaves like the Edit button.
            this.buttonEdit_Click(this.buttonEdit, EventArgs.Empty);
        }
        
        private void listViewColorScheme_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            // Taken from the event: Mono's list gives no SelectedItems before its handle exists.
            BPMNColorScheme theScheme = e.IsSelected ? e.Item.Tag as BPMNColorScheme : null;
            // Reselecting the same scheme changes nothing; switching items first raises a deselect
            // that sets currentScheme to null, then a select for the new item.
            if(theScheme == this.currentScheme) return;
            
            this.currentScheme = theScheme;

            using (new WaitOperation()) {
                bool canRemove = this.currentScheme != null
                    && this.currentScheme.FileName != BPMNColorScheme.DefaultColorScheme.FileName
                    && this.currentScheme != this.DefaultScheme;

                this.buttonEdit.Enabled = this.currentScheme != null;
                this.buttonRemove.Enabled = canRemove;
                this.buttonExport.Enabled = this.currentScheme != null;
                this.buttonSetDefault.Enabled = this.currentScheme != null && this.currentScheme != this.DefaultScheme;
                // A click on the selected row edits its name only where BeforeLabelEdit allows it: Mono's list
                // pumps the click's mouse-up when the edit is cancelled, and its mouse-down then throws.
                this.listViewColorScheme.LabelEdit = this.currentScheme != null && this.currentScheme.FileName != BPMNColorScheme.DefaultColorScheme.FileName;

                // Deselecting keeps the last preview shown rather than clearing it.
                if (this.currentScheme != null) this.UpdatePreviewShapes(this.currentScheme);
            }
        }

        private void listViewColorScheme_BeforeLabelEdit(object sender, LabelEditEventArgs e) {
            // The built-in default file keeps its name; edits on it are cancelled before they
            // start.
            e.CancelEdit = this.currentScheme == null || this.currentScheme.FileName == BPMNColorScheme.DefaultColorScheme.FileName;
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e) {
            bool canRemove = this.currentScheme != null
                && this.currentScheme.FileName != BPMNColorScheme.DefaultColorScheme.FileName
                && this.currentScheme != this.DefaultScheme;
            // Renaming is allowed exactly where removing is, so the default scheme cannot be
            // renamed from this menu.
            ListViewItem item = this.listViewColorScheme.SelectedItems.Count > 0 ? this.listViewColorScheme.SelectedItems[0] : null;

            if (!canRemove || item == null) 
                return;

            item.BeginEdit();
        }

        private void contextMenuListView_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Each menu item copies the enabled state of its matching button each time the menu
            // opens, rename following the Remove button.
            this.renameToolStripMenuItem.Enabled = this.buttonRemove.Enabled;
            this.editToolStripMenuItem.Enabled = this.buttonEdit.Enabled;
            this.newToolStripMenuItem.Enabled = this.buttonNew.Enabled;
            this.setAsDefaultToolStripMenuItem.Enabled = this.buttonSetDefault.Enabled;
            this.removeToolStripMenuItem.Enabled = this.buttonRemove.Enabled;
            this.importToolStripMenuItem.Enabled = this.buttonImport.Enabled;
            this.exportToolStripMenuItem.Enabled = this.buttonExport.Enabled;
        }
    }
}
