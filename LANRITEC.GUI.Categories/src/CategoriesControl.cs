/*
 * Edits the category sets held by a CategoriesManager in a Windows Forms user control. A combo
 * picks the set, two text boxes edit its id and name, and a check box switches between two views.
 * In the list view each category is a row and each attribute a column. In the design view each
 * attribute is a row of image, id, label and type. Both views read the selected set through
 * CurrentCategorySet, and rows and list columns carry their Category or CategoryAttribute in Tag,
 * so toolbar actions and edits change the model first and then redraw rows from it. The designMode
 * flag decides which table is filled, and list columns are rebuilt before list rows.
 */
namespace LANRITEC.GUI.Categories {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using XPTable;
    using XPTable.Editors;
    using XPTable.Events;
    using XPTable.Models;

    using LANRITEC.Core.Categories;
    using LANRITEC.Core.Runtime;
    // The categories' attribute, not System.ComponentModel's.
    using CategoryAttribute = LANRITEC.Core.Categories.CategoryAttribute;

    using LANRITEC.GUI.Editors;

    using LANRITEC.Util;


    public partial class CategoriesControl : UserControl {
        private const int ButtonImageRightMargin = 3;

        /// <summary>
        /// Positions in toolbarImageList: image 0 marks category rows in the list table, and image
        /// 1 marks attribute rows in the definition table.
        /// </summary>
        public const int CategoryImageListImageIndex = 0;
        public const int AttributeImageListImageIndex = 1;

        /// <summary>
        /// Column positions in the definition table. They follow the order in which
        /// InitializeComponent adds the columns to the column model: 0 image, 1 id, 2 label, 3
        /// type. Reordering those columns would misdirect every lookup that uses these constants.
        /// </summary>
        public const int AttributeIdColumnIndex = 1;
        public const int AttributeLabelColumnIndex = 2;
        public const int AttributeTypeColumnIndex = 3;

        public const int CategoryListInitialColumns = 1;

        /// <summary>
        /// Separator for the attribute type names resource that the static constructor splits.
        /// </summary>
        public static readonly char[] DefaultsSeparator = "|".ToCharArray();
        /// <summary>
        /// Filled from the "CategCtrl.AttrTypeNames" resource split at '|'. Position i must name
        /// CategoryAttributeType value i, because type and name are converted by index in both
        /// directions. A missing name makes the lookups throw for that type.
        /// </summary>
        public static readonly string[] CategoryAttributeTypeNames;
        /// <summary>
        /// Rows with these ids keep their id and type; only the label may be edited. Prefix, suffix
        /// and background colour may still be deleted; the id and name attributes may not (see the
        /// next list).
        /// </summary>
        public static readonly string[] NonEditableCategoryAttributeIds = new string[] {
            CategoriesManager.IdAttributeId,
            CategoriesManager.NameAttributeId,
            CategoriesManager.LabelPrefixAttributeId,
            CategoriesManager.LabelSuffixAttributeId,
            CategoriesManager.BackgroundColorAttributeId,
        };
        /// <summary>
        /// Read by the definition toolbar, which disables delete while one of these is selected,
        /// and by DeleteDefinitionAttribute, which refuses them with a message.
        /// </summary>
        public static readonly string[] NonRemovableCategoryAttributeIds = new string[] {
            CategoriesManager.IdAttributeId,
            CategoriesManager.NameAttributeId,
        };


        private int previousSelectedIndex = -1;
        private bool restoringSettings = false;

        /// <summary>
        /// The field has the same name as its type. C# resolves CategoriesManager.X to the static
        /// member or to this instance, whichever X is, so constants such as IdAttributeId and
        /// instance calls such as CategorySets both go through this name.
        /// </summary>
        private CategoriesManager CategoriesManager;
        /// <summary>
        /// Position of the list-table column that shows the category id attribute, compared with
        /// cell indices by the list validation. It is -1 from the constructor, and only the column
        /// rebuild in FillCategoryListColumns changes it.
        /// </summary>
        private int CategoryIdColumnIndex;
        /// <summary>
        /// True shows the definition view and false the category list. FillCategoryListColumns and
        /// FillCategoryListTable return at once while it is true. The check box sets it, and having
        /// no set or removing a set forces it back to false.
        /// </summary>
        private bool designMode;

        /// <summary>
        /// Shown in place of both views while no set is selected. UpdateCategorySetControls keeps
        /// exactly one of this panel, categoryListPanel and definitionPanel visible.
        /// </summary>
        private Panel noCategorySetPanel;
        private TextBox noCategorySetEdit;
        private Panel detailsPanel;

        private Panel categorySetsLeftPanel;
        private Panel categorySetsFillPanel;
        private Panel categorySetsRightPanel;
        private ComboBox categorySetCombo;
        private Label categorySetIdLabel;
        private TextBox categorySetIdEdit;
        private Label categorySetNameLabel;
        private TextBox categorySetNameEdit;
        private Button categorySetAddButton;
        private ImageList moreLessImageList;
        private Label categorySetLabel;
        private Button categorySetRemoveButton;

        private ToolBar categoryDefinitionToolBar;
        private ImageList toolbarImageList;

        /// <summary>
        /// Design view: one row per attribute of the current definition, each row holding its
        /// CategoryAttribute in Tag.
        /// </summary>
        private Table categoryDefinitionTable;
        private ColumnModel categoryDefinitionTableColumnModel;
        private ImageColumn categoryDefinitionTableImageColumn;
        private TextColumn categoryDefinitionTableIdColumn;
        private TextColumn categoryDefinitionTableLabelColumn;
        private ComboBoxColumn categoryDefinitionTableTypeColumn;
        private TableModel categoryDefinitionTableTableModel;
        private ToolBarButton categoryDefinitionToolBarAddAttributeButton;
        private ToolBarButton categoryDefinitionToolBarAddSuffixAttributeButton;
        private ToolBarButton categoryDefinitionToolBarAddColorAttributeButton;
        private ToolBarButton categoryDefinitionToolBarDeleteAttributeButton;
        private ToolBarButton categoryDefinitionToolBarSeparatorButton1;
        private ToolBarButton categoryDefinitionToolBarMoveUpButton;
        private ToolBarButton categoryDefinitionToolBarMoveDownButton;
        private ToolBarButton categoryDefinitionToolBarSeparatorButton2;

        private Panel categoryListPanel;
        private GroupBox categoryListGroup;
        private Panel categoryListInnerPanel;
        private ToolBar categoryListToolBar;
        private ToolBarButton categoryListToolBarAddCategory;
        private ToolBarButton categoryListToolBarSeparator2;
        private ToolBarButton categoryListToolBarMoveUp;
        private ToolBarButton categoryListToolBarMoveDown;
        private ToolBarButton categoryListToolBarSeparator1;
        private ToolBarButton categoryListToolBarDeleteCategory;
        /// <summary>
        /// List view: one row per category, with the Category in Tag. After the fixed image column,
        /// columns are built at run time, one per attribute, each holding its attribute in Tag.
        /// </summary>
        private Table categoryListTable;
        private ColumnModel categoryListTableColumnModel;
        private TableModel categoryListTableTableModel;
        private ImageColumn categoryListTableImageColumn;


        /// <summary>
        /// Runs once, before the first instance is built or a static field is read, so the type
        /// editor and every name lookup share one array.
        /// </summary>
        static CategoriesControl() {
            string defaultNames = CategoriesEditorPlugin.Message.GetString("CategCtrl.AttrTypeNames");
            // Split keeps empty entries, so a resource "A||B" gives three names, the middle one
            // empty, and the positions still line up with the enum values.
            CategoryAttributeTypeNames = defaultNames.Split(DefaultsSeparator);
        }


        /// <summary>
        /// Building a set or category needs a manager; all sets shown come from it.
        /// </summary>
        public CategoriesControl(CategoriesManager manager) {
            // Stored first, because the combo fill and the selection handler both read the
            // manager.
            this.CategoriesManager = manager;
            this.CategoryIdColumnIndex = -1;
            this.designMode = false;

            // The designer code creates the type column, which the custom step then gives its
            // drop-down editor, so this order is required.
            InitializeComponent();
            CustomInitializeComponent();

            // Adds the manager's set objects themselves. The combo shows each set's Name through
            // DisplayMember and starts with no selection.
            FillCategorySetCombo();
            // With no sets, index 0 cannot be selected, so the selection handler is called
            // directly to clear the boxes and show the empty-set panel.
            if (CategoriesManager.CategorySets.Length == 0) {
                categorySetCombo_SelectedIndexChanged(this, EventArgs.Empty);
            } else {
                // Choosing index 0 raises SelectedIndexChanged, which loads the first set into the
                // boxes and the list view.
                categorySetCombo.SelectedIndex = 0;
            }
            // Brings the button and panel states in line with the set now shown.
            UpdateCategorySetControls();
        }


        /// <summary>
        /// Disposing the container releases the two image lists that were created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private Panel definitionAttributesPanel;
        private GroupBox categorySetsGroup;
        private ToolBarButton categoryDefinitionToolBarAddPrefixAttributeButton;
        private Panel definitionPanel;
        private GroupBox definitionCategorySetGroup;
        private GroupBox definitionAttributesGroup;
        /// <summary>
        /// Mirrors designMode. DesignModeChanged writes the flag back into it, so changing the flag
        /// in code also moves the check.
        /// </summary>
        private CheckBox categorySetDesignCheck;
        /// <summary>
        /// Owns the image lists, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Builds the control tree and wires every event handler. Layout is suspended for the whole
        /// build, so the many ApplyResources calls, which bring sizes, positions and texts from the
        /// resource file, are laid out once at ResumeLayout. The two tables are wrapped in
        /// BeginInit and EndInit, so their column and table models are attached before they
        /// initialise.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoriesControl));
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder2 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            this.toolbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.categorySetLabel = new System.Windows.Forms.Label();
            this.categorySetCombo = new System.Windows.Forms.ComboBox();
            this.moreLessImageList = new System.Windows.Forms.ImageList(this.components);
            this.categorySetRemoveButton = new System.Windows.Forms.Button();
            this.categorySetAddButton = new System.Windows.Forms.Button();
            this.categorySetNameEdit = new System.Windows.Forms.TextBox();
            this.categorySetNameLabel = new System.Windows.Forms.Label();
            this.categorySetIdEdit = new System.Windows.Forms.TextBox();
            this.categorySetIdLabel = new System.Windows.Forms.Label();
            this.definitionCategorySetGroup = new System.Windows.Forms.GroupBox();
            this.definitionAttributesGroup = new System.Windows.Forms.GroupBox();
            this.definitionAttributesPanel = new System.Windows.Forms.Panel();
            this.categoryDefinitionTable = new XPTable.Models.Table();
            this.categoryDefinitionTableColumnModel = new XPTable.Models.ColumnModel();
            this.categoryDefinitionTableImageColumn = new XPTable.Models.ImageColumn();
            this.categoryDefinitionTableIdColumn = new XPTable.Models.TextColumn();
            this.categoryDefinitionTableLabelColumn = new XPTable.Models.TextColumn();
            this.categoryDefinitionTableTypeColumn = new XPTable.Models.ComboBoxColumn();
            this.categoryDefinitionTableTableModel = new XPTable.Models.TableModel();
            this.categoryDefinitionToolBar = new System.Windows.Forms.ToolBar();
            this.categoryDefinitionToolBarAddAttributeButton = new System.Windows.Forms.ToolBarButton();
            this.categoryDefinitionToolBarAddPrefixAttributeButton = new System.Windows.Forms.ToolBarButton();
            this.categoryDefinitionToolBarAddSuffixAttributeButton = new System.Windows.Forms.ToolBarButton();
            this.categoryDefinitionToolBarAddColorAttributeButton = new System.Windows.Forms.ToolBarButton();
            this.categoryDefinitionToolBarSeparatorButton1 = new System.Windows.Forms.ToolBarButton();
            this.categoryDefinitionToolBarMoveUpButton = new System.Windows.Forms.ToolBarButton();
            this.categoryDefinitionToolBarMoveDownButton = new System.Windows.Forms.ToolBarButton();
            this.categoryDefinitionToolBarSeparatorButton2 = new System.Windows.Forms.ToolBarButton();
            this.categoryDefinitionToolBarDeleteAttributeButton = new System.Windows.Forms.ToolBarButton();
            this.categoryListTable = new XPTable.Models.Table();
            this.categoryListTableColumnModel = new XPTable.Models.ColumnModel();
            this.categoryListTableImageColumn = new XPTable.Models.ImageColumn();
            this.categoryListTableTableModel = new XPTable.Models.TableModel();
            this.categoryListToolBar = new System.Windows.Forms.ToolBar();
            this.categoryListToolBarAddCategory = new System.Windows.Forms.ToolBarButton();
            this.categoryListToolBarSeparator1 = new System.Windows.Forms.ToolBarButton();
            this.categoryListToolBarMoveUp = new System.Windows.Forms.ToolBarButton();
            this.categoryListToolBarMoveDown = new System.Windows.Forms.ToolBarButton();
            this.categoryListToolBarSeparator2 = new System.Windows.Forms.ToolBarButton();
            this.categoryListToolBarDeleteCategory = new System.Windows.Forms.ToolBarButton();
            this.categorySetsGroup = new System.Windows.Forms.GroupBox();
            this.categorySetsFillPanel = new System.Windows.Forms.Panel();
            this.categorySetsRightPanel = new System.Windows.Forms.Panel();
            this.categorySetDesignCheck = new System.Windows.Forms.CheckBox();
            this.categorySetsLeftPanel = new System.Windows.Forms.Panel();
            this.categoryListPanel = new System.Windows.Forms.Panel();
            this.categoryListGroup = new System.Windows.Forms.GroupBox();
            this.categoryListInnerPanel = new System.Windows.Forms.Panel();
            this.definitionPanel = new System.Windows.Forms.Panel();
            this.noCategorySetPanel = new System.Windows.Forms.Panel();
            this.noCategorySetEdit = new System.Windows.Forms.TextBox();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.definitionCategorySetGroup.SuspendLayout();
            this.definitionAttributesGroup.SuspendLayout();
            this.definitionAttributesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.categoryDefinitionTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryListTable)).BeginInit();
            this.categorySetsGroup.SuspendLayout();
            this.categorySetsFillPanel.SuspendLayout();
            this.categorySetsRightPanel.SuspendLayout();
            this.categorySetsLeftPanel.SuspendLayout();
            this.categoryListPanel.SuspendLayout();
            this.categoryListGroup.SuspendLayout();
            this.categoryListInnerPanel.SuspendLayout();
            this.definitionPanel.SuspendLayout();
            this.noCategorySetPanel.SuspendLayout();
            this.detailsPanel.SuspendLayout();
            this.SuspendLayout();
            // toolbarImageList
            this.toolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolbarImageList.ImageStream")));
            this.toolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.toolbarImageList.Images.SetKeyName(0, "");
            this.toolbarImageList.Images.SetKeyName(1, "");
            this.toolbarImageList.Images.SetKeyName(2, "");
            this.toolbarImageList.Images.SetKeyName(3, "");
            this.toolbarImageList.Images.SetKeyName(4, "");
            this.toolbarImageList.Images.SetKeyName(5, "");
            this.toolbarImageList.Images.SetKeyName(6, "");
            this.toolbarImageList.Images.SetKeyName(7, "");
            this.toolbarImageList.Images.SetKeyName(8, "");
            this.toolbarImageList.Images.SetKeyName(9, "");
            this.toolbarImageList.Images.SetKeyName(10, "");
            this.toolbarImageList.Images.SetKeyName(11, "");
            // categorySetLabel
            resources.ApplyResources(this.categorySetLabel, "categorySetLabel");
            this.categorySetLabel.Name = "categorySetLabel";
            // categorySetCombo
            this.categorySetCombo.DisplayMember = "Name";
            resources.ApplyResources(this.categorySetCombo, "categorySetCombo");
            this.categorySetCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categorySetCombo.Name = "categorySetCombo";
            this.categorySetCombo.ValueMember = "Id";
            this.categorySetCombo.SelectedIndexChanged += new System.EventHandler(this.categorySetCombo_SelectedIndexChanged);
            // moreLessImageList
            this.moreLessImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("moreLessImageList.ImageStream")));
            this.moreLessImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.moreLessImageList.Images.SetKeyName(0, "");
            this.moreLessImageList.Images.SetKeyName(1, "");
            // categorySetRemoveButton
            resources.ApplyResources(this.categorySetRemoveButton, "categorySetRemoveButton");
            this.categorySetRemoveButton.Name = "categorySetRemoveButton";
            this.categorySetRemoveButton.Click += new System.EventHandler(this.categorySetRemoveButton_Click);
            // categorySetAddButton
            resources.ApplyResources(this.categorySetAddButton, "categorySetAddButton");
            this.categorySetAddButton.Name = "categorySetAddButton";
            this.categorySetAddButton.Click += new System.EventHandler(this.categorySetAddButton_Click);
            // categorySetNameEdit
            resources.ApplyResources(this.categorySetNameEdit, "categorySetNameEdit");
            this.categorySetNameEdit.Name = "categorySetNameEdit";
            this.categorySetNameEdit.Validated += new System.EventHandler(this.categorySetNameEdit_Validated);
            // categorySetNameLabel
            resources.ApplyResources(this.categorySetNameLabel, "categorySetNameLabel");
            this.categorySetNameLabel.Name = "categorySetNameLabel";
            // categorySetIdEdit
            resources.ApplyResources(this.categorySetIdEdit, "categorySetIdEdit");
            this.categorySetIdEdit.Name = "categorySetIdEdit";
            this.categorySetIdEdit.Validated += new System.EventHandler(this.categorySetIdEdit_Validated);
            this.categorySetIdEdit.Validating += new System.ComponentModel.CancelEventHandler(this.categorySetIdEdit_Validating);
            // categorySetIdLabel
            resources.ApplyResources(this.categorySetIdLabel, "categorySetIdLabel");
            this.categorySetIdLabel.Name = "categorySetIdLabel";
            // definitionCategorySetGroup
            resources.ApplyResources(this.definitionCategorySetGroup, "definitionCategorySetGroup");
            this.definitionCategorySetGroup.Controls.Add(this.categorySetNameLabel);
            this.definitionCategorySetGroup.Controls.Add(this.categorySetIdEdit);
            this.definitionCategorySetGroup.Controls.Add(this.categorySetNameEdit);
            this.definitionCategorySetGroup.Controls.Add(this.categorySetIdLabel);
            this.definitionCategorySetGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.definitionCategorySetGroup.Name = "definitionCategorySetGroup";
            this.definitionCategorySetGroup.TabStop = false;
            // definitionAttributesGroup
            resources.ApplyResources(this.definitionAttributesGroup, "definitionAttributesGroup");
            this.definitionAttributesGroup.Controls.Add(this.definitionAttributesPanel);
            this.definitionAttributesGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.definitionAttributesGroup.Name = "definitionAttributesGroup";
            this.definitionAttributesGroup.TabStop = false;
            // definitionAttributesPanel
            resources.ApplyResources(this.definitionAttributesPanel, "definitionAttributesPanel");
            this.definitionAttributesPanel.Controls.Add(this.categoryDefinitionTable);
            this.definitionAttributesPanel.Controls.Add(this.categoryDefinitionToolBar);
            this.definitionAttributesPanel.Name = "definitionAttributesPanel";
            // categoryDefinitionTable
            this.categoryDefinitionTable.BorderColor = System.Drawing.Color.Black;
            this.categoryDefinitionTable.ColumnModel = this.categoryDefinitionTableColumnModel;
            this.categoryDefinitionTable.DataMember = null;
            this.categoryDefinitionTable.DataSourceColumnBinder = dataSourceColumnBinder2;
            resources.ApplyResources(this.categoryDefinitionTable, "categoryDefinitionTable");
            this.categoryDefinitionTable.FullRowSelect = true;
            this.categoryDefinitionTable.GridLines = XPTable.Models.GridLines.Both;
            this.categoryDefinitionTable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.categoryDefinitionTable.Name = "categoryDefinitionTable";
            this.categoryDefinitionTable.TableModel = this.categoryDefinitionTableTableModel;
            this.categoryDefinitionTable.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.categoryDefinitionTable.EditingStopped += new XPTable.Events.CellEditEventHandler(this.categoryDefinitionTable_EditingStopped);
            this.categoryDefinitionTable.CellGotFocus += new XPTable.Events.CellFocusEventHandler(this.categoryDefinitionTable_CellGotFocus);
            this.categoryDefinitionTable.BeginEditing += new XPTable.Events.CellEditEventHandler(this.categoryDefinitionTable_BeginEditing);
            this.categoryDefinitionTable.ColumnPropertyChanged += new XPTable.Events.ColumnEventHandler(this.Table_ColumnPropertyChanged);
            // categoryDefinitionTableColumnModel
            this.categoryDefinitionTableColumnModel.Columns.AddRange(new XPTable.Models.Column[] {
            this.categoryDefinitionTableImageColumn,
            this.categoryDefinitionTableIdColumn,
            this.categoryDefinitionTableLabelColumn,
            this.categoryDefinitionTableTypeColumn});
            // categoryDefinitionTableImageColumn
            this.categoryDefinitionTableImageColumn.DrawText = false;
            this.categoryDefinitionTableImageColumn.IsTextTrimmed = false;
            this.categoryDefinitionTableImageColumn.Sortable = false;
            resources.ApplyResources(this.categoryDefinitionTableImageColumn, "categoryDefinitionTableImageColumn");
            // categoryDefinitionTableIdColumn
            this.categoryDefinitionTableIdColumn.IsTextTrimmed = false;
            this.categoryDefinitionTableIdColumn.Sortable = false;
            resources.ApplyResources(this.categoryDefinitionTableIdColumn, "categoryDefinitionTableIdColumn");
            // categoryDefinitionTableLabelColumn
            this.categoryDefinitionTableLabelColumn.IsTextTrimmed = false;
            resources.ApplyResources(this.categoryDefinitionTableLabelColumn, "categoryDefinitionTableLabelColumn");
            // categoryDefinitionTableTypeColumn
            this.categoryDefinitionTableTypeColumn.IsTextTrimmed = false;
            this.categoryDefinitionTableTypeColumn.ShowDropDownButton = false;
            resources.ApplyResources(this.categoryDefinitionTableTypeColumn, "categoryDefinitionTableTypeColumn");
            // categoryDefinitionTableTableModel
            this.categoryDefinitionTableTableModel.RowHeight = 18;
            // categoryDefinitionToolBar
            resources.ApplyResources(this.categoryDefinitionToolBar, "categoryDefinitionToolBar");
            this.categoryDefinitionToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.categoryDefinitionToolBarAddAttributeButton,
            this.categoryDefinitionToolBarAddPrefixAttributeButton,
            this.categoryDefinitionToolBarAddSuffixAttributeButton,
            this.categoryDefinitionToolBarAddColorAttributeButton,
            this.categoryDefinitionToolBarSeparatorButton1,
            this.categoryDefinitionToolBarMoveUpButton,
            this.categoryDefinitionToolBarMoveDownButton,
            this.categoryDefinitionToolBarSeparatorButton2,
            this.categoryDefinitionToolBarDeleteAttributeButton});
            this.categoryDefinitionToolBar.Divider = false;
            this.categoryDefinitionToolBar.ImageList = this.toolbarImageList;
            this.categoryDefinitionToolBar.Name = "categoryDefinitionToolBar";
            this.categoryDefinitionToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.categoryDefinitionToolBar_ButtonClick);
            // categoryDefinitionToolBarAddAttributeButton
            resources.ApplyResources(this.categoryDefinitionToolBarAddAttributeButton, "categoryDefinitionToolBarAddAttributeButton");
            this.categoryDefinitionToolBarAddAttributeButton.Name = "categoryDefinitionToolBarAddAttributeButton";
            // categoryDefinitionToolBarAddPrefixAttributeButton
            resources.ApplyResources(this.categoryDefinitionToolBarAddPrefixAttributeButton, "categoryDefinitionToolBarAddPrefixAttributeButton");
            this.categoryDefinitionToolBarAddPrefixAttributeButton.Name = "categoryDefinitionToolBarAddPrefixAttributeButton";
            // categoryDefinitionToolBarAddSuffixAttributeButton
            resources.ApplyResources(this.categoryDefinitionToolBarAddSuffixAttributeButton, "categoryDefinitionToolBarAddSuffixAttributeButton");
            this.categoryDefinitionToolBarAddSuffixAttributeButton.Name = "categoryDefinitionToolBarAddSuffixAttributeButton";
            // categoryDefinitionToolBarAddColorAttributeButton
            resources.ApplyResources(this.categoryDefinitionToolBarAddColorAttributeButton, "categoryDefinitionToolBarAddColorAttributeButton");
            this.categoryDefinitionToolBarAddColorAttributeButton.Name = "categoryDefinitionToolBarAddColorAttributeButton";
            // categoryDefinitionToolBarSeparatorButton1
            this.categoryDefinitionToolBarSeparatorButton1.Name = "categoryDefinitionToolBarSeparatorButton1";
            this.categoryDefinitionToolBarSeparatorButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // categoryDefinitionToolBarMoveUpButton
            resources.ApplyResources(this.categoryDefinitionToolBarMoveUpButton, "categoryDefinitionToolBarMoveUpButton");
            this.categoryDefinitionToolBarMoveUpButton.Name = "categoryDefinitionToolBarMoveUpButton";
            // categoryDefinitionToolBarMoveDownButton
            resources.ApplyResources(this.categoryDefinitionToolBarMoveDownButton, "categoryDefinitionToolBarMoveDownButton");
            this.categoryDefinitionToolBarMoveDownButton.Name = "categoryDefinitionToolBarMoveDownButton";
            // categoryDefinitionToolBarSeparatorButton2
            this.categoryDefinitionToolBarSeparatorButton2.Name = "categoryDefinitionToolBarSeparatorButton2";
            this.categoryDefinitionToolBarSeparatorButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // categoryDefinitionToolBarDeleteAttributeButton
            resources.ApplyResources(this.categoryDefinitionToolBarDeleteAttributeButton, "categoryDefinitionToolBarDeleteAttributeButton");
            this.categoryDefinitionToolBarDeleteAttributeButton.Name = "categoryDefinitionToolBarDeleteAttributeButton";
            // categoryListTable
            this.categoryListTable.BorderColor = System.Drawing.Color.Black;
            this.categoryListTable.ColumnModel = this.categoryListTableColumnModel;
            this.categoryListTable.DataMember = null;
            this.categoryListTable.DataSourceColumnBinder = dataSourceColumnBinder1;
            resources.ApplyResources(this.categoryListTable, "categoryListTable");
            this.categoryListTable.FullRowSelect = true;
            this.categoryListTable.GridLines = XPTable.Models.GridLines.Both;
            this.categoryListTable.Name = "categoryListTable";
            this.categoryListTable.NoItemsText = null;
            this.categoryListTable.TableModel = this.categoryListTableTableModel;
            this.categoryListTable.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.categoryListTable.EditingStopped += new XPTable.Events.CellEditEventHandler(this.categoryListTable_EditingStopped);
            this.categoryListTable.CellGotFocus += new XPTable.Events.CellFocusEventHandler(this.categoryListTable_CellGotFocus);
            this.categoryListTable.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.categoryListTable_CellCheckChanged);
            this.categoryListTable.EditingCancelled += new XPTable.Events.CellEditEventHandler(this.categoryListTable_EditingCancelled);
            this.categoryListTable.ColumnPropertyChanged += new XPTable.Events.ColumnEventHandler(this.Table_ColumnPropertyChanged);
            this.categoryListTable.Validated += new System.EventHandler(this.categoryListTable_Validated);
            this.categoryListTable.Validating += new System.ComponentModel.CancelEventHandler(this.categoryListTable_Validating);
            // categoryListTableColumnModel
            this.categoryListTableColumnModel.Columns.AddRange(new XPTable.Models.Column[] {
            this.categoryListTableImageColumn});
            // categoryListTableImageColumn
            this.categoryListTableImageColumn.IsTextTrimmed = false;
            resources.ApplyResources(this.categoryListTableImageColumn, "categoryListTableImageColumn");
            // categoryListTableTableModel
            this.categoryListTableTableModel.RowHeight = 18;
            // categoryListToolBar
            resources.ApplyResources(this.categoryListToolBar, "categoryListToolBar");
            this.categoryListToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.categoryListToolBarAddCategory,
            this.categoryListToolBarSeparator1,
            this.categoryListToolBarMoveUp,
            this.categoryListToolBarMoveDown,
            this.categoryListToolBarSeparator2,
            this.categoryListToolBarDeleteCategory});
            this.categoryListToolBar.Divider = false;
            this.categoryListToolBar.ImageList = this.toolbarImageList;
            this.categoryListToolBar.Name = "categoryListToolBar";
            this.categoryListToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.categoryListToolBar_ButtonClick);
            // categoryListToolBarAddCategory
            resources.ApplyResources(this.categoryListToolBarAddCategory, "categoryListToolBarAddCategory");
            this.categoryListToolBarAddCategory.Name = "categoryListToolBarAddCategory";
            // categoryListToolBarSeparator1
            this.categoryListToolBarSeparator1.Name = "categoryListToolBarSeparator1";
            this.categoryListToolBarSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // categoryListToolBarMoveUp
            resources.ApplyResources(this.categoryListToolBarMoveUp, "categoryListToolBarMoveUp");
            this.categoryListToolBarMoveUp.Name = "categoryListToolBarMoveUp";
            // categoryListToolBarMoveDown
            resources.ApplyResources(this.categoryListToolBarMoveDown, "categoryListToolBarMoveDown");
            this.categoryListToolBarMoveDown.Name = "categoryListToolBarMoveDown";
            // categoryListToolBarSeparator2
            this.categoryListToolBarSeparator2.Name = "categoryListToolBarSeparator2";
            this.categoryListToolBarSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // categoryListToolBarDeleteCategory
            resources.ApplyResources(this.categoryListToolBarDeleteCategory, "categoryListToolBarDeleteCategory");
            this.categoryListToolBarDeleteCategory.Name = "categoryListToolBarDeleteCategory";
            // categorySetsGroup
            resources.ApplyResources(this.categorySetsGroup, "categorySetsGroup");
            this.categorySetsGroup.Controls.Add(this.categorySetsFillPanel);
            this.categorySetsGroup.Controls.Add(this.categorySetsRightPanel);
            this.categorySetsGroup.Controls.Add(this.categorySetsLeftPanel);
            this.categorySetsGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.categorySetsGroup.Name = "categorySetsGroup";
            this.categorySetsGroup.TabStop = false;
            // categorySetsFillPanel
            this.categorySetsFillPanel.Controls.Add(this.categorySetCombo);
            resources.ApplyResources(this.categorySetsFillPanel, "categorySetsFillPanel");
            this.categorySetsFillPanel.Name = "categorySetsFillPanel";
            // categorySetsRightPanel
            this.categorySetsRightPanel.Controls.Add(this.categorySetDesignCheck);
            this.categorySetsRightPanel.Controls.Add(this.categorySetAddButton);
            this.categorySetsRightPanel.Controls.Add(this.categorySetRemoveButton);
            resources.ApplyResources(this.categorySetsRightPanel, "categorySetsRightPanel");
            this.categorySetsRightPanel.Name = "categorySetsRightPanel";
            // categorySetDesignCheck
            resources.ApplyResources(this.categorySetDesignCheck, "categorySetDesignCheck");
            this.categorySetDesignCheck.Name = "categorySetDesignCheck";
            this.categorySetDesignCheck.CheckedChanged += new System.EventHandler(this.categorySetDesignCheck_CheckedChanged);
            // categorySetsLeftPanel
            this.categorySetsLeftPanel.Controls.Add(this.categorySetLabel);
            resources.ApplyResources(this.categorySetsLeftPanel, "categorySetsLeftPanel");
            this.categorySetsLeftPanel.Name = "categorySetsLeftPanel";
            // categoryListPanel
            this.categoryListPanel.Controls.Add(this.categoryListGroup);
            resources.ApplyResources(this.categoryListPanel, "categoryListPanel");
            this.categoryListPanel.Name = "categoryListPanel";
            // categoryListGroup
            resources.ApplyResources(this.categoryListGroup, "categoryListGroup");
            this.categoryListGroup.Controls.Add(this.categoryListInnerPanel);
            this.categoryListGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.categoryListGroup.Name = "categoryListGroup";
            this.categoryListGroup.TabStop = false;
            // categoryListInnerPanel
            this.categoryListInnerPanel.Controls.Add(this.categoryListTable);
            this.categoryListInnerPanel.Controls.Add(this.categoryListToolBar);
            resources.ApplyResources(this.categoryListInnerPanel, "categoryListInnerPanel");
            this.categoryListInnerPanel.Name = "categoryListInnerPanel";
            // definitionPanel
            this.definitionPanel.Controls.Add(this.definitionAttributesGroup);
            this.definitionPanel.Controls.Add(this.definitionCategorySetGroup);
            resources.ApplyResources(this.definitionPanel, "definitionPanel");
            this.definitionPanel.Name = "definitionPanel";
            // noCategorySetPanel
            this.noCategorySetPanel.Controls.Add(this.noCategorySetEdit);
            resources.ApplyResources(this.noCategorySetPanel, "noCategorySetPanel");
            this.noCategorySetPanel.Name = "noCategorySetPanel";
            // noCategorySetEdit
            this.noCategorySetEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.noCategorySetEdit, "noCategorySetEdit");
            this.noCategorySetEdit.Name = "noCategorySetEdit";
            this.noCategorySetEdit.ReadOnly = true;
            // detailsPanel
            resources.ApplyResources(this.detailsPanel, "detailsPanel");
            this.detailsPanel.Controls.Add(this.categoryListPanel);
            this.detailsPanel.Controls.Add(this.definitionPanel);
            this.detailsPanel.Controls.Add(this.noCategorySetPanel);
            this.detailsPanel.Name = "detailsPanel";
            // CategoriesControl
            this.Controls.Add(this.categorySetsGroup);
            this.Controls.Add(this.detailsPanel);
            this.Name = "CategoriesControl";
            resources.ApplyResources(this, "$this");
            this.definitionCategorySetGroup.ResumeLayout(false);
            this.definitionCategorySetGroup.PerformLayout();
            this.definitionAttributesGroup.ResumeLayout(false);
            this.definitionAttributesPanel.ResumeLayout(false);
            this.definitionAttributesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.categoryDefinitionTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryListTable)).EndInit();
            this.categorySetsGroup.ResumeLayout(false);
            this.categorySetsFillPanel.ResumeLayout(false);
            this.categorySetsRightPanel.ResumeLayout(false);
            this.categorySetsLeftPanel.ResumeLayout(false);
            this.categoryListPanel.ResumeLayout(false);
            this.categoryListGroup.ResumeLayout(false);
            this.categoryListInnerPanel.ResumeLayout(false);
            this.categoryListInnerPanel.PerformLayout();
            this.definitionPanel.ResumeLayout(false);
            this.noCategorySetPanel.ResumeLayout(false);
            this.noCategorySetPanel.PerformLayout();
            this.detailsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The type editor offers exactly CategoryAttributeTypeNames and allows no free text, so a
        /// committed type always names an enum value.
        /// </summary>
        private void CustomInitializeComponent() {
            XPTable.Editors.ComboBoxCellEditor categoryAttrTypeEditor
                = new XPTable.Editors.ComboBoxCellEditor();

            categoryAttrTypeEditor.Items.AddRange(CategoryAttributeTypeNames);
            categoryAttrTypeEditor.DropDownStyle = XPTable.Editors.DropDownStyle.DropDownList;
            this.categoryDefinitionTableTypeColumn.Editor = categoryAttrTypeEditor;
        }


        /// <summary>
        /// Looks the selected set up again by id in the manager and returns the manager's instance,
        /// which may differ or be null. The setter only changes the combo selection.
        /// </summary>
        protected CategorySet CurrentCategorySet {
            get {
                CategorySet categorySet = (CategorySet)categorySetCombo.SelectedItem;
                // A set whose id the manager no longer knows turns into null here, so callers must
                // handle null even while the combo still shows an item.
                CategorySet newCategorySet = (categorySet != null)? CategoriesManager.GetCategorySet(categorySet.Id): null;
                // For a non-null item the result is always the lookup's instance: equal instances
                // return either one, and different ones return the lookup's.
                if (categorySet != null && categorySet != newCategorySet) {
                    categorySet = newCategorySet;
                }
                return categorySet;
            }
            set {
                // Setting SelectedItem raises SelectedIndexChanged whenever the index changes,
                // which reloads the views for the new set.
                categorySetCombo.SelectedItem = value;
            }
        }

        protected CategorySetDefinition CurrentCategorySetDefinition {
            // Each read repeats the manager lookup, so two reads in one method may see different
            // sets if the combo changes between them.
            get {
                CategorySet categorySet = this.CurrentCategorySet;
                return (categorySet != null)? categorySet.Definition: null;
            }
            set {
                CategorySet categorySet = this.CurrentCategorySet;
                // Without a selected set the assignment is dropped silently.
                if (categorySet != null) {
                    categorySet.Definition = value;
                }
            }
        }

        /// <summary>
        /// Ids in the manager's order, so position i matches combo index i after a refill. Used for
        /// the duplicate id check and for deriving new set ids.
        /// </summary>
        private string[] GetCategorySetIds() {
            CategorySet[] sets = CategoriesManager.CategorySets;
            string[] ids = new string[sets.Length];
            for (int i = 0; i < sets.Length; i++) {
                ids[i] = sets[i].Id;
            }
            return ids;
        }


        /// <summary>
        /// Clearing the items drops the selection, so every caller sets or restores SelectedIndex
        /// afterwards.
        /// </summary>
        protected void FillCategorySetCombo() {
            categorySetCombo.Items.Clear();
            categorySetCombo.Items.AddRange(CategoriesManager.CategorySets);
        }

        /// <summary>
        /// Three cases: with no set only the empty panel shows, with a set outside design mode the
        /// list shows, and with a set in design mode the definition shows. The remove button and
        /// design check need a set.
        /// </summary>
        protected void UpdateCategorySetControls() {
            bool hasCategorySet = (this.CurrentCategorySet != null);
            categorySetRemoveButton.Enabled = hasCategorySet;
            categorySetDesignCheck.Enabled = hasCategorySet;
            noCategorySetPanel.Visible = !hasCategorySet;
            categoryListPanel.Visible = (hasCategorySet && !designMode);
            definitionPanel.Visible = (hasCategorySet && designMode);
        }


        /// <summary>
        /// Loads the selected set into the id and name boxes and rebuilds the shown table. With no
        /// set, design mode is turned off, so the empty-set panel shows instead.
        /// </summary>
        private void categorySetCombo_SelectedIndexChanged(object sender, EventArgs e) {
            // Read through the manager, so a set removed behind the combo's back counts as no set.
            CategorySet categorySet = this.CurrentCategorySet;
            bool hasCategorySet = (categorySet != null);
            // With no set both boxes are cleared, so the box validation later finds no item and
            // writes nothing.
            categorySetIdEdit.Text = hasCategorySet? categorySet.Id: String.Empty;
            categorySetNameEdit.Text = hasCategorySet? categorySet.Name: String.Empty;
            if (!hasCategorySet) {
                // The definition view needs a set, so it cannot stay active once none is selected.
                designMode = false;
            }

            this.previousSelectedIndex = this.categorySetCombo.SelectedIndex;

            // Rebuilds the view for the newly selected set, filling the list columns and rows or
            // the definition rows according to designMode.
            this.DesignModeChanged();
            this.UpdateCategorySetControls();

            // Widths are restored after the tables were rebuilt for the new set, so they apply to
            // its columns. The flag keeps the width-change handler from saving the widths it is
            // restoring.
            this.restoringSettings = true;
            CategoriesEditorSettings.RestoreCategoryTableSettings(this.categoryListTable, categorySet);
            CategoriesEditorSettings.RestoreDesignTableSettings(this.categoryDefinitionTable, categorySet);
            this.restoringSettings = false;
        }

        /// <summary>
        /// Adds a set with a default definition, so its list columns can be built at once. The
        /// returned manager index is used as the combo index, which holds because the combo is
        /// refilled from the manager's sets in order. Selecting it loads the set through the change
        /// handler.
        /// </summary>
        private void categorySetAddButton_Click(object sender, EventArgs e) {
            string[] ids = this.GetCategorySetIds();
            // The new id is derived from the default set id and the ids already taken, so it
            // cannot clash with an existing set.
            string newId = NumberedName.After.GetName(CategoriesManager.DefaultCategorySetId, ids);
            CategorySet categorySet = new CategorySet(newId, CategoriesManager.DefaultCategorySetName);

            // The definition exists before the set reaches the manager, so the selection handler
            // finds attributes to build list columns from.
            this.AddDefinition(categorySet);

            int newIndex = this.CategoriesManager.AddCategorySet(categorySet);
            // The refill shows the new set in the combo and drops the selection.
            this.FillCategorySetCombo();

            // Runs while the combo has no selection, which leaves both tables empty until the new
            // index is set.
            this.DesignModeChanged();
            this.UpdateCategorySetControls();

            // The refill left the combo without a selection, so a valid index is a change here and
            // raises the selection handler for the new set.
            this.categorySetCombo.SelectedIndex = newIndex;
            if (designMode) {
                // In design mode the id box gets focus, so the derived id can be replaced at once.
                this.categorySetIdEdit.Focus();
            }
        }

        /// <summary>
        /// Removes the selected set and selects its neighbour. With 3 sets, removing index 2 leaves
        /// 2 items and selects index 1. Design mode is always left, so the next set shows its
        /// categories.
        /// </summary>
        private void categorySetRemoveButton_Click(object sender, EventArgs e) {
            int index = this.categorySetCombo.SelectedIndex;
            if (index >= 0) {
                // Removal goes by combo index, which matches the manager's position because the
                // combo is filled from the manager's sets in order.
                CategoriesManager.RemoveCategorySetAt(index);

                this.FillCategorySetCombo();
                int itemsCount = this.categorySetCombo.Items.Count;
                if (itemsCount > 0) {
                    // Clamps to the new last item. With 3 sets, removing index 0 keeps index 0,
                    // which is now the former second set.
                    if (index >= itemsCount) index = itemsCount - 1;
                    this.categorySetCombo.SelectedIndex = index;
                } else {
                    // No item is left to select, so the handler is run directly to clear the boxes
                    // and show the empty-set panel.
                    this.categorySetCombo_SelectedIndexChanged(this, EventArgs.Empty);
                }

                designMode = false;
                // Refreshes the view in list mode for the set selected above.
                this.DesignModeChanged();
                this.UpdateCategorySetControls();

                // Focus returns to the combo, so the user can pick another set at once.
                this.categorySetCombo.Focus();
            }
        }


        /// <summary>
        /// Rejects an id already used by another set, the selected one excluded. Cancelling keeps
        /// focus in the box, so Validated does not run and the old id stays.
        /// </summary>
        private void categorySetIdEdit_Validating(object sender, CancelEventArgs e) {
            // Reads the combo item directly rather than through the manager lookup that
            // CurrentCategorySet performs.
            CategorySet categorySet = (CategorySet)this.categorySetCombo.SelectedItem;
            if (categorySet != null) {
                string id = this.categorySetIdEdit.Text;
                // An unchanged id passes without a search.
                if (!id.Equals(categorySet.Id)) {
                    string[] categorySetIds = this.GetCategorySetIds();
                    // Example: ids ["a","b"], set 1 selected and "a" typed. The search finds index
                    // 0, the message names set 0, and the edit is cancelled.
                    int duplicateIndex = ArrayIndexOfExcluding(categorySetIds, id, this.categorySetCombo.SelectedIndex);
                    if (duplicateIndex >= 0) {
                        string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Msg.DupCategSetId",
                            id, CategoriesManager.CategorySets[duplicateIndex].Name);
                        MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
            }
        }

        private void categorySetIdEdit_Validated(object sender, EventArgs e) {
            // Runs only when the validation did not cancel, so the id written here is unique among
            // the sets.
            CategorySet categorySet = (CategorySet)this.categorySetCombo.SelectedItem;
            if (categorySet != null) {
                categorySet.Id = this.categorySetIdEdit.Text;
            }
        }


        /// <summary>
        /// The combo shows names, so it is refilled to show the new one. The index is put back so
        /// the same set stays selected.
        /// </summary>
        private void categorySetNameEdit_Validated(object sender, EventArgs e) {
            CategorySet categorySet = (CategorySet)this.categorySetCombo.SelectedItem;
            if (categorySet != null) {
                categorySet.Name = this.categorySetNameEdit.Text;

                // The index is read before the refill, because clearing the items drops it.
                int index = this.categorySetCombo.SelectedIndex;
                this.FillCategorySetCombo();
                this.categorySetCombo.SelectedIndex = index;
            }
        }

        
        private void categorySetDesignCheck_CheckedChanged(object sender, EventArgs e) {
            // The check box is the only control that sets the flag to true.
            designMode = this.categorySetDesignCheck.Checked;
            DesignModeChanged();
        }

        /// <summary>
        /// Switches between list and definition views for the current set. Setting Checked to a
        /// different value raises CheckedChanged, which calls this method again with the same mode;
        /// an equal value raises nothing.
        /// </summary>
        private void DesignModeChanged() {
            // Keeps the check box in step when the flag was changed in code, as after a removal or
            // with no set.
            this.categorySetDesignCheck.Checked = designMode;
            this.categoryListPanel.Visible = !designMode;
            this.definitionPanel.Visible = designMode;

            if (designMode) {
                // Filling the definition rows also refreshes the definition toolbar.
                FillCategoryDefinitionTable();
                categorySetIdEdit.Focus();
            } else {
                // Columns are built before rows, because each row's cells follow the columns'
                // attributes.
                FillCategoryListColumns();
                FillCategoryListTable();
                // Focus moves to the list, so its toolbar and keyboard selection apply there.
                categoryListTable.Focus();
                Row[] selectedRows = categoryListTable.TableModel.Selections.SelectedItems;
                // A selection is kept or made so the list toolbar buttons match it. An empty table
                // leaves them as they are.
                if (selectedRows.Length > 0) SelectCategoryListRow(selectedRows[0].Index);
                else if (categoryListTable.TableModel.Rows.Count > 0) SelectCategoryListRow(0);
            }
        }


        /// <summary>
        /// Enables add-prefix, add-suffix and add-colour only while the definition lacks that
        /// attribute. With no definition, the add buttons keep their state. With several selected
        /// rows, moving needs no selected row at the edge, and deleting needs no non-removable
        /// attribute among them.
        /// </summary>
        private void UpdateCategoryDefinitionToolBar() {
            CategorySetDefinition definition = this.CurrentCategorySetDefinition;
            if (definition != null) {
                // A definition can always take another plain attribute.
                this.categoryDefinitionToolBarAddAttributeButton.Enabled = true;
                this.categoryDefinitionToolBarAddPrefixAttributeButton.Enabled
                    = definition.GetAttribute(CategoriesManager.LabelPrefixAttributeId) == null;
                this.categoryDefinitionToolBarAddSuffixAttributeButton.Enabled
                    = definition.GetAttribute(CategoriesManager.LabelSuffixAttributeId) == null;
                this.categoryDefinitionToolBarAddColorAttributeButton.Enabled
                    = definition.GetAttribute(CategoriesManager.BackgroundColorAttributeId) == null;
            }

            // Selected row positions. Row position equals attribute position because filling and
            // moving keep both orders in step.
            int[] selectedIndicies = this.categoryDefinitionTable.SelectedIndicies;
            int rowCount = this.categoryDefinitionTable.RowCount;
            bool canMoveUp = false, canMoveDown = false, canDelete = false;
            // Example with 4 rows and row 0 selected: move up is off and move down on. With row 3
            // selected it is the other way round.
            if (selectedIndicies.Length == 1) {
                int rowIndex = selectedIndicies[0];
                canMoveUp = (rowIndex > 0);
                canMoveDown = (rowIndex < rowCount - 1);

                // The bounds check guards against a stale selection after rows were cleared.
                if (rowIndex >= 0 && rowIndex < rowCount) {
                    Row row = categoryDefinitionTable.TableModel.Rows[rowIndex];
                    CategoryAttribute attribute = row?.Tag as CategoryAttribute;
                    if (attribute != null) {
                        // Rows with a protected id, such as the id and name attributes, cannot be
                        // deleted. A row without an attribute tag leaves delete off.
                        canDelete = (Array.IndexOf(NonRemovableCategoryAttributeIds, attribute.Id) < 0);
                    }
                }
            } else if (selectedIndicies.Length > 1) {
                // With several rows, every action starts allowed and any selected row can switch
                // one off. Example: rows 1 and 3 of 4 allow moving up but not down, since row 3 is
                // the last.
                canMoveUp = true;
                canMoveDown = true;
                canDelete = true;
                RowCollection rows = categoryDefinitionTable.TableModel.Rows;
                for (int i = 0, count = selectedIndicies.Length; i < count; i++) {
                    int rowIndex = selectedIndicies[i];
                    if (rowIndex <= 0) canMoveUp = false;
                    if (rowIndex >= rowCount - 1) canMoveDown = false;

                    if (rowIndex >= 0 && rowIndex < rowCount) {
                        Row row = rows[rowIndex];
                        CategoryAttribute attribute = row?.Tag as CategoryAttribute;
                        if (attribute != null && Array.IndexOf(NonRemovableCategoryAttributeIds, attribute.Id) >= 0) { 
                            canDelete = false;
                        }
                    }
                }
            }
            // With no selection all three end up false.
            this.categoryDefinitionToolBarMoveUpButton.Enabled = canMoveUp;
            this.categoryDefinitionToolBarMoveDownButton.Enabled = canMoveDown;
            this.categoryDefinitionToolBarDeleteAttributeButton.Enabled = canDelete;
        }

        private void categoryDefinitionToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
            // The toolbar reports the clicked button, which is compared with each field.
            // Separators match none and do nothing.
            if (e.Button.Equals(this.categoryDefinitionToolBarAddAttributeButton)) {
                this.AddDefinitionAttribute();
            } else if (e.Button.Equals(this.categoryDefinitionToolBarAddPrefixAttributeButton)) {
                this.AddDefinitionPrefixAttribute();
            } else if (e.Button.Equals(this.categoryDefinitionToolBarAddSuffixAttributeButton)) {
                this.AddDefinitionSuffixAttribute();
            } else if (e.Button.Equals(this.categoryDefinitionToolBarAddColorAttributeButton)) {
                this.AddDefinitionColorAttribute();
            } else if (e.Button.Equals(this.categoryDefinitionToolBarMoveUpButton)) {
                this.MoveUpDefinitionAttribute();
            } else if (e.Button.Equals(this.categoryDefinitionToolBarMoveDownButton)) {
                this.MoveDownDefinitionAttribute();
            } else if (e.Button.Equals(this.categoryDefinitionToolBarDeleteAttributeButton)) {
                this.DeleteDefinitionAttribute();
            }
        }


        private void AddDefinition(CategorySet categorySet) {
            // Replaces any definition the set already had with a fresh default one.
            categorySet.Definition = CategorySetDefinition.CreateDefaultDefinition(categorySet);
        }

        /// <summary>
        /// Null or empty definitions give the shared CategoriesManager.EmptyStrings array, which
        /// callers must not write into.
        /// </summary>
        private string[] GetDefinitionAttributeIds(CategorySetDefinition definition) {
            if (definition == null) return CategoriesManager.EmptyStrings;
            CategoryAttribute[] attributes = definition.Attributes;
            if (attributes.Length == 0) return CategoriesManager.EmptyStrings;

            // Ids in attribute order, so index i matches attribute i and row i of the definition
            // table.
            string[] ids = new string[attributes.Length];
            for (int i = 0; i < attributes.Length; i++) {
                ids[i] = attributes[i].Id;
            }
            return ids;
        }

        private void AddDefinitionAttribute(CategoryAttribute attribute) {
            CategorySet categorySet = this.CurrentCategorySet;
            Assert.IsNotNull(categorySet);

            if (categorySet.Definition == null) this.AddDefinition(categorySet);
            CategorySetDefinition definition = categorySet.Definition;
            definition.AddAttribute(attribute);
        }

        private void AddDefinitionAttribute() {
            CategorySet categorySet = this.CurrentCategorySet;
            Assert.IsNotNull(categorySet);

            CategorySetDefinition definition = categorySet.Definition;
            // A set without a definition gets the default one first, so the new attribute joins
            // the default attributes.
            if (definition == null) {
                this.AddDefinition(categorySet);
                definition = categorySet.Definition;
            }

            // Read before the add, so the array holds the old ids and its length is the old count.
            string[] ids = GetDefinitionAttributeIds(definition);
            string id = CategoriesManager.DefaultAttributeId;
            // The new id is derived from the default attribute id and the ids already in use, so
            // it is unique in the definition.
            id = NumberedName.After.GetName(id, ids);
            // New plain attributes are strings with the default label. The type can be changed in
            // the table afterwards.
            definition.AddAttribute(
                new CategoryAttribute(id, CategoriesManager.DefaultAttributeLabel, CategoryAttributeType.String));

            // The rows are rebuilt, so the new attribute gets its row and tag.
            this.FillCategoryDefinitionTable();
            // The previous attribute count is the index right after the old attributes. Three
            // attributes before gives row 3.
            this.SelectCategoryDefinitionRow(ids.Length);
        }

        private void AddDefinitionPrefixAttribute() {
            CategorySet categorySet = this.CurrentCategorySet;
            Assert.IsNotNull(categorySet);

            CategorySetDefinition definition = categorySet.Definition;
            if (definition == null) {
                this.AddDefinition(categorySet);
                definition = categorySet.Definition;
            }

            string[] ids = GetDefinitionAttributeIds(definition);
            // The prefix attribute has a fixed id, so at most one can exist in a definition.
            string id = CategoriesManager.LabelPrefixAttributeId;

            // If the attribute exists, an error is shown and the existing row is selected instead
            // of adding a second one.
            int index = Array.IndexOf(ids, id);
            if (index < 0) {
                // AddAttribute's return value is used as the row to select, so it stands for the
                // new attribute's position.
                index = definition.AddAttribute(
                    new CategoryAttribute(id, CategoriesManager.LabelPrefixAttributeLabel, CategoryAttributeType.String));
                this.FillCategoryDefinitionTable();
            } else {
                string msg = CategoriesEditorPlugin.Message.GetString("CategCtrl.Msg.DupLabelPrefAttr");
                MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs in both branches: after an add it selects the new row, and after the error it
            // selects the existing prefix row.
            this.SelectCategoryDefinitionRow(index);
        }

        private void AddDefinitionSuffixAttribute() {
            CategorySet categorySet = this.CurrentCategorySet;
            Assert.IsNotNull(categorySet);

            CategorySetDefinition definition = categorySet.Definition;
            if (definition == null) {
                this.AddDefinition(categorySet);
                definition = categorySet.Definition;
            }

            string[] ids = GetDefinitionAttributeIds(definition);
            // Same pattern as the prefix attribute, with the suffix id and its own duplicate
            // message.
            string id = CategoriesManager.LabelSuffixAttributeId;

            int index = Array.IndexOf(ids, id);
            if (index < 0) {
                index = definition.AddAttribute(
                    new CategoryAttribute(id, CategoriesManager.LabelSuffixAttributeLabel, CategoryAttributeType.String));
                this.FillCategoryDefinitionTable();
            } else {
                string msg = CategoriesEditorPlugin.Message.GetString("CategCtrl.Msg.DupLabelSufAttr");
                MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Selects either the new suffix row or the one that already existed.
            this.SelectCategoryDefinitionRow(index);
        }

        private void AddDefinitionColorAttribute() {
            CategorySet categorySet = this.CurrentCategorySet;
            Assert.IsNotNull(categorySet);

            CategorySetDefinition definition = categorySet.Definition;
            if (definition == null) {
                this.AddDefinition(categorySet);
                definition = categorySet.Definition;
            }

            string[] ids = GetDefinitionAttributeIds(definition);
            // Same pattern again. The background colour attribute is the only one created here
            // with the Color type.
            string id = CategoriesManager.BackgroundColorAttributeId;

            int index = Array.IndexOf(ids, id);
            if (index < 0) {
                index = definition.AddAttribute(
                    new CategoryAttribute(id, CategoriesManager.BackgroundColorAttributeLabel, CategoryAttributeType.Color));
                this.FillCategoryDefinitionTable();
            } else {
                string msg = CategoriesEditorPlugin.Message.GetString("CategCtrl.Msg.DupBackColorAttr");
                MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Selects the new colour row, or the existing one after the message.
            this.SelectCategoryDefinitionRow(index);
        }

        /// <summary>
        /// Moves each selected attribute and its row up by one, keeping model and table order in
        /// step. The first entry stays put. The last processed row ends up selected.
        /// </summary>
        private void MoveUpDefinitionAttribute() {
            // Only the selected rows are moved. An empty selection changes nothing.
            Row[] rows = this.categoryDefinitionTable.SelectedItems;
            if (rows.Length == 0) return;

            CategorySet categorySet = this.CurrentCategorySet;
            CategorySetDefinition definition = categorySet?.Definition;
            if (definition == null) return;

            int newRowIndex = -1;
            for (int i = 0, count = rows.Length; i < count; i++) {
                Row row = rows[i];
                CategoryAttribute attribute = row.Tag as CategoryAttribute;
                // Finds the row's attribute in the definition. Index 0, or -1 for a row whose
                // attribute is gone, leaves the model unchanged.
                int attributeIndex = Array.IndexOf(definition.Attributes, attribute);
                if (attributeIndex > 0) {
                    definition.RemoveAttributeAt(attributeIndex);
                    definition.InsertAttribute(attributeIndex - 1, attribute);
                }

                // Read before the row is moved, since removing it resets its position.
                int rowIndex = row.Index;
                newRowIndex = rowIndex;
                if (rowIndex > 0) {
                    // Example: row 2 is removed and put back at 1, so the attribute and its row
                    // both end up one place higher, and row 1 becomes the one to select.
                    this.categoryDefinitionTable.TableModel.Rows.RemoveAt(rowIndex);
                    this.categoryDefinitionTable.TableModel.Rows.Insert(rowIndex - 1, row);
                    newRowIndex = rowIndex - 1;
                }
            }
            // Clamps to the last row so the selection call gets a valid index.
            if (newRowIndex >= this.categoryDefinitionTable.RowCount)
                newRowIndex = this.categoryDefinitionTable.RowCount - 1;
            if (newRowIndex >= 0)
                this.SelectCategoryDefinitionRow(newRowIndex);
        }

        /// <summary>
        /// Same as moving up, in the other direction; the last entry stays put.
        /// </summary>
        private void MoveDownDefinitionAttribute() {
            Row[] rows = this.categoryDefinitionTable.SelectedItems;
            if (rows.Length == 0) return;

            CategorySet categorySet = this.CurrentCategorySet;
            CategorySetDefinition definition = categorySet?.Definition;
            if (definition == null) return;
            
            int newRowIndex = -1;
            for (int i = 0, count = rows.Length; i < count; i++) {
                Row row = rows[i];
                CategoryAttribute attribute = row.Tag as CategoryAttribute;
                int attributeIndex = Array.IndexOf(definition.Attributes, attribute);
                // The last attribute, or one that cannot be found, stays where it is.
                if (attributeIndex >= 0 && attributeIndex < definition.Attributes.Length - 1) {
                    definition.RemoveAttributeAt(attributeIndex);
                    definition.InsertAttribute(attributeIndex + 1, attribute);
                }

                int rowIndex = row.Index;
                newRowIndex = rowIndex;
                // The last row stays put. Otherwise the row is put back one place lower, matching
                // the model move above.
                if (rowIndex < this.categoryDefinitionTable.RowCount - 1) {
                    this.categoryDefinitionTable.TableModel.Rows.RemoveAt(rowIndex);
                    this.categoryDefinitionTable.TableModel.Rows.Insert(rowIndex + 1, row);
                    newRowIndex = rowIndex + 1;
                }
            }
            if (newRowIndex >= this.categoryDefinitionTable.RowCount)
                newRowIndex = this.categoryDefinitionTable.RowCount - 1;
            if (newRowIndex >= 0)
                this.SelectCategoryDefinitionRow(newRowIndex);
        }

        /// <summary>
        /// Deletes the attribute of the first selected row. The row index serves as the attribute
        /// index, since rows follow the attribute order. The id and name attributes are refused
        /// with a message.
        /// </summary>
        private void DeleteDefinitionAttribute() {
            Row[] rows = this.categoryDefinitionTable.SelectedItems;
            CategorySetDefinition definition = this.CurrentCategorySetDefinition;
            if (rows.Length == 0 || definition == null) return;

            // The id is read from the cell text, not from the row's tag.
            string id = rows[0].Cells[AttributeIdColumnIndex].Text;
            if (Array.IndexOf(NonRemovableCategoryAttributeIds, id) < 0) {
                int rowIndex = rows[0].Index;
                // The row position doubles as the attribute position, which holds because rows
                // follow attribute order.
                definition.RemoveAttributeAt(rowIndex);
                // The rebuild gives the remaining rows fresh tags and positions.
                this.FillCategoryDefinitionTable();
                // Keeps the selection in range. Deleting row 3 of 4 selects row 2, and deleting
                // the only row gives -1, which clears the selection.
                if (rowIndex >= definition.Attributes.Length) rowIndex = definition.Attributes.Length - 1;
                this.SelectCategoryDefinitionRow(rowIndex);
            } else {
                // Protected ids end here, and the definition is left unchanged.
                string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Msg.NotRemovableId", id);
                MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Selects every cell of one row. The toolbar is refreshed unless that single row was
        /// already selected. An out-of-range index, such as -1 after the last row is deleted,
        /// clears the selection.
        /// </summary>
        private void SelectCategoryDefinitionRow(int rowIndex) {
            if (rowIndex >= 0 && rowIndex < categoryDefinitionTable.RowCount) {
                int[] indicies = categoryDefinitionTable.SelectedIndicies;
                // Example: with only row 2 selected, selecting 2 again skips the toolbar refresh,
                // while selecting 3, or selecting from no selection or several rows, refreshes it.
                bool updateToolbar = indicies.Length == 1? rowIndex != indicies[0]: true;
                // Selects every cell of the row, from column 0 to its last cell: four cells in the
                // definition table.
                categoryDefinitionTable.TableModel.Selections.SelectCells(rowIndex, 0, rowIndex, categoryDefinitionTable.TableModel.Rows[rowIndex].Cells.Count - 1);
                if (updateToolbar) UpdateCategoryDefinitionToolBar();
            } else {
                // Clearing also covers an empty table, where any index is out of range.
                categoryDefinitionTable.TableModel.Selections.Clear();
                UpdateCategoryDefinitionToolBar();
            }
        }


        private void FillCategoryDefinitionTable() {
            CategorySet categorySet = this.CurrentCategorySet;
            CategorySetDefinition definition = categorySet?.Definition;
            // With no set or no definition the table ends up empty.
            CategoryAttribute[] attributes = (definition != null)
                ? definition.Attributes: CategorySetDefinition.EmptyAttributes;
            TableModel tm = categoryDefinitionTable.TableModel;
            // Attribute rows use image 1, category rows image 0.
            System.Drawing.Image imageAttributeValue = this.toolbarImageList.Images[AttributeImageListImageIndex];

            // BeginUpdate and EndUpdate group the row changes into a single repaint.
            categoryDefinitionTable.BeginUpdate();

            // All rows are rebuilt, so earlier row objects and their selection are dropped.
            tm.Rows.Clear();
            for (int i = 0, count = attributes.Length; i < count; i++) {
                CategoryAttribute attribute = attributes[i];
                // The enum value picks the type name by position. An attribute of type value 2
                // shows the third name from the resource.
                Row row = new Row(new string[] {
                    "", attribute.Id, attribute.Name, CategoryAttributeTypeNames[(int)attribute.Type]});
                // Cell 0 holds only the image. Its text is empty.
                row.Cells[0].Image = imageAttributeValue;
                // The tag links the row to its attribute for updates, moves and toolbar checks.
                row.Tag = attribute;
                tm.Rows.Add(row);
            }

            categoryDefinitionTable.EndUpdate();
            // The toolbar is refreshed against the new rows and the current selection.
            UpdateCategoryDefinitionToolBar();

            // Both return at once in design mode; the list is rebuilt on leaving design mode.
            FillCategoryListColumns();
            FillCategoryListTable();
        }

        /// <summary>
        /// Cancels editing of the id (column 1) or type (column 3) of a protected attribute and
        /// explains why. The label column yields no message, so it stays editable. For non-id
        /// columns the id is read from the row's column 1.
        /// </summary>
        private void categoryDefinitionTable_BeginEditing(object sender, CellEditEventArgs e) {
            Cell cell = e.Cell;
            Row row = cell.Row;
            int columnIndex = cell.Index;
            string id = cell.Text;
            // For the label, type and image cells the id is read from column 1 of the same row.
            if (columnIndex != AttributeIdColumnIndex) id = row.Cells[AttributeIdColumnIndex].Text;

            int nonEditableIndex = Array.IndexOf(NonEditableCategoryAttributeIds, id);
            // Only protected ids lead further. Any other attribute can be edited in any column.
            if (nonEditableIndex >= 0) {
                string msg = null;
                if (columnIndex == AttributeIdColumnIndex) msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Msg.NotEditableId", id);
                if (columnIndex == AttributeTypeColumnIndex) msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Msg.NotEditableType", id);
                if (msg != null) {
                    MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Cancelling stops the editor from opening, so the cell keeps its value.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Commits an edited definition cell to its attribute. definition.Attributes[row.Index]
        /// assumes rows are in attribute order, which filling and moving keep.
        /// </summary>
        private void categoryDefinitionTable_EditingStopped(object sender, CellEditEventArgs e) {
            CategorySetDefinition definition = this.CurrentCategorySetDefinition;
            // With no definition there is nothing to write the edit into.
            if (definition == null) return;

            Cell cell = e.Cell;
            Row row = cell.Row;

            // Only string results are handled. Any other result ends the commit without a change.
            string value = this.GetEditorValue(e.Editor) as string;
            if (value == null) return;

            if (cell.Index == AttributeIdColumnIndex) {
                // The edited row is excluded, so keeping one's own id is not reported as a
                // duplicate.
                string[] ids = this.GetDefinitionAttributeIds(definition);
                int rowIndex = row.Index;
                // Example: ids ["id","name","x"], row 2 renamed to "name". The search finds index
                // 1, the message names attribute 1, and the edit is cancelled.
                int duplicateIndex = ArrayIndexOfExcluding(ids, value, rowIndex);
                // A duplicate id returns before the attribute is touched, so it keeps its old id.
                if (duplicateIndex >= 0) {
                    string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Msg.DupAttrId",
                        value, definition.Attributes[duplicateIndex].Name);
                    MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
            }

            // Row position serves as attribute position, as in the delete.
            CategoryAttribute attribute = definition.Attributes[row.Index];
            switch (cell.Index) {
                case AttributeIdColumnIndex: attribute.Id = value; break;
                case AttributeLabelColumnIndex: attribute.Name = value; break;
                case AttributeTypeColumnIndex:
                    // Unlisted names are ignored. The editor is a drop-down list of the same
                    // names, so a listed name is the normal case.
                    int index = System.Array.IndexOf(CategoryAttributeTypeNames, value);
                    // The list position becomes the enum value: the name at position 1 gives type
                    // value 1.
                    if (index >= 0) attribute.Type = (CategoryAttributeType)index;
                    break;
            }

            // Rewrites the row from the attribute, so the cells always show the stored values.
            this.UpdateCategoryDefinitionRow(row);
        }

        private void categoryDefinitionTable_Validating(object sender, CancelEventArgs e) {
            Row[] rows = categoryDefinitionTable.SelectedItems;
            if (rows == null || rows.Length == 0) return;

            Row row = rows[0];
            Cell[] cells = row.SelectedItems;
            if (cells == null || cells.Length == 0) return;

            Cell cell = cells[0];
            if (cell.Index == AttributeIdColumnIndex) {
                CategorySetDefinition definition = this.CurrentCategorySetDefinition;
                if (null == definition) return;

                string[] ids = GetDefinitionAttributeIds(definition);
                string id = cell.Text;
                int rowIndex = row.Index;
                int duplicateIndex = ArrayIndexOfExcluding(ids, id, rowIndex);
                if (duplicateIndex >= 0) {
                    string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Msg.DupAttrId",
                        id, definition.Attributes[duplicateIndex].Name);
                    MessageBox.Show(msg);
                    e.Cancel = true;
                    cell.Text = definition.Attributes[rowIndex].Id;
                }
            }
        }

        private void categoryDefinitionTable_Validated(object sender, EventArgs e) {
            Row[] rows = categoryDefinitionTable.SelectedItems;
            if (rows == null || rows.Length == 0) return;
            Row row = rows[0];

            Cell[] cells = row.SelectedItems;
            if (cells == null || cells.Length == 0) return;
            Cell cell = cells[0];

            CategorySetDefinition definition = this.CurrentCategorySetDefinition;
            CategoryAttribute attribute = definition.Attributes[row.Index];
            switch (cell.Index) {
                case AttributeIdColumnIndex: attribute.Id = cell.Text; break;
                case AttributeLabelColumnIndex: attribute.Name = cell.Text; break;
                case AttributeTypeColumnIndex:
                    int index = Array.IndexOf(CategoryAttributeTypeNames, cell.Text);
                    attribute.Type = (CategoryAttributeType)index;
                    break;
            }
            this.UpdateCategoryDefinitionRow(row);
        }


        /// <summary>
        /// Refreshes an attribute row's id, label and type cells from its tagged attribute, writing
        /// only cells that differ. Rows without an attribute tag are left alone.
        /// </summary>
        protected void UpdateCategoryDefinitionRow(Row row) {
            // Reads the attribute from the row's tag, so the row need not match its position in
            // the definition.
            CategoryAttribute attribute = row?.Tag as CategoryAttribute;
            if (attribute == null) return;

            // The try and finally keep BeginUpdate and EndUpdate paired even if a lookup below
            // throws.
            categoryDefinitionTable.BeginUpdate();
            try {
                CellCollection attributeCells = row.Cells;
                if (attributeCells[AttributeIdColumnIndex].Text != attribute.Id) attributeCells[AttributeIdColumnIndex].Text = attribute.Id;
                if (attributeCells[AttributeLabelColumnIndex].Text != attribute.Name) attributeCells[AttributeLabelColumnIndex].Text = attribute.Name;
                // Same position lookup as in FillCategoryDefinitionTable, so the cell shows the
                // name the type editor offers.
                string typeName = CategoryAttributeTypeNames[(int)attribute.Type];
                if (attributeCells[AttributeTypeColumnIndex].Text != typeName) attributeCells[AttributeTypeColumnIndex].Text = typeName;
            } finally {
                categoryDefinitionTable.EndUpdate();
            }
        }

        private void categoryDefinitionTable_CellGotFocus(object sender, CellFocusEventArgs e) {
            Row[] rows = categoryDefinitionTable.SelectedItems;
            // Refreshes the rows that were selected before focus moved, so values typed into them
            // show as stored.
            for (int i = 0, count = rows.Length; i < count; i++) this.UpdateCategoryDefinitionRow(rows[i]);
            // Then selects the row of the focused cell, which also refreshes the toolbar.
            this.SelectCategoryDefinitionRow(e.Row);
        }


        /// <summary>
        /// Keeps the list table's columns in step with the current definition. Column 0 is always
        /// the image column and attribute i maps to column i + 1. Returns at once in design mode,
        /// where the list panel is hidden.
        /// </summary>
        private void FillCategoryListColumns() {
            if (designMode) return;

            // Read once here, with a fresh manager lookup.
            CategorySetDefinition definition = this.CurrentCategorySetDefinition;

            CategoryAttribute[] attributes = (definition != null)
                ? definition.Attributes: CategorySetDefinition.EmptyAttributes;

            ColumnCollection columns = this.categoryListTable.ColumnModel.Columns;
            // Fast path: same count, the same attribute instances (by reference) in the same
            // order, and each column still of the kind its type needs. Then only header texts are
            // refreshed and no cells move. Three attributes need four columns, hence the - 1.
            bool columnsUnchanged = (attributes.Length == columns.Count - 1);
            for (int i = 0, count = attributes.Length; columnsUnchanged && i < count; i++) {
                if (attributes[i] == columns[i + 1].Tag) {
                    // Each type has one column class: String uses TextColumn, Boolean
                    // CheckBoxColumn, Decimal NumberColumn and Color ColorColumn. AddColumn
                    // creates the same classes.
                    switch (attributes[i].Type) {
                        case CategoryAttributeType.String:
                            columnsUnchanged = (columns[i + 1] is TextColumn);
                            break;
                        case CategoryAttributeType.Boolean:
                            columnsUnchanged = (columns[i + 1] is CheckBoxColumn);
                            break;
                        case CategoryAttributeType.Decimal:
                            columnsUnchanged = (columns[i + 1] is NumberColumn);
                            break;
                        case CategoryAttributeType.Color:
                            columnsUnchanged = (columns[i + 1] is ColorColumn);
                            break;
                        default:
                            // For an unknown type the assert runs and columnsUnchanged keeps its
                            // value.
                            Assert.IsValid(false,
                                CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrType", attributes[i].Type));
                            break;
                    }
                    // A renamed attribute updates only its header text, without a rebuild.
                    if (attributes[i].Name != columns[i + 1].Text) columns[i + 1].Text = attributes[i].Name;
                } else {
                    columnsUnchanged = false;
                }
            }
            // CategoryIdColumnIndex is set only in the rebuild below. The fast path requires the
            // same attributes in the same order, so the index from the last rebuild still holds.
            if (columnsUnchanged) return;

            // All column and cell moves below are grouped into a single repaint.
            categoryListTable.BeginUpdate();

            // Records whether any column was appended, since the rows then need new cells.
            bool columnAdded = false;
            // Old attribute columns not yet claimed sit at positions 1..columnsJustBefore. Each
            // attribute either takes one of them, moving it to the end, or gets a new column
            // appended, so the final order follows the definition. Example: old [img, A, B, C],
            // attributes [C, A, D]. C moves to the end and the pool shrinks to 2; A moves and
            // gives [img, B, C, A]; D is appended; the leftover B at position 1 is removed, giving
            // [img, C, A, D].
            int columnsJustBefore = columns.Count - 1;
            for (int i = 0, count = attributes.Length; i < count; i++) {
                CategoryAttribute attribute = attributes[i];

                string attributeId = attribute.Id;
                // Remembers which list column carries the category id. The list validation uses it
                // to reject duplicate category ids. It stays -1 until columns have been built, and
                // then no cell matches.
                if (attributeId == CategoriesManager.IdAttributeId) this.CategoryIdColumnIndex = i + 1;

                // search for a same-attribute column among the remaining old columns
                int indexOfColumn = -1;
                // Only the unclaimed old columns are searched. Columns already moved or appended
                // lie beyond this range.
                for (int j = 1, total = columnsJustBefore + 1; indexOfColumn == -1 && j < total; j++) {
                    if (attribute == columns[j].Tag) indexOfColumn = j;
                }
                // a found column is reused only if its type still matches the attribute
                if (indexOfColumn != -1) {
                    // The same attribute object with a changed type does not reuse its old column.
                    // That column stays in the pool and is removed at the end, and a new column of
                    // the right class is appended.
                    switch (attribute.Type) {
                        case CategoryAttributeType.String:
                            if (!(columns[indexOfColumn] is TextColumn)) indexOfColumn = -1;
                            break;
                        case CategoryAttributeType.Boolean:
                            if (!(columns[indexOfColumn] is CheckBoxColumn)) indexOfColumn = -1;
                            break;
                        case CategoryAttributeType.Decimal:
                            if (!(columns[indexOfColumn] is NumberColumn)) indexOfColumn = -1;
                            break;
                        case CategoryAttributeType.Color:
                            if (!(columns[indexOfColumn] is ColorColumn)) indexOfColumn = -1;
                            break;
                        default:
                            Assert.IsValid(false,
                                CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrType", attribute.Type));
                            break;
                    }
                }
                if (indexOfColumn != -1) {
                    // The moved column leaves the pool range, so the count of unclaimed columns
                    // shrinks by one.
                    this.MoveColumnToEnd(categoryListTable, indexOfColumn);
                    columnsJustBefore -= 1;
                } else {
                    // An appended column has no cells yet in any row. The row update further down
                    // adds them.
                    this.AddColumn(categoryListTable, attribute);
                    columnAdded = true;
                }
            }
            // Leftover old columns are always at position 1 after the moves, so removing at 1
            // columnsJustBefore times drops exactly them.
            for (int i = columnsJustBefore - 1; i >= 0; i--) columns.RemoveAt(1);

            RowCollection rows = categoryListTable.TableModel.Rows;
            // Rows are touched only after removals or additions. Pure moves already reordered each
            // row's cells in MoveColumnToEnd.
            if (columnsJustBefore > 0 || columnAdded) {
                for (int i = 0, total = rows.Count; i < total; i++) {
                    if (columnsJustBefore > 0) {
                        CellCollection cells = rows[i].Cells;
                        // Each row loses the cells of the removed columns the same way, keeping
                        // cell i aligned with column i.
                        for (int j = columnsJustBefore - 1; j >= 0; j--) cells.RemoveAt(1);
                    }
                    // New columns have no cells yet. The row update appends cells for every
                    // attribute beyond the existing ones.
                    if (columnAdded) this.UpdateCategoryListRow(rows[i]);
                }
            }

            categoryListTable.EndUpdate();
        }

        /// <summary>
        /// Moves a column and, in every row, the cell at the same index, so cells stay aligned with
        /// their columns. Moving column 1 of [img, A, B, C] gives [img, B, C, A] and reorders each
        /// row's cells alike. An index out of range does nothing.
        /// </summary>
        private void MoveColumnToEnd(Table table, int columnIndex) {
            ColumnCollection columns = table.ColumnModel.Columns;
            // The index is checked against the columns only. Each row is assumed to have a cell at
            // that position.
            if (columnIndex < 0 || columnIndex >= columns.Count) return;
            Column column = columns[columnIndex];
            columns.RemoveAt(columnIndex);
            columns.Add(column);

            RowCollection rows = table.TableModel.Rows;
            // The same move is applied to every row's cell, so cell i still lines up with column
            // i.
            for (int i = 0, total = rows.Count; i < total; i++) {
                CellCollection cells = rows[i].Cells;
                Cell cell = cells[columnIndex];
                cells.RemoveAt(columnIndex);
                cells.Add(cell);
            }
        }

        /// <summary>
        /// Appends a column whose kind matches the attribute type and tags it with the attribute,
        /// which the fast-path check compares by reference. For an unknown type the assert runs and
        /// no column is added.
        /// </summary>
        private void AddColumn(Table table, CategoryAttribute attribute) {
            Column column = null;
            object defaultValue = null;
            switch (attribute.Type) {
                case CategoryAttributeType.String:
                    column = new TextColumn();
                    defaultValue = CategoryAttribute.StringDefaultValue;
                    break;
                case CategoryAttributeType.Boolean:
                    column = new CheckBoxColumn();
                    // Boolean columns show a centred check box without text.
                    column.Alignment = ColumnAlignment.Center;
                    ((CheckBoxColumn)column).DrawText = false;
                    defaultValue = false;
                    break;
                case CategoryAttributeType.Decimal:
                    column = new NumberColumn();
                    column.Alignment = ColumnAlignment.Right;
                    NumberColumn numColumn = (NumberColumn)column;
                    // The full decimal range is allowed, so the column itself never clamps a
                    // value.
                    numColumn.Minimum = Decimal.MinValue;
                    numColumn.Maximum = Decimal.MaxValue;
                    numColumn.ShowUpDownButtons = true;
                    defaultValue = CategoryAttribute.DecimalDefaultValue;
                    break;
                case CategoryAttributeType.Color:
                    column = new ColorColumn();
                    ((ColorColumn)column).ShowColorName = false;
                    defaultValue = CategoryAttribute.ColorDefaultValue;
                    break;
                default:
                    Assert.IsValid(false, CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrType", attribute.Type));
                    break;
            }

            if (column != null) {
                // The tag is the link that the column rebuild compares by reference.
                column.Tag = attribute;
                column.Text = attribute.Name;
                table.ColumnModel.Columns.Add(column);
            }
        }


        /// <summary>
        /// Ids in category order, so index i pairs with Categories[i], as the duplicate check
        /// relies on.
        /// </summary>
        private string[] GetCategoryListIds(CategorySet currentSet) {
            Category[] categories = currentSet.Categories;
            string[] ids = new string[categories.Length];
            for (int i = categories.Length - 1; i >= 0; i--) {
                ids[i] = categories[i].Id;
            }
            return ids;
        }

        private void categoryListToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
            // Same dispatch as the definition toolbar. Separators match no button.
            if (e.Button.Equals(categoryListToolBarAddCategory)) {
                CategoryListAddCategory();
            } else if (e.Button.Equals(categoryListToolBarMoveUp)) {
                CategoryListMoveUp();
            } else if (e.Button.Equals(categoryListToolBarMoveDown)) {
                CategoryListMoveDown();
            } else if (e.Button.Equals(categoryListToolBarDeleteCategory)) {
                CategoryListDeleteCategory();
            }
        }

        /// <summary>
        /// Appends a category with default attribute values and selects it. The old category count
        /// is the new row's index. Needs a current set; the list panel is shown only when one
        /// exists.
        /// </summary>
        private void CategoryListAddCategory() {
            CategorySet categorySet = this.CurrentCategorySet;
            string[] categoryIds = this.GetCategoryListIds(categorySet);
            string id = CategoriesManager.DefaultCategoryId;
            // The new id is derived from the default category id and the ids already in the set.
            id = NumberedName.After.GetName(id, categoryIds);

            // The category gets the set in its constructor, which is what the move and delete
            // handlers later read back through CategorySet.
            Category category = new Category(id, CategoriesManager.DefaultCategoryName, categorySet);
            // Attribute values are filled before the category joins the set, so its row is drawn
            // with values.
            Category.FillAttributeDefaults(category);
            categorySet.AddCategory(category);

            // Full rebuild, so the new category gets a row with cells for every attribute.
            this.FillCategoryListTable();
            this.SelectCategoryListRow(categoryIds.Length);
        }

        private void CategoryListMoveUp() {
            Row[] rows = this.categoryListTable.SelectedItems;
            if (rows.Length == 0) return;

            int newRowIndex = -1;
            for (int i = 0, count = rows.Length; i < count; i++) {
                Row row = rows[i];

                // Rows without a category or without a set are skipped completely: neither the
                // model nor the row moves.
                Category category = row.Tag as Category;
                CategorySet categorySet = category?.CategorySet;
                if (categorySet != null) {
                    int categoryIndex = Array.IndexOf(categorySet.Categories, category);
                    // The first category, or one not found in the set, keeps its position.
                    if (categoryIndex > 0) {
                        categorySet.RemoveCategoryAt(categoryIndex);
                        categorySet.InsertCategory(categoryIndex - 1, category);
                    }

                    int rowIndex = row.Index;
                    newRowIndex = rowIndex;
                    // The row moves like the category. Example: row 3 goes back in at 2, and 2
                    // becomes the row to select.
                    if (rowIndex > 0) {
                        this.categoryListTable.TableModel.Rows.RemoveAt(rowIndex);
                        this.categoryListTable.TableModel.Rows.Insert(rowIndex - 1, row);
                        newRowIndex = rowIndex - 1;
                    }
                }
            }
            if (newRowIndex >= this.categoryListTable.RowCount)
                newRowIndex = this.categoryListTable.RowCount - 1;
            if (newRowIndex >= 0)
                this.SelectCategoryListRow(newRowIndex);
        }

        private void CategoryListMoveDown() {
            Row[] rows = this.categoryListTable.SelectedItems;
            if (rows.Length == 0) return;

            int newRowIndex = -1;
            for (int i = 0, count = rows.Length; i < count; i++) {
                Row row = rows[i];

                Category category = row.Tag as Category;
                CategorySet categorySet = category?.CategorySet;
                if (categorySet != null) {
                    int categoryIndex = Array.IndexOf(categorySet.Categories, category);
                    // The last category, or one not found in the set, keeps its position.
                    if (categoryIndex >= 0 && categoryIndex < categorySet.Categories.Length - 1) {
                        categorySet.RemoveCategoryAt(categoryIndex);
                        categorySet.InsertCategory(categoryIndex + 1, category);
                    }

                    int rowIndex = row.Index;
                    newRowIndex = rowIndex;
                    // The last row stays put. Otherwise the row goes back one place lower.
                    if (rowIndex < this.categoryListTable.RowCount - 1) {
                        this.categoryListTable.TableModel.Rows.RemoveAt(rowIndex);
                        this.categoryListTable.TableModel.Rows.Insert(rowIndex + 1, row);
                        newRowIndex = rowIndex + 1;
                    }
                }
            }
            if (newRowIndex >= this.categoryListTable.RowCount)
                newRowIndex = this.categoryListTable.RowCount - 1;
            if (newRowIndex >= 0)
                this.SelectCategoryListRow(newRowIndex);
        }

        /// <summary>
        /// Removes each selected category and its row, reading each row's index afresh since
        /// earlier removals shift it.
        /// </summary>
        private void CategoryListDeleteCategory() {
            Row[] rows = this.categoryListTable.SelectedItems;
            if (rows.Length == 0) return;

            // The start value is overwritten by the first removed row. It only matters to the
            // clamp below if the loop does not run.
            int rowIndex = this.categoryListTable.RowCount;
            for (int i = 0, count = rows.Length; i < count; i++) {
                Row row = rows[i];

                Category category = row.Tag as Category;
                CategorySet categorySet = category?.CategorySet;
                // The category is removed from the model only when it is linked to a set, but its
                // row is always removed.
                if (categorySet != null) categorySet.RemoveCategory(category);

                rowIndex = row.Index;
                // Example: rows 1 and 2 of 4 selected. Row 1 goes first, old row 2 moves to
                // position 1 and is removed there, so rowIndex is 1, two rows remain, and the
                // former row 3 is selected.
                row.TableModel.Rows.RemoveAt(rowIndex);
            }
            // Selects the row that took the last removed row's place, or the new last row. An
            // emptied table gives -1, which clears the selection.
            if (rowIndex >= this.categoryListTable.RowCount)
                rowIndex = this.categoryListTable.RowCount - 1;
            this.SelectCategoryListRow(rowIndex);
        }

        /// <summary>
        /// Moving is allowed only when no selected row is at the edge in that direction. Delete
        /// needs any selection.
        /// </summary>
        private void UpdateCategoryListToolBar() {
            // Example with 5 rows: selecting rows 0 and 2 disables move up and enables move down,
            // and delete stays on.
            int[] rowIndicies = this.categoryListTable.SelectedIndicies;
            int rowCount = this.categoryListTable.RowCount;

            bool canMoveUp = false, canMoveDown = false;
            if (rowIndicies.Length == 1) {
                int rowIndex = rowIndicies[0];
                canMoveUp = (rowIndex > 0);
                canMoveDown = (rowIndex < rowCount - 1);
            } else if (rowIndicies.Length > 1) {
                canMoveUp = true;
                canMoveDown = true;
                for (int i = 0, count = rowIndicies.Length; i < count; i++) {
                    int rowIndex = rowIndicies[i];
                    if (rowIndex <= 0) canMoveUp = false;
                    if (rowIndex >= rowCount - 1) canMoveDown = false;
                }
            }
            this.categoryListToolBarMoveUp.Enabled = canMoveUp;
            this.categoryListToolBarMoveDown.Enabled = canMoveDown;

            // Delete needs only some selection, since categories have no protected entries.
            this.categoryListToolBarDeleteCategory.Enabled
                = (rowIndicies.Length > 0);
        }

        private void SelectCategoryListRow(int rowIndex) {
            // Same logic as SelectCategoryDefinitionRow. List rows have one cell for the image
            // plus one per attribute.
            if (rowIndex >= 0 && rowIndex < categoryListTable.RowCount) {
                int[] indicies = categoryListTable.SelectedIndicies;
                bool updateToolbar = indicies.Length == 1? rowIndex != indicies[0]: true;
                categoryListTable.TableModel.Selections.SelectCells(rowIndex, 0, rowIndex, categoryListTable.TableModel.Rows[rowIndex].Cells.Count - 1);
                if (updateToolbar) UpdateCategoryListToolBar();
            } else {
                categoryListTable.TableModel.Selections.Clear();
                UpdateCategoryListToolBar();
            }
        }


        /// <summary>
        /// Rows are created empty and filled by the row update, which adds the image cell and one
        /// cell per attribute. Relies on the columns having been built first.
        /// </summary>
        private void FillCategoryListTable() {
            if (designMode) return;

            CategorySet categorySet = this.CurrentCategorySet;
            CategorySetDefinition definition = categorySet?.Definition;

            CategoryAttribute[] attributes = (definition != null)
                ? definition.Attributes: CategorySetDefinition.EmptyAttributes;
            Category[] categories = (categorySet != null)
                ? categorySet.Categories: CategorySet.EmptyCategories;

            TableModel tm = categoryListTable.TableModel;
            System.Drawing.Image imageCategory = this.toolbarImageList.Images[CategoryImageListImageIndex];

            categoryListTable.BeginUpdate();

            // All rows are recreated, so earlier row objects and their selection are dropped.
            tm.Rows.Clear();
            for (int i = 0, count = categories.Length; i < count; i++) {
                Category category = categories[i];
                Row row = new Row();
                // The tag is set before the row update, which reads the category, set and
                // definition from it.
                row.Tag = category;

                tm.Rows.Add(row);
                // The row is added before its cells are built, so the update can fill it in place.
                this.UpdateCategoryListRow(row);
            }

            categoryListTable.EndUpdate();
        }

        private void categoryListTable_EditingStopped(object sender, CellEditEventArgs e) {
            Cell cell = e.Cell;
            Row row = cell.Row;
            
            // Runs the same validation as leaving the table, so an edit is committed at once. On a
            // duplicate id Validated is skipped and the category keeps its value; the row update
            // then writes the old value back into the cell.
            SaveEditorValue(cell, e.Editor);

            // validate cell
            CancelEventArgs args = new CancelEventArgs();
            // The same handlers that leaving the table triggers are called here, with a fresh
            // argument object.
            categoryListTable_Validating(sender, args);
            if (!args.Cancel) categoryListTable_Validated(this, EventArgs.Empty);

            // Always runs, so the cell shows the stored value whether the edit was kept or
            // refused.
            this.UpdateCategoryListRow(row);
        }

        /// <summary>
        /// Redraws the row from the category so text left by a cancelled editor disappears.
        /// </summary>
        private void categoryListTable_EditingCancelled(object sender, CellEditEventArgs e) {
            Cell cell = e.Cell;
            Row row = cell?.Row;
            if (row != null) this.UpdateCategoryListRow(row);
        }

        private void old_categoryListTable_EditingStopped(object sender, CellEditEventArgs e) {
            Cell cell = e.Cell;
            Row row = cell.Row;
            
            object editorValue = GetEditorValue(e.Editor);
            if (editorValue == null) return;

            string stringEditorValue = editorValue as string;

            Category category = row.Tag as Category;
            if (category == null) return;

            CategorySet categorySet = category.CategorySet;
            if (categorySet == null) return;

            if (cell.Index == this.CategoryIdColumnIndex && stringEditorValue != null) {
                string[] ids = GetCategoryListIds(categorySet);
                int categoryIndex = Array.IndexOf(categorySet.Categories, category);
                int duplicateIndex = ArrayIndexOfExcluding(ids, stringEditorValue, categoryIndex);
                if (duplicateIndex >= 0) {
                    string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Msg.DupCategId",
                        stringEditorValue, categorySet.Categories[duplicateIndex].Name);
                    MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }

            CategorySetDefinition definition = categorySet.Definition;
            if (definition == null) return;

            CategoryAttribute[] attributes = definition.Attributes;
            int attributeIndex = cell.Index - 1;
            if (attributeIndex < 0 || attributeIndex >= attributes.Length) return;

            CategoryAttribute attribute = attributes[attributeIndex];
            if (attribute == null) return;
            switch (attribute.Type) {
                case CategoryAttributeType.String:
                    if (stringEditorValue != null) category.SetAttributeValue(attribute.Id, stringEditorValue);
                    break;
                case CategoryAttributeType.Boolean:
                    if (editorValue is bool) category.SetAttributeValue(attribute.Id, (bool)editorValue);
                    break;
                case CategoryAttributeType.Decimal:
                    try {
                        decimal decimalEditorValue = decimal.Parse(stringEditorValue);
                        category.SetAttributeValue(attribute.Id, decimalEditorValue);
                    } catch {
                        string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrValue", stringEditorValue);
                        MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case CategoryAttributeType.Color:
                    try {
                        Color colorEditorValue = Color.FromName(stringEditorValue);
                        category.SetAttributeValue(attribute.Id, colorEditorValue);
                    } catch {
                        string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrValue", stringEditorValue);
                        MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                default:
                    Assert.IsValid(false, CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrType", attribute.Type));
                    break;
            }

            this.UpdateCategoryListRow(row);
        }

        /// <summary>
        /// Checks only the first selected row and its focused cell. Only the id column is
        /// checked: its text must not match another category's id in the same set, the category
        /// itself excluded.
        /// </summary>
        private void categoryListTable_Validating(object sender, CancelEventArgs e) {
            Row[] rows = this.categoryListTable.SelectedItems;
            if (rows == null || rows.Length == 0) return;

            Row row = rows[0];
            // The focused cell: with full-row selection every cell of the row is selected, the
            // image cell first.
            int column = this.categoryListTable.FocusedCell.Column;
            if (column < 0 || column >= row.Cells.Count) return;
            Cell cell = row.Cells[column];
            
            Category category = row.Tag as Category;
            // Rows without a category or set are not checked.
            if (category == null) return;

            CategorySet categorySet = category.CategorySet;
            if (categorySet == null) return;
            
            if (cell.Index == this.CategoryIdColumnIndex) {
                string[] ids = GetCategoryListIds(categorySet);
                int categoryIndex = Array.IndexOf(categorySet.Categories, category);
                string id = cell.Text;
                // Example: ids ["c1","c2"], category 1 edited to "c1". The search finds index 0,
                // the message names category 0, and validation is cancelled.
                int duplicateIndex = ArrayIndexOfExcluding(ids, id, categoryIndex);
                if (duplicateIndex >= 0) {
                    string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Msg.DupCategId",
                        id, categorySet.Categories[duplicateIndex].Name);
                    MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Writes the focused cell back to the category. The attribute index is the cell index
        /// minus 1, as column 0 holds the image. A cast that fails for a number or colour shows a
        /// message and leaves the value unchanged.
        /// </summary>
        private void categoryListTable_Validated(object sender, EventArgs e) {
            Row[] rows = this.categoryListTable.SelectedItems;
            if (rows == null || rows.Length == 0) return;

            Row row = rows[0];
            // The focused cell: with full-row selection every cell of the row is selected, the
            // image cell first.
            int column = this.categoryListTable.FocusedCell.Column;
            if (column < 0 || column >= row.Cells.Count) return;
            Cell cell = row.Cells[column];
            
            Category category = row.Tag as Category;
            if (category == null) return;

            CategorySet categorySet = category.CategorySet;
            if (categorySet == null) return;
            
            CategorySetDefinition definition = categorySet.Definition;
            if (definition == null) return;

            CategoryAttribute[] attributes = definition.Attributes;
            // Example: with attributes [id, name, colour], cell 3 maps to the colour attribute.
            int attributeIndex = cell.Index - 1;
            if (attributeIndex < 0 || attributeIndex >= attributes.Length) return;
            CategoryAttribute attribute = attributes[attributeIndex];
            if (attribute == null) return;
            switch (attribute.Type) {
                case CategoryAttributeType.String:
                    // String values are taken from the cell text as they are.
                    category.SetAttributeValue(attribute.Id, cell.Text);
                    break;
                case CategoryAttributeType.Boolean:
                    // Boolean values come from the check state, not from the text.
                    category.SetAttributeValue(attribute.Id, cell.Checked);
                    break;
                case CategoryAttributeType.Decimal:
                    try {
                        // Unboxing fails when Data holds another type or nothing, and the catch
                        // then shows the message.
                        category.SetAttributeValue(attribute.Id, (decimal)cell.Data);
                    } catch {
                        string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrValue", cell.Data);
                        MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case CategoryAttributeType.Color:
                    try {
                        category.SetAttributeValue(attribute.Id, (Color)cell.Data);
                    } catch {
                        string msg = CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrValue", cell.Data);
                        MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                default:
                    Assert.IsValid(false, CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrType", attribute.Type));
                    break;
            }

            // Redraws the row, which also updates its back colour after a colour change.
            this.UpdateCategoryListRow(row);
        }

        /// <summary>
        /// Brings a category row's cells in line with the category's values, one cell per attribute
        /// after the image cell. Missing cells are created and appended in order. Rows without a
        /// category, set or definition are left alone.
        /// </summary>
        protected void UpdateCategoryListRow(Row row) {
            Category category = row?.Tag as Category;
            CategorySet categorySet = category?.CategorySet;
            CategorySetDefinition definition = categorySet?.Definition;
            CategoryAttribute[] attributes = definition?.Attributes;
            // Rows without a category or a definition keep their cells as they are.
            if (row == null || category == null || attributes == null) return;

            categoryListTable.BeginUpdate();

            try {
                CellCollection cells = row.Cells;
                // Rows built by FillCategoryListTable start empty; the image cell must come first
                // so attribute i lands in cell i + 1.
                if (cells.Count == 0) cells.Add(new Cell("", this.toolbarImageList.Images[CategoryImageListImageIndex]));

                bool backColorAssigned = false;
                for (int i = 0, total = attributes.Length; i < total; i++) {
                    CategoryAttribute attribute = attributes[i];
                    // An existing cell is reused in place. A missing one is created and appended
                    // further down.
                    Cell cell = (cells.Count > i + 1)? cells[i + 1]: null;
                    if (cell == null) cell = new Cell();

                    string stringValue = null;
                    object objectValue = null;
                    bool booleanValue = false;
                    switch (attribute.Type) {
                        case CategoryAttributeType.String:
                            // The type's default value is passed along with the attribute id, so
                            // the cell gets a value even when the category has none stored.
                            stringValue = category.GetAttributeValue(attribute.Id, CategoryAttribute.StringDefaultValue);
                            if (cell.Text != stringValue) cell.Text = stringValue;
                            break;
                        case CategoryAttributeType.Boolean:
                            booleanValue = category.GetAttributeValue(attribute.Id, false);
                            if (cell.Checked != booleanValue) cell.Checked = booleanValue;
                            break;
                        case CategoryAttributeType.Decimal:
                            objectValue = category.GetAttributeValue(attribute.Id, CategoryAttribute.DecimalDefaultValue);
                            // The comparison is by reference between boxed values, so an equal
                            // decimal in a different box is written again.
                            if (cell.Data != objectValue) cell.Data = objectValue;
                            break;
                        case CategoryAttributeType.Color:
                            objectValue = category.GetAttributeValue(attribute.Id, CategoryAttribute.ColorDefaultValue);
                            if (cell.Data != objectValue) cell.Data = objectValue;
                            // The background colour attribute also paints the whole row.
                            if (attribute.Id == CategoriesManager.BackgroundColorAttributeId) {
                                // The value is cast to Color for the row, so the colour attribute
                                // is expected to hold a Color.
                                row.BackColor = (Color)objectValue;
                                backColorAssigned = true;
                            }
                            break;
                        default:
                            Assert.IsValid(false, CategoriesEditorPlugin.Message.Format("CategCtrl.Error.UnknownAttrType", attribute.Type));
                            break;
                    }

                    // New cells are appended in attribute order, which puts them at position i +
                    // 1. Example: a row with the image cell and 2 value cells gets its third value
                    // cell at position 3 when a third attribute is added.
                    if (cells.Count <= i + 1) cells.Add(cell);
                }

                // Rows without that attribute are reset, so colour left from an earlier definition
                // does not stay on the row.
                if (!backColorAssigned && row.BackColor != Color.Transparent)
                    row.BackColor = Color.Transparent;
            } finally {
                categoryListTable.EndUpdate();
            }
        }

        private void categoryListTable_CellGotFocus(object sender, CellFocusEventArgs e) {
            Row[] rows = categoryListTable.SelectedItems;
            // Same as the definition table: rows that were selected are redrawn from their
            // categories before the focused row is selected.
            for (int i = 0, count = rows.Length; i < count; i++) this.UpdateCategoryListRow(rows[i]);
            this.SelectCategoryListRow(e.Row);
        }

        /// <summary>
        /// Check boxes commit on each click rather than through an editor. If validation cancels,
        /// the check is flipped back.
        /// </summary>
        private void categoryListTable_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e) {
            CancelEventArgs args = new CancelEventArgs();
            categoryListTable_Validating(sender, args);
            // The check is flipped back on cancel, so the box again shows the value the category
            // still holds.
            if (args.Cancel) e.Cell.Checked = !e.Cell.Checked; else categoryListTable_Validated(this, EventArgs.Empty);
        }


        /// <summary>
        /// Returns the first index holding value other than excludingIndex, or -1. Equality is
        /// Array.IndexOf's Equals, so strings compare by content. With ["a","b","a"] and "a":
        /// excluding 0 gives 2, excluding 1 gives 0, excluding 2 gives 0. With excludingIndex -1
        /// (nothing selected) it behaves like a plain IndexOf.
        /// </summary>
        private static int ArrayIndexOfExcluding(object[] array, object value, int excludingIndex) {
            // One scan finds the first match. A second scan is needed only when that match is the
            // excluded entry.
            int index = Array.IndexOf(array, value);
            if (index < 0) return index;
            // The first match is the excluded entry itself, so search only after it. When that
            // entry is the last one nothing remains to search and -1 comes back.
            if (index == excludingIndex) index = Array.IndexOf(array, value, excludingIndex + 1);
            return index;
        }

        /// <summary>
        /// Saves column widths for the current set, for whichever table is shown. Changes made
        /// while settings are restored are not saved back.
        /// </summary>
        private void Table_ColumnPropertyChanged(object sender, ColumnEventArgs e) {
            // Both tables share this handler. Only width changes are saved.
            if (e.EventType == ColumnEventType.WidthChanged) {
                if (!this.restoringSettings) {
                    // designMode tells which table is shown, and thus whose widths to save for the
                    // current set.
                    if (this.designMode) {
                        CategoriesEditorSettings.SaveDesignTableSettings(this.categoryDefinitionTable, this.CurrentCategorySet);
                    } else {
                        CategoriesEditorSettings.SaveCategoryTableSettings(this.categoryListTable, this.CurrentCategorySet);
                    }
                }
            }
        }
    }
}
