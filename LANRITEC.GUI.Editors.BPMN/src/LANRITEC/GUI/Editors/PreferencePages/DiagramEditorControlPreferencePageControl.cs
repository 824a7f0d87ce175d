/*
 * Edits diagram editor settings as a flat list of integer descriptors keyed by control name. The
 * constructor sets localized captions, fills both drop-downs from comma-separated resource
 * strings, picks fixed default indices, and then snapshots the control state into the owning
 * page's list through InitList. UpdateUI copies stored values into the controls, and UpdateFromUI
 * writes control state back into the same descriptor objects. Check boxes map to 1 or 0, combo
 * boxes to SelectedIndex, and text boxes to parsed integers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using LANRITEC.GUI.Editors.BPMN;

namespace LANRITEC.GUI.Editors.PreferencePages
{
	/// <summary>
	/// Preference page control for the diagram editor.
	/// </summary>
	internal class DiagramEditorControlPreferencePageControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.Windows.Forms.TextBox txtDistanceFromLine;
        /// <summary>
        /// The text box values are parsed with Convert.ToInt32 at construction; when saving, text
        /// that is no integer (empty, non-numeric, out of range) keeps the previous value.
        /// </summary>
        private System.Windows.Forms.Label lbDistanceFromLine;
        /// <summary>
        /// Like txtDistanceFromLine, this text box holds free text; it becomes an int only when
        /// InitList or UpdateFromUI reads it.
        /// </summary>
        private System.Windows.Forms.TextBox txtPercentageAlongLine;
        private System.Windows.Forms.Label lbPercentageAlongLine;
        private System.Windows.Forms.ComboBox cmbGraphicalObjectsLabelOrientation;
        /// <summary>
        /// Though prefixed lb, this is a GroupBox. The constructor sets its caption, and
        /// InitializeComponent places both text boxes and their labels inside it.
        /// </summary>
        private System.Windows.Forms.GroupBox lbConnectingObjectsLabelOrientation;
        private System.Windows.Forms.Label lbGraphicalObjectsLabelOrientation;
        /// <summary>
        /// Also a GroupBox, holding five of the six check boxes; chckTategaki is added directly to
        /// this control instead.
        /// </summary>
        private System.Windows.Forms.GroupBox lbShowLabelOptions;
        private System.Windows.Forms.CheckBox chckConnecting;
        private System.Windows.Forms.CheckBox chckEvents;
        private System.Windows.Forms.CheckBox chckActivities;
        private System.Windows.Forms.CheckBox chckGateways;
        private System.Windows.Forms.Label lbDefaultUnitOfMeasure;
        private System.Windows.Forms.ComboBox cmbDefaultUnitOfMeasure;
        private System.Windows.Forms.CheckBox chckTategaki;
        private System.Windows.Forms.CheckBox chckBoundaryEvents;

		/// <summary>
		/// Owning page; the constructor passes its DiagramEditorControlPreferences list to
		/// InitList, and no other shown method reads this field.
		/// </summary>
		private DiagramEditorControlPreferencePage myPage;
		/// <summary>
		/// Stays null in the shown code, so Dispose skips it. Child controls in the Controls
		/// collection are disposed by the base UserControl.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the page from localized strings, then registers one descriptor per setting in the
		/// page's preference list using the control names as IDs.
		/// </summary>
		public DiagramEditorControlPreferencePageControl(DiagramEditorControlPreferencePage page)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            lbDistanceFromLine.Text = EditorsPlugin.Message.GetString("DEPrefs.DistanceFromLine");
            lbPercentageAlongLine.Text = EditorsPlugin.Message.GetString("DEPrefs.PercentageAlongLine");
            lbConnectingObjectsLabelOrientation.Text = EditorsPlugin.Message.GetString("DEPrefs.ConnectionLabelOrientation");
            lbGraphicalObjectsLabelOrientation.Text = EditorsPlugin.Message.GetString("DEPrefs.GraphicalLabelOrientation");
            lbShowLabelOptions.Text = EditorsPlugin.Message.GetString("DEPrefs.ShowLabelOptions");
            // This caption key uses the DFPrefs prefix, as do the unit-of-measure keys below,
            // while the other captions use DEPrefs.
            chckConnecting.Text = EditorsPlugin.Message.GetString("DFPrefs.chkConnecting");
            chckEvents.Text = EditorsPlugin.Message.GetString("DEPrefs.chkEvents");
            chckBoundaryEvents.Text = EditorsPlugin.Message.GetString("DEPrefs.chkBoundaryEvents");
            chckActivities.Text = EditorsPlugin.Message.GetString("DEPrefs.chkActivities");
            chckGateways.Text = EditorsPlugin.Message.GetString("DEPrefs.chkGateways");
            // The orientation choices come from one localized string split on commas, so the
            // number of entries depends on that resource.
            string labelOrientations = EditorsPlugin.Message.GetString("DEPrefs.LabelOrientations");
            // Caption only; the orientation string read just above is not used until the combo box
            // is filled.
            chckTategaki.Text = EditorsPlugin.Message.GetString("DEPrefs.chkTategaki");

            // Clears the designer-provided items so only the localized list is shown.
            cmbGraphicalObjectsLabelOrientation.Items.Clear();
            // Shared by both Split calls. Entries are not trimmed, so in "Left, Right" the second
            // item keeps its leading space.
            char[] commaSeparator = new char[] {','};
            // Each split piece becomes one item, so a stored index is a position in the resource
            // list; "a,b,c" yields indices 0, 1 and 2.
            cmbGraphicalObjectsLabelOrientation.Items.AddRange(labelOrientations.Split(commaSeparator));
            // Index 8 requires at least nine comma-separated entries in the localized string,
            // otherwise setting it throws.
            cmbGraphicalObjectsLabelOrientation.SelectedIndex = 8;
            // Another DFPrefs key; the unit list and its caption are read from this prefix.
            lbDefaultUnitOfMeasure.Text = EditorsPlugin.Message.GetString("DFPrefs.LabelUnitOfMeasure");
            string unitsOfMeasure = EditorsPlugin.Message.GetString("DFPrefs.UnitsOfMeasure");
            cmbDefaultUnitOfMeasure.Items.Clear();
            cmbDefaultUnitOfMeasure.Items.AddRange(unitsOfMeasure.Split(commaSeparator));
            // Index 5 requires at least six comma-separated units in the localized string.
            cmbDefaultUnitOfMeasure.SelectedIndex = 5;
            // Must be assigned before the InitList call below, which reaches the list through this
            // field.
            myPage=page;
			// Must run after the defaults above are set, because InitList snapshots the current
			// control values as the initial preference values.
			InitList(myPage.DiagramEditorControlPreferences);
		}

		/// <summary>
		/// Appends one descriptor per setting, using the control's Name as the ID and an int as the
		/// value. Calling it twice on the same list adds duplicate IDs.
		/// </summary>
		protected void InitList(System.Collections.ArrayList settingsList)
		{   
            // List order follows these statements. UpdateUI and UpdateFromUI match entries by ID,
            // so reordering here does not change their behavior.
            DiagramEditorControlDescriptor dfcd = new DiagramEditorControlDescriptor(cmbGraphicalObjectsLabelOrientation.Name, cmbGraphicalObjectsLabelOrientation.SelectedIndex);
            settingsList.Add(dfcd);

            // Throws if the designer text for this box is not an integer.
            dfcd = new DiagramEditorControlDescriptor(txtDistanceFromLine.Name, Convert.ToInt32(txtDistanceFromLine.Text));
            settingsList.Add(dfcd);

            // Convert.ToInt32 accepts a null Text as 0 but throws on non-numeric text, unlike the
            // TryParse used when saving.
            dfcd = new DiagramEditorControlDescriptor(txtPercentageAlongLine.Name, Convert.ToInt32(txtPercentageAlongLine.Text));
            settingsList.Add(dfcd);

            // Check boxes are stored as 1 for checked and 0 for unchecked.
            dfcd = new DiagramEditorControlDescriptor(chckConnecting.Name, chckConnecting.Checked ? 1 : 0);
            settingsList.Add(dfcd);

            dfcd = new DiagramEditorControlDescriptor(chckEvents.Name, chckEvents.Checked ? 1 : 0);
            settingsList.Add(dfcd);

            dfcd = new DiagramEditorControlDescriptor(chckActivities.Name, chckActivities.Checked ? 1 : 0);
            settingsList.Add(dfcd);

            dfcd = new DiagramEditorControlDescriptor(chckGateways.Name, chckGateways.Checked ? 1 : 0);
            settingsList.Add(dfcd);

            // Right after construction this stores 5, the default set in the constructor.
            dfcd = new DiagramEditorControlDescriptor(cmbDefaultUnitOfMeasure.Name, cmbDefaultUnitOfMeasure.SelectedIndex);
            settingsList.Add(dfcd);

            dfcd = new DiagramEditorControlDescriptor(chckTategaki.Name, chckTategaki.Checked ? 1 : 0);
            settingsList.Add(dfcd);

            dfcd = new DiagramEditorControlDescriptor(chckBoundaryEvents.Name, chckBoundaryEvents.Checked ? 1 : 0);
            settingsList.Add(dfcd);
        }

		/// <summary>
		/// Pushes stored values into the controls. Items that are not descriptors, or whose ID
		/// matches no control, are skipped. The ID strings must equal the control names used in
		/// InitList.
		/// </summary>
		public void UpdateUI(ArrayList preferences)
		{
			// Entries are applied in list order, so if an ID appears twice, the later value ends
			// up in the control.
			foreach(object item in preferences)
			{
				// The as cast gives null for foreign types and for null list entries, so the check
				// below skips both.
				DiagramEditorControlDescriptor dfcd = item as DiagramEditorControlDescriptor;
				if(dfcd == null)
				{
					continue;
				}
				else if(dfcd.ID =="cmbGraphicalObjectsLabelOrientation")
				{
                    // A stored index outside the item range makes SelectedIndex throw.
                    cmbGraphicalObjectsLabelOrientation.SelectedIndex = dfcd.Value;
				}
                else if (dfcd.ID == "txtPercentageAlongLine")
                {
                    // The int is shown with ToString, so a stored 50 appears as "50" and parses
                    // back to 50 on save.
                    txtPercentageAlongLine.Text = dfcd.Value.ToString();
                }
                else if (dfcd.ID == "txtDistanceFromLine")
                {
                    txtDistanceFromLine.Text = dfcd.Value.ToString();
                }
                else if (dfcd.ID == "chckTategaki")
                {
                    // Any value other than 1, including 2 or -1, reads as unchecked.
                    chckTategaki.Checked = dfcd.Value ==1 ? true:false;
                }

                else if (dfcd.ID == "chckConnecting")
                {
                    chckConnecting.Checked = dfcd.Value == 1 ? true : false;
                }
                else if (dfcd.ID == "chckEvents")
                {
                    chckEvents.Checked = dfcd.Value == 1 ? true : false;
                }
                else if (dfcd.ID == "chckActivities")
                {
                    chckActivities.Checked = dfcd.Value == 1 ? true : false;
                }
                else if (dfcd.ID == "chckGateways")
                {
                    chckGateways.Checked = dfcd.Value == 1 ? true : false;
                }
                else if (dfcd.ID == "cmbDefaultUnitOfMeasure")
                {
                    // SelectedIndex of -1 is accepted and clears the selection. That is the value
                    // UpdateFromUI stores when nothing is chosen, so such a round trip does not
                    // throw.
                    cmbDefaultUnitOfMeasure.SelectedIndex = dfcd.Value;
                }
                else if (dfcd.ID == "chckBoundaryEvents")
                {
                    chckBoundaryEvents.Checked = dfcd.Value == 1 ? true : false;
                }
            }
		}


		/// <summary>
		/// Writes the control state back into existing descriptors in place. IDs missing from the
		/// list are not added.
		/// </summary>
		public void UpdateFromUI(ArrayList preferences)
		{
			// Only descriptors already in the list are updated. Because the objects are changed in
			// place, anyone holding the list from InitList sees the edits.
			foreach(object item in preferences)
			{
				DiagramEditorControlDescriptor dfcd = item as DiagramEditorControlDescriptor;
				if(dfcd == null)
				{
					continue;
				}
				else if(dfcd.ID =="cmbGraphicalObjectsLabelOrientation")
				{
					// With DropDownList style the user can pick only listed items, so the value is
					// a valid index or -1.
					dfcd.Value = cmbGraphicalObjectsLabelOrientation.SelectedIndex;
				}

                else if (dfcd.ID == "txtPercentageAlongLine")
                {
                    // Text that is no integer (empty, non-numeric or out of range) keeps the
                    // previous value.
                    int value;
                    // TryParse with default integer style allows leading and trailing white space.
                    // For example, " 12 " stores 12, while "12.5" or "" fails and leaves
                    // dfcd.Value unchanged.
                    if (Int32.TryParse(txtPercentageAlongLine.Text, out value))
                        dfcd.Value = value;
                }
                else if (dfcd.ID == "txtDistanceFromLine")
                {
                    int value;
                    if (Int32.TryParse(txtDistanceFromLine.Text, out value))
                        dfcd.Value = value;
                }
                else if (dfcd.ID == "chckTategaki")
                {
                    // This is the inverse of the UpdateUI mapping, so 0 and 1 round-trip
                    // unchanged. Any other stored value comes back as 0 after a save.
                    dfcd.Value = chckTategaki.Checked==true? 1 : 0;
                }

                else if (dfcd.ID == "chckConnecting")
                {
                    dfcd.Value = chckConnecting.Checked == true ? 1 : 0;
                }
                else if (dfcd.ID == "chckEvents")
                {
                    dfcd.Value = chckEvents.Checked == true ? 1 : 0;
                }
                else if (dfcd.ID == "chckActivities")
                {
                    dfcd.Value = chckActivities.Checked == true ? 1 : 0;
                }
                else if (dfcd.ID == "chckGateways")
                {
                    dfcd.Value = chckGateways.Checked == true ? 1 : 0;
                }
                else if (dfcd.ID == "cmbDefaultUnitOfMeasure")
                {
                    // SelectedIndex is -1 when nothing is selected, and that value is stored as
                    // is.
                    dfcd.Value = cmbDefaultUnitOfMeasure.SelectedIndex;
                }
                else if (dfcd.ID == "chckBoundaryEvents")
                {
                    // This is the last check box branch. IDs that match no branch, such as
                    // descriptors added by other code, keep their values.
                    dfcd.Value = chckBoundaryEvents.Checked == true ? 1 : 0;
                }
            
            }
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The value is true when called through Dispose() and false from the finalizer; only
			// in the first case are owned components released.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always runs, whatever the value of disposing, so the base control releases its own
			// resources and children.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagramEditorControlPreferencePageControl));
            this.txtDistanceFromLine = new System.Windows.Forms.TextBox();
            this.lbDistanceFromLine = new System.Windows.Forms.Label();
            this.txtPercentageAlongLine = new System.Windows.Forms.TextBox();
            this.lbPercentageAlongLine = new System.Windows.Forms.Label();
            this.cmbGraphicalObjectsLabelOrientation = new System.Windows.Forms.ComboBox();
            this.lbConnectingObjectsLabelOrientation = new System.Windows.Forms.GroupBox();
            this.lbGraphicalObjectsLabelOrientation = new System.Windows.Forms.Label();
            this.lbShowLabelOptions = new System.Windows.Forms.GroupBox();
            this.chckBoundaryEvents = new System.Windows.Forms.CheckBox();
            this.chckConnecting = new System.Windows.Forms.CheckBox();
            this.chckGateways = new System.Windows.Forms.CheckBox();
            this.chckActivities = new System.Windows.Forms.CheckBox();
            this.chckEvents = new System.Windows.Forms.CheckBox();
            this.lbDefaultUnitOfMeasure = new System.Windows.Forms.Label();
            this.cmbDefaultUnitOfMeasure = new System.Windows.Forms.ComboBox();
            this.chckTategaki = new System.Windows.Forms.CheckBox();
            this.lbConnectingObjectsLabelOrientation.SuspendLayout();
            this.lbShowLabelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDistanceFromLine
            // 
            resources.ApplyResources(this.txtDistanceFromLine, "txtDistanceFromLine");
            this.txtDistanceFromLine.Name = "txtDistanceFromLine";
            // 
            // lbDistanceFromLine
            // 
            resources.ApplyResources(this.lbDistanceFromLine, "lbDistanceFromLine");
            this.lbDistanceFromLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDistanceFromLine.Name = "lbDistanceFromLine";
            // 
            // txtPercentageAlongLine
            // 
            resources.ApplyResources(this.txtPercentageAlongLine, "txtPercentageAlongLine");
            this.txtPercentageAlongLine.Name = "txtPercentageAlongLine";
            // 
            // lbPercentageAlongLine
            // 
            resources.ApplyResources(this.lbPercentageAlongLine, "lbPercentageAlongLine");
            this.lbPercentageAlongLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbPercentageAlongLine.Name = "lbPercentageAlongLine";
            // 
            // cmbGraphicalObjectsLabelOrientation
            // 
            resources.ApplyResources(this.cmbGraphicalObjectsLabelOrientation, "cmbGraphicalObjectsLabelOrientation");
            this.cmbGraphicalObjectsLabelOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGraphicalObjectsLabelOrientation.Items.AddRange(new object[] {
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items"),
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items1"),
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items2"),
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items3"),
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items4"),
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items5"),
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items6"),
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items7"),
            resources.GetString("cmbGraphicalObjectsLabelOrientation.Items8")});
            this.cmbGraphicalObjectsLabelOrientation.Name = "cmbGraphicalObjectsLabelOrientation";
            // 
            // lbConnectingObjectsLabelOrientation
            // 
            resources.ApplyResources(this.lbConnectingObjectsLabelOrientation, "lbConnectingObjectsLabelOrientation");
            this.lbConnectingObjectsLabelOrientation.Controls.Add(this.lbPercentageAlongLine);
            this.lbConnectingObjectsLabelOrientation.Controls.Add(this.lbDistanceFromLine);
            this.lbConnectingObjectsLabelOrientation.Controls.Add(this.txtDistanceFromLine);
            this.lbConnectingObjectsLabelOrientation.Controls.Add(this.txtPercentageAlongLine);
            this.lbConnectingObjectsLabelOrientation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbConnectingObjectsLabelOrientation.Name = "lbConnectingObjectsLabelOrientation";
            this.lbConnectingObjectsLabelOrientation.TabStop = false;
            // 
            // lbGraphicalObjectsLabelOrientation
            // 
            resources.ApplyResources(this.lbGraphicalObjectsLabelOrientation, "lbGraphicalObjectsLabelOrientation");
            this.lbGraphicalObjectsLabelOrientation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbGraphicalObjectsLabelOrientation.Name = "lbGraphicalObjectsLabelOrientation";
            // 
            // lbShowLabelOptions
            // 
            resources.ApplyResources(this.lbShowLabelOptions, "lbShowLabelOptions");
            this.lbShowLabelOptions.Controls.Add(this.chckBoundaryEvents);
            this.lbShowLabelOptions.Controls.Add(this.chckConnecting);
            this.lbShowLabelOptions.Controls.Add(this.chckGateways);
            this.lbShowLabelOptions.Controls.Add(this.chckActivities);
            this.lbShowLabelOptions.Controls.Add(this.chckEvents);
            this.lbShowLabelOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbShowLabelOptions.Name = "lbShowLabelOptions";
            this.lbShowLabelOptions.TabStop = false;
            this.lbShowLabelOptions.Enter += new System.EventHandler(this.lbShowLabelOptions_Enter);
            // 
            // chckBoundaryEvents
            // 
            resources.ApplyResources(this.chckBoundaryEvents, "chckBoundaryEvents");
            this.chckBoundaryEvents.Name = "chckBoundaryEvents";
            // 
            // chckConnecting
            // 
            resources.ApplyResources(this.chckConnecting, "chckConnecting");
            this.chckConnecting.Name = "chckConnecting";
            // 
            // chckGateways
            // 
            resources.ApplyResources(this.chckGateways, "chckGateways");
            this.chckGateways.Name = "chckGateways";
            // 
            // chckActivities
            // 
            resources.ApplyResources(this.chckActivities, "chckActivities");
            this.chckActivities.Name = "chckActivities";
            // 
            // chckEvents
            // 
            resources.ApplyResources(this.chckEvents, "chckEvents");
            this.chckEvents.Name = "chckEvents";
            // 
            // lbDefaultUnitOfMeasure
            // 
            resources.ApplyResources(this.lbDefaultUnitOfMeasure, "lbDefaultUnitOfMeasure");
            this.lbDefaultUnitOfMeasure.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDefaultUnitOfMeasure.Name = "lbDefaultUnitOfMeasure";
            // 
            // cmbDefaultUnitOfMeasure
            // 
            resources.ApplyResources(this.cmbDefaultUnitOfMeasure, "cmbDefaultUnitOfMeasure");
            this.cmbDefaultUnitOfMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultUnitOfMeasure.Items.AddRange(new object[] {
            resources.GetString("cmbDefaultUnitOfMeasure.Items"),
            resources.GetString("cmbDefaultUnitOfMeasure.Items1"),
            resources.GetString("cmbDefaultUnitOfMeasure.Items2"),
            resources.GetString("cmbDefaultUnitOfMeasure.Items3"),
            resources.GetString("cmbDefaultUnitOfMeasure.Items4"),
            resources.GetString("cmbDefaultUnitOfMeasure.Items5"),
            resources.GetString("cmbDefaultUnitOfMeasure.Items6"),
            resources.GetString("cmbDefaultUnitOfMeasure.Items7")});
            this.cmbDefaultUnitOfMeasure.Name = "cmbDefaultUnitOfMeasure";
            // 
            // chckTategaki
            // 
            resources.ApplyResources(this.chckTategaki, "chckTategaki");
            this.chckTategaki.Name = "chckTategaki";
            // 
            // DiagramEditorControlPreferencePageControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cmbDefaultUnitOfMeasure);
            this.Controls.Add(this.lbDefaultUnitOfMeasure);
            this.Controls.Add(this.cmbGraphicalObjectsLabelOrientation);
            this.Controls.Add(this.lbConnectingObjectsLabelOrientation);
            this.Controls.Add(this.lbGraphicalObjectsLabelOrientation);
            this.Controls.Add(this.lbShowLabelOptions);
            this.Controls.Add(this.chckTategaki);
            this.Name = "DiagramEditorControlPreferencePageControl";
            this.lbConnectingObjectsLabelOrientation.ResumeLayout(false);
            this.lbConnectingObjectsLabelOrientation.PerformLayout();
            this.lbShowLabelOptions.ResumeLayout(false);
            this.lbShowLabelOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void lbShowLabelOptions_Enter(object sender, System.EventArgs e)
        {

        }
	}
}
