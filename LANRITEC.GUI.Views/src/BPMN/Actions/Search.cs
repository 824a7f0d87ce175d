/*
 * A Windows Forms dialog that finds and replaces text in process diagram objects by handing the
 * work to a shared FinderReplacer. When it opens, XInit copies the finder's last mask, case option
 * and texts into the controls, resets the find position and builds the target list from the frame.
 * From then on, each control's change handler writes its value straight back into the finder, so
 * the finder tracks what the controls show. The Find, Replace and Replace All buttons pass the
 * frame to the finder and log any exception message rather than letting it escape. Which buttons
 * are enabled depends on the two texts, the mode, and whether the last find matched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    /// <summary>
    /// Find and replace dialog for process diagrams.
    /// </summary>
    public class Search : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created and wired in InitializeComponent, with layout and properties read from the
        /// form's resources. XInit then overwrites their texts with translated strings.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textSearch;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.CheckBox checkBoxDiagrams;
        private System.Windows.Forms.CheckBox checkBoxTasks;
        private System.Windows.Forms.CheckBox checkBoxGrouping;
        private System.Windows.Forms.CheckBox checkBoxArtifacts;
        private System.Windows.Forms.CheckBox checkBoxSubProcs;
        private System.Windows.Forms.CheckBox checkBoxMatchCase;
        private System.Windows.Forms.TextBox textBoxReplace;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.CheckBox checkBoxEvents;
        private System.Windows.Forms.Button buttonReplaceAll;
        private System.Windows.Forms.CheckBox checkBoxGateways;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The dialog keeps no search state of its own. Text, mask and case option live in Finder,
        /// so they persist between openings.
        /// </summary>
        FinderReplacer Finder = null;
        /// <summary>
        /// The object being searched. Only a BPD_Base fills the target list, and when it is null
        /// the Find button stays disabled.
        /// </summary>
        object Frame = null;
        /// <summary>
        /// Left false by the parameterless constructor, so that dialog opens in find mode.
        /// </summary>
        bool isReplace = false;


        /// <summary>
        /// The replace flag only sets the title and the initial enabling of the replace buttons.
        /// Both buttons exist in either mode.
        /// </summary>
        public Search(FinderReplacer itsFinder, object itsFrame, bool replace)
        {
            // InitializeComponent must run before XInit. XInit sets Checked and Text on the
            // controls it creates, and those assignments raise the handlers it wires.
            InitializeComponent();
            Finder = itsFinder;
            Frame = itsFrame;
            isReplace = replace;
            XInit();
        }

        public Search()
        {
            InitializeComponent();
            Finder = null;
            Frame = null;
            XInit();        
        }
        
        /// <summary>
        /// Only a BPD_Base frame fills the target list. The frame itself is added after
        /// ListChildren returns.
        /// </summary>
        protected void CreateSearchList(object o)
        {
            // Clearing Targets first means a frame that is not a BPD_Base leaves the list null
            // instead of keeping the previous target list.
            Finder.Targets = null;

            if (o is BPD_Base)
            {
                // ListChildren receives Finder.Targets to fill from the frame's children. The
                // frame itself is appended only afterwards, so it comes last in the list.
                Finder.ListChildren(Finder.Targets, o as BPD_Base, true);
                Finder.Targets.Add(o);
            }
        }

        /// <summary>
        /// Restores the last settings from Finder. Mask bits: 1 diagrams, 2 pools and lanes, 4
        /// artifacts, 8 tasks, 16 sub-processes, 32 events, 64 gateways. For example, a mask of 9
        /// ticks Diagrams and Tasks. Each Checked assignment raises its CheckedChanged handler,
        /// which writes back the same bit.
        /// </summary>
        protected void XInit()
        {
            //Check what is currently checked in Finder
			checkBoxDiagrams.Checked    = ((Finder.LastFindMask & FinderReplacer.Diagrams) != 0);
            checkBoxArtifacts.Checked   = ((Finder.LastFindMask & FinderReplacer.Artifacts) != 0);
            checkBoxGrouping.Checked    = ((Finder.LastFindMask & FinderReplacer.Groupings) != 0);
            checkBoxSubProcs.Checked    = ((Finder.LastFindMask & FinderReplacer.SubProcesses) != 0);
            checkBoxTasks.Checked       = ((Finder.LastFindMask & FinderReplacer.Tasks) != 0);
            checkBoxEvents.Checked      = ((Finder.LastFindMask & FinderReplacer.Events) != 0);
            checkBoxGateways.Checked    = ((Finder.LastFindMask & FinderReplacer.Gateways) != 0);            
            checkBoxMatchCase.Checked   = Finder.MatchCase;


			// Each assignment writes the same value back into Finder through its TextChanged
			// handler. A TextBox raises TextChanged only when the text actually differs from what
			// it held.
			textSearch.Text = Finder.LastFind;
			textBoxReplace.Text = Finder.LastReplace;
			// Setting the two texts above raises their TextChanged handlers, which can enable the
			// replace buttons. These lines must come after them so the buttons start disabled.
			buttonReplace.Enabled = false;
			// The replace text box is editable in both modes, even though only the replace buttons
			// are held back.
			textBoxReplace.Enabled = true;
			buttonReplaceAll.Enabled = false;
            //disable or enable stuff			
            buttonFind.Enabled = Finder.LastFind.Length > 0;    
            // In replace mode the replace buttons are enabled straight away if a replace text
            // remains from last time, even before any find.
            if (isReplace) 
	   		{
                // For example, with a leftover LastReplace of "x" and an empty LastFind, both
                // replace buttons are enabled here while Find stays disabled.
                buttonReplace.Enabled = Finder.LastReplace.Length > 0;   
	   			buttonReplaceAll.Enabled = Finder.LastReplace.Length > 0;   
	    	}
                    
            //disable or enable stuff			
            if (Frame == null)
                buttonFind.Enabled = false;
            else
            {
                // Each opening of the dialog restarts the search at index 0 and rebuilds the
                // target list from the current frame.
                Finder.FindIndex = 0;
                // When Frame is null this is skipped, so FindIndex and Targets keep whatever the
                // finder held before.
                CreateSearchList(Frame);
            }

            //Translate everything
            this.label1.Text            = ViewsPlugin.Message.GetString("Find.Find")+":";
            // These translated strings replace the designer texts from InitializeComponent. The
            // two labels get a colon appended, and the buttons do not.
            this.buttonFind.Text        = ViewsPlugin.Message.GetString("Find.FindNext");
            this.checkBoxDiagrams.Text  = ViewsPlugin.Message.GetString("Find.Diagrams");
            this.checkBoxTasks.Text     = ViewsPlugin.Message.GetString("Find.Tasks");
            this.checkBoxGrouping.Text  = ViewsPlugin.Message.GetString("Find.SwimlanesAndPools");
            this.checkBoxArtifacts.Text = ViewsPlugin.Message.GetString("Find.Artifacts");
            this.checkBoxSubProcs.Text  = ViewsPlugin.Message.GetString("Find.SubProcesses");
            this.groupBox1.Text         = ViewsPlugin.Message.GetString("Find.LookIn");
            this.checkBoxEvents.Text    = ViewsPlugin.Message.GetString("Find.Events");
            this.checkBoxGateways.Text  = ViewsPlugin.Message.GetString("Find.Gateways");            
            this.checkBoxMatchCase.Text = ViewsPlugin.Message.GetString("Find.MatchCase");
            this.label2.Text            = ViewsPlugin.Message.GetString("Find.Replace")+":";            
            this.buttonReplace.Text     = ViewsPlugin.Message.GetString("Find.Replace");
            this.buttonReplaceAll.Text  = ViewsPlugin.Message.GetString("Find.ReplaceAll");
            // The title starts as the find caption and is overwritten with the replace caption in
            // replace mode.
            this.Text                   = ViewsPlugin.Message.GetString("Find.Find");
            if (isReplace)
                this.Text = ViewsPlugin.Message.GetString("Find.Replace");            
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is released only on managed disposal. The base form then
            // disposes its own child controls.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LANRITEC.GUI.Views.Navigator.BPMN.Actions.Search));
			this.label1 = new System.Windows.Forms.Label();
			this.textSearch = new System.Windows.Forms.TextBox();
			this.buttonFind = new System.Windows.Forms.Button();
			this.checkBoxDiagrams = new System.Windows.Forms.CheckBox();
			this.checkBoxTasks = new System.Windows.Forms.CheckBox();
			this.checkBoxGrouping = new System.Windows.Forms.CheckBox();
			this.checkBoxArtifacts = new System.Windows.Forms.CheckBox();
			this.checkBoxSubProcs = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxEvents = new System.Windows.Forms.CheckBox();
			this.checkBoxGateways = new System.Windows.Forms.CheckBox();
			this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.textBoxReplace = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonReplace = new System.Windows.Forms.Button();
			this.buttonReplaceAll = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			//
			// textSearch
			//
			this.textSearch.AccessibleDescription = resources.GetString("textSearch.AccessibleDescription");
			this.textSearch.AccessibleName = resources.GetString("textSearch.AccessibleName");
			this.textSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSearch.Anchor")));
			this.textSearch.AutoSize = ((bool)(resources.GetObject("textSearch.AutoSize")));
			this.textSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSearch.BackgroundImage")));
			this.textSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSearch.Dock")));
			this.textSearch.Enabled = ((bool)(resources.GetObject("textSearch.Enabled")));
			this.textSearch.Font = ((System.Drawing.Font)(resources.GetObject("textSearch.Font")));
			this.textSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSearch.ImeMode")));
			this.textSearch.Location = ((System.Drawing.Point)(resources.GetObject("textSearch.Location")));
			this.textSearch.MaxLength = ((int)(resources.GetObject("textSearch.MaxLength")));
			this.textSearch.Multiline = ((bool)(resources.GetObject("textSearch.Multiline")));
			this.textSearch.Name = "textSearch";
			this.textSearch.PasswordChar = ((char)(resources.GetObject("textSearch.PasswordChar")));
			this.textSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSearch.RightToLeft")));
			this.textSearch.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSearch.ScrollBars")));
			this.textSearch.Size = ((System.Drawing.Size)(resources.GetObject("textSearch.Size")));
			this.textSearch.TabIndex = ((int)(resources.GetObject("textSearch.TabIndex")));
			this.textSearch.Text = resources.GetString("textSearch.Text");
			this.textSearch.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSearch.TextAlign")));
			this.textSearch.Visible = ((bool)(resources.GetObject("textSearch.Visible")));
			this.textSearch.WordWrap = ((bool)(resources.GetObject("textSearch.WordWrap")));
			this.textSearch.TextChanged += new System.EventHandler(this.textSearch_TextChanged);
			//
			// buttonFind
			//
			this.buttonFind.AccessibleDescription = resources.GetString("buttonFind.AccessibleDescription");
			this.buttonFind.AccessibleName = resources.GetString("buttonFind.AccessibleName");
			this.buttonFind.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonFind.Anchor")));
			this.buttonFind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonFind.BackgroundImage")));
			this.buttonFind.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonFind.Dock")));
			this.buttonFind.Enabled = ((bool)(resources.GetObject("buttonFind.Enabled")));
			this.buttonFind.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonFind.FlatStyle")));
			this.buttonFind.Font = ((System.Drawing.Font)(resources.GetObject("buttonFind.Font")));
			this.buttonFind.Image = ((System.Drawing.Image)(resources.GetObject("buttonFind.Image")));
			this.buttonFind.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonFind.ImageAlign")));
			this.buttonFind.ImageIndex = ((int)(resources.GetObject("buttonFind.ImageIndex")));
			this.buttonFind.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonFind.ImeMode")));
			this.buttonFind.Location = ((System.Drawing.Point)(resources.GetObject("buttonFind.Location")));
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonFind.RightToLeft")));
			this.buttonFind.Size = ((System.Drawing.Size)(resources.GetObject("buttonFind.Size")));
			this.buttonFind.TabIndex = ((int)(resources.GetObject("buttonFind.TabIndex")));
			this.buttonFind.Text = resources.GetString("buttonFind.Text");
			this.buttonFind.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonFind.TextAlign")));
			this.buttonFind.Visible = ((bool)(resources.GetObject("buttonFind.Visible")));
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			//
			// checkBoxDiagrams
			//
			this.checkBoxDiagrams.AccessibleDescription = resources.GetString("checkBoxDiagrams.AccessibleDescription");
			this.checkBoxDiagrams.AccessibleName = resources.GetString("checkBoxDiagrams.AccessibleName");
			this.checkBoxDiagrams.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxDiagrams.Anchor")));
			this.checkBoxDiagrams.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxDiagrams.Appearance")));
			this.checkBoxDiagrams.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDiagrams.BackgroundImage")));
			this.checkBoxDiagrams.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDiagrams.CheckAlign")));
			this.checkBoxDiagrams.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxDiagrams.Dock")));
			this.checkBoxDiagrams.Enabled = ((bool)(resources.GetObject("checkBoxDiagrams.Enabled")));
			this.checkBoxDiagrams.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxDiagrams.FlatStyle")));
			this.checkBoxDiagrams.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxDiagrams.Font")));
			this.checkBoxDiagrams.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDiagrams.Image")));
			this.checkBoxDiagrams.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDiagrams.ImageAlign")));
			this.checkBoxDiagrams.ImageIndex = ((int)(resources.GetObject("checkBoxDiagrams.ImageIndex")));
			this.checkBoxDiagrams.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxDiagrams.ImeMode")));
			this.checkBoxDiagrams.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxDiagrams.Location")));
			this.checkBoxDiagrams.Name = "checkBoxDiagrams";
			this.checkBoxDiagrams.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxDiagrams.RightToLeft")));
			this.checkBoxDiagrams.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxDiagrams.Size")));
			this.checkBoxDiagrams.TabIndex = ((int)(resources.GetObject("checkBoxDiagrams.TabIndex")));
			this.checkBoxDiagrams.Text = resources.GetString("checkBoxDiagrams.Text");
			this.checkBoxDiagrams.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDiagrams.TextAlign")));
			this.checkBoxDiagrams.Visible = ((bool)(resources.GetObject("checkBoxDiagrams.Visible")));
			this.checkBoxDiagrams.CheckedChanged += new System.EventHandler(this.checkBoxDiagrams_CheckedChanged);
			//
			// checkBoxTasks
			//
			this.checkBoxTasks.AccessibleDescription = resources.GetString("checkBoxTasks.AccessibleDescription");
			this.checkBoxTasks.AccessibleName = resources.GetString("checkBoxTasks.AccessibleName");
			this.checkBoxTasks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxTasks.Anchor")));
			this.checkBoxTasks.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxTasks.Appearance")));
			this.checkBoxTasks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTasks.BackgroundImage")));
			this.checkBoxTasks.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxTasks.CheckAlign")));
			this.checkBoxTasks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxTasks.Dock")));
			this.checkBoxTasks.Enabled = ((bool)(resources.GetObject("checkBoxTasks.Enabled")));
			this.checkBoxTasks.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxTasks.FlatStyle")));
			this.checkBoxTasks.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxTasks.Font")));
			this.checkBoxTasks.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxTasks.Image")));
			this.checkBoxTasks.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxTasks.ImageAlign")));
			this.checkBoxTasks.ImageIndex = ((int)(resources.GetObject("checkBoxTasks.ImageIndex")));
			this.checkBoxTasks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxTasks.ImeMode")));
			this.checkBoxTasks.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxTasks.Location")));
			this.checkBoxTasks.Name = "checkBoxTasks";
			this.checkBoxTasks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxTasks.RightToLeft")));
			this.checkBoxTasks.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxTasks.Size")));
			this.checkBoxTasks.TabIndex = ((int)(resources.GetObject("checkBoxTasks.TabIndex")));
			this.checkBoxTasks.Text = resources.GetString("checkBoxTasks.Text");
			this.checkBoxTasks.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxTasks.TextAlign")));
			this.checkBoxTasks.Visible = ((bool)(resources.GetObject("checkBoxTasks.Visible")));
			this.checkBoxTasks.CheckedChanged += new System.EventHandler(this.checkBoxTasks_CheckedChanged);
			//
			// checkBoxGrouping
			//
			this.checkBoxGrouping.AccessibleDescription = resources.GetString("checkBoxGrouping.AccessibleDescription");
			this.checkBoxGrouping.AccessibleName = resources.GetString("checkBoxGrouping.AccessibleName");
			this.checkBoxGrouping.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxGrouping.Anchor")));
			this.checkBoxGrouping.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxGrouping.Appearance")));
			this.checkBoxGrouping.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxGrouping.BackgroundImage")));
			this.checkBoxGrouping.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGrouping.CheckAlign")));
			this.checkBoxGrouping.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxGrouping.Dock")));
			this.checkBoxGrouping.Enabled = ((bool)(resources.GetObject("checkBoxGrouping.Enabled")));
			this.checkBoxGrouping.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxGrouping.FlatStyle")));
			this.checkBoxGrouping.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxGrouping.Font")));
			this.checkBoxGrouping.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxGrouping.Image")));
			this.checkBoxGrouping.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGrouping.ImageAlign")));
			this.checkBoxGrouping.ImageIndex = ((int)(resources.GetObject("checkBoxGrouping.ImageIndex")));
			this.checkBoxGrouping.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxGrouping.ImeMode")));
			this.checkBoxGrouping.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxGrouping.Location")));
			this.checkBoxGrouping.Name = "checkBoxGrouping";
			this.checkBoxGrouping.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxGrouping.RightToLeft")));
			this.checkBoxGrouping.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxGrouping.Size")));
			this.checkBoxGrouping.TabIndex = ((int)(resources.GetObject("checkBoxGrouping.TabIndex")));
			this.checkBoxGrouping.Text = resources.GetString("checkBoxGrouping.Text");
			this.checkBoxGrouping.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGrouping.TextAlign")));
			this.checkBoxGrouping.Visible = ((bool)(resources.GetObject("checkBoxGrouping.Visible")));
			this.checkBoxGrouping.CheckedChanged += new System.EventHandler(this.checkBoxGrouping_CheckedChanged);
			//
			// checkBoxArtifacts
			//
			this.checkBoxArtifacts.AccessibleDescription = resources.GetString("checkBoxArtifacts.AccessibleDescription");
			this.checkBoxArtifacts.AccessibleName = resources.GetString("checkBoxArtifacts.AccessibleName");
			this.checkBoxArtifacts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxArtifacts.Anchor")));
			this.checkBoxArtifacts.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxArtifacts.Appearance")));
			this.checkBoxArtifacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxArtifacts.BackgroundImage")));
			this.checkBoxArtifacts.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxArtifacts.CheckAlign")));
			this.checkBoxArtifacts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxArtifacts.Dock")));
			this.checkBoxArtifacts.Enabled = ((bool)(resources.GetObject("checkBoxArtifacts.Enabled")));
			this.checkBoxArtifacts.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxArtifacts.FlatStyle")));
			this.checkBoxArtifacts.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxArtifacts.Font")));
			this.checkBoxArtifacts.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxArtifacts.Image")));
			this.checkBoxArtifacts.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxArtifacts.ImageAlign")));
			this.checkBoxArtifacts.ImageIndex = ((int)(resources.GetObject("checkBoxArtifacts.ImageIndex")));
			this.checkBoxArtifacts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxArtifacts.ImeMode")));
			this.checkBoxArtifacts.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxArtifacts.Location")));
			this.checkBoxArtifacts.Name = "checkBoxArtifacts";
			this.checkBoxArtifacts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxArtifacts.RightToLeft")));
			this.checkBoxArtifacts.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxArtifacts.Size")));
			this.checkBoxArtifacts.TabIndex = ((int)(resources.GetObject("checkBoxArtifacts.TabIndex")));
			this.checkBoxArtifacts.Text = resources.GetString("checkBoxArtifacts.Text");
			this.checkBoxArtifacts.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxArtifacts.TextAlign")));
			this.checkBoxArtifacts.Visible = ((bool)(resources.GetObject("checkBoxArtifacts.Visible")));
			this.checkBoxArtifacts.CheckedChanged += new System.EventHandler(this.checkBoxArtifacts_CheckedChanged);
			//
			// checkBoxSubProcs
			//
			this.checkBoxSubProcs.AccessibleDescription = resources.GetString("checkBoxSubProcs.AccessibleDescription");
			this.checkBoxSubProcs.AccessibleName = resources.GetString("checkBoxSubProcs.AccessibleName");
			this.checkBoxSubProcs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSubProcs.Anchor")));
			this.checkBoxSubProcs.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSubProcs.Appearance")));
			this.checkBoxSubProcs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSubProcs.BackgroundImage")));
			this.checkBoxSubProcs.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSubProcs.CheckAlign")));
			this.checkBoxSubProcs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSubProcs.Dock")));
			this.checkBoxSubProcs.Enabled = ((bool)(resources.GetObject("checkBoxSubProcs.Enabled")));
			this.checkBoxSubProcs.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSubProcs.FlatStyle")));
			this.checkBoxSubProcs.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSubProcs.Font")));
			this.checkBoxSubProcs.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSubProcs.Image")));
			this.checkBoxSubProcs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSubProcs.ImageAlign")));
			this.checkBoxSubProcs.ImageIndex = ((int)(resources.GetObject("checkBoxSubProcs.ImageIndex")));
			this.checkBoxSubProcs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSubProcs.ImeMode")));
			this.checkBoxSubProcs.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSubProcs.Location")));
			this.checkBoxSubProcs.Name = "checkBoxSubProcs";
			this.checkBoxSubProcs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSubProcs.RightToLeft")));
			this.checkBoxSubProcs.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSubProcs.Size")));
			this.checkBoxSubProcs.TabIndex = ((int)(resources.GetObject("checkBoxSubProcs.TabIndex")));
			this.checkBoxSubProcs.Text = resources.GetString("checkBoxSubProcs.Text");
			this.checkBoxSubProcs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSubProcs.TextAlign")));
			this.checkBoxSubProcs.Visible = ((bool)(resources.GetObject("checkBoxSubProcs.Visible")));
			this.checkBoxSubProcs.CheckedChanged += new System.EventHandler(this.checkBoxSubProcs_CheckedChanged);
			//
			// groupBox1
			//
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.checkBoxDiagrams);
			this.groupBox1.Controls.Add(this.checkBoxTasks);
			this.groupBox1.Controls.Add(this.checkBoxGrouping);
			this.groupBox1.Controls.Add(this.checkBoxArtifacts);
			this.groupBox1.Controls.Add(this.checkBoxSubProcs);
			this.groupBox1.Controls.Add(this.checkBoxEvents);
			this.groupBox1.Controls.Add(this.checkBoxGateways);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			//
			// checkBoxEvents
			//
			this.checkBoxEvents.AccessibleDescription = resources.GetString("checkBoxEvents.AccessibleDescription");
			this.checkBoxEvents.AccessibleName = resources.GetString("checkBoxEvents.AccessibleName");
			this.checkBoxEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxEvents.Anchor")));
			this.checkBoxEvents.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxEvents.Appearance")));
			this.checkBoxEvents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxEvents.BackgroundImage")));
			this.checkBoxEvents.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEvents.CheckAlign")));
			this.checkBoxEvents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxEvents.Dock")));
			this.checkBoxEvents.Enabled = ((bool)(resources.GetObject("checkBoxEvents.Enabled")));
			this.checkBoxEvents.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxEvents.FlatStyle")));
			this.checkBoxEvents.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxEvents.Font")));
			this.checkBoxEvents.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxEvents.Image")));
			this.checkBoxEvents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEvents.ImageAlign")));
			this.checkBoxEvents.ImageIndex = ((int)(resources.GetObject("checkBoxEvents.ImageIndex")));
			this.checkBoxEvents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxEvents.ImeMode")));
			this.checkBoxEvents.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxEvents.Location")));
			this.checkBoxEvents.Name = "checkBoxEvents";
			this.checkBoxEvents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxEvents.RightToLeft")));
			this.checkBoxEvents.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxEvents.Size")));
			this.checkBoxEvents.TabIndex = ((int)(resources.GetObject("checkBoxEvents.TabIndex")));
			this.checkBoxEvents.Text = resources.GetString("checkBoxEvents.Text");
			this.checkBoxEvents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEvents.TextAlign")));
			this.checkBoxEvents.Visible = ((bool)(resources.GetObject("checkBoxEvents.Visible")));
			this.checkBoxEvents.CheckedChanged += new System.EventHandler(this.checkBoxEvents_CheckedChanged);
			//
			// checkBoxGateways
			//
			this.checkBoxGateways.AccessibleDescription = resources.GetString("checkBoxGateways.AccessibleDescription");
			this.checkBoxGateways.AccessibleName = resources.GetString("checkBoxGateways.AccessibleName");
			this.checkBoxGateways.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxGateways.Anchor")));
			this.checkBoxGateways.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxGateways.Appearance")));
			this.checkBoxGateways.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxGateways.BackgroundImage")));
			this.checkBoxGateways.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGateways.CheckAlign")));
			this.checkBoxGateways.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxGateways.Dock")));
			this.checkBoxGateways.Enabled = ((bool)(resources.GetObject("checkBoxGateways.Enabled")));
			this.checkBoxGateways.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxGateways.FlatStyle")));
			this.checkBoxGateways.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxGateways.Font")));
			this.checkBoxGateways.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxGateways.Image")));
			this.checkBoxGateways.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGateways.ImageAlign")));
			this.checkBoxGateways.ImageIndex = ((int)(resources.GetObject("checkBoxGateways.ImageIndex")));
			this.checkBoxGateways.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxGateways.ImeMode")));
			this.checkBoxGateways.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxGateways.Location")));
			this.checkBoxGateways.Name = "checkBoxGateways";
			this.checkBoxGateways.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxGateways.RightToLeft")));
			this.checkBoxGateways.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxGateways.Size")));
			this.checkBoxGateways.TabIndex = ((int)(resources.GetObject("checkBoxGateways.TabIndex")));
			this.checkBoxGateways.Text = resources.GetString("checkBoxGateways.Text");
			this.checkBoxGateways.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGateways.TextAlign")));
			this.checkBoxGateways.Visible = ((bool)(resources.GetObject("checkBoxGateways.Visible")));
			this.checkBoxGateways.CheckedChanged += new System.EventHandler(this.checkBoxGateways_CheckedChanged);
			//
			// checkBoxMatchCase
			//
			this.checkBoxMatchCase.AccessibleDescription = resources.GetString("checkBoxMatchCase.AccessibleDescription");
			this.checkBoxMatchCase.AccessibleName = resources.GetString("checkBoxMatchCase.AccessibleName");
			this.checkBoxMatchCase.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxMatchCase.Anchor")));
			this.checkBoxMatchCase.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxMatchCase.Appearance")));
			this.checkBoxMatchCase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxMatchCase.BackgroundImage")));
			this.checkBoxMatchCase.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMatchCase.CheckAlign")));
			this.checkBoxMatchCase.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxMatchCase.Dock")));
			this.checkBoxMatchCase.Enabled = ((bool)(resources.GetObject("checkBoxMatchCase.Enabled")));
			this.checkBoxMatchCase.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxMatchCase.FlatStyle")));
			this.checkBoxMatchCase.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxMatchCase.Font")));
			this.checkBoxMatchCase.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxMatchCase.Image")));
			this.checkBoxMatchCase.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMatchCase.ImageAlign")));
			this.checkBoxMatchCase.ImageIndex = ((int)(resources.GetObject("checkBoxMatchCase.ImageIndex")));
			this.checkBoxMatchCase.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxMatchCase.ImeMode")));
			this.checkBoxMatchCase.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxMatchCase.Location")));
			this.checkBoxMatchCase.Name = "checkBoxMatchCase";
			this.checkBoxMatchCase.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxMatchCase.RightToLeft")));
			this.checkBoxMatchCase.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxMatchCase.Size")));
			this.checkBoxMatchCase.TabIndex = ((int)(resources.GetObject("checkBoxMatchCase.TabIndex")));
			this.checkBoxMatchCase.Text = resources.GetString("checkBoxMatchCase.Text");
			this.checkBoxMatchCase.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMatchCase.TextAlign")));
			this.checkBoxMatchCase.Visible = ((bool)(resources.GetObject("checkBoxMatchCase.Visible")));
			this.checkBoxMatchCase.CheckedChanged += new System.EventHandler(this.checkBoxMatchCase_CheckedChanged);
			//
			// textBoxReplace
			//
			this.textBoxReplace.AccessibleDescription = resources.GetString("textBoxReplace.AccessibleDescription");
			this.textBoxReplace.AccessibleName = resources.GetString("textBoxReplace.AccessibleName");
			this.textBoxReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxReplace.Anchor")));
			this.textBoxReplace.AutoSize = ((bool)(resources.GetObject("textBoxReplace.AutoSize")));
			this.textBoxReplace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxReplace.BackgroundImage")));
			this.textBoxReplace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxReplace.Dock")));
			this.textBoxReplace.Enabled = ((bool)(resources.GetObject("textBoxReplace.Enabled")));
			this.textBoxReplace.Font = ((System.Drawing.Font)(resources.GetObject("textBoxReplace.Font")));
			this.textBoxReplace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxReplace.ImeMode")));
			this.textBoxReplace.Location = ((System.Drawing.Point)(resources.GetObject("textBoxReplace.Location")));
			this.textBoxReplace.MaxLength = ((int)(resources.GetObject("textBoxReplace.MaxLength")));
			this.textBoxReplace.Multiline = ((bool)(resources.GetObject("textBoxReplace.Multiline")));
			this.textBoxReplace.Name = "textBoxReplace";
			this.textBoxReplace.PasswordChar = ((char)(resources.GetObject("textBoxReplace.PasswordChar")));
			this.textBoxReplace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxReplace.RightToLeft")));
			this.textBoxReplace.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxReplace.ScrollBars")));
			this.textBoxReplace.Size = ((System.Drawing.Size)(resources.GetObject("textBoxReplace.Size")));
			this.textBoxReplace.TabIndex = ((int)(resources.GetObject("textBoxReplace.TabIndex")));
			this.textBoxReplace.Text = resources.GetString("textBoxReplace.Text");
			this.textBoxReplace.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxReplace.TextAlign")));
			this.textBoxReplace.Visible = ((bool)(resources.GetObject("textBoxReplace.Visible")));
			this.textBoxReplace.WordWrap = ((bool)(resources.GetObject("textBoxReplace.WordWrap")));
			this.textBoxReplace.TextChanged += new System.EventHandler(this.textBoxReplace_TextChanged);
			//
			// label2
			//
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			//
			// buttonReplace
			//
			this.buttonReplace.AccessibleDescription = resources.GetString("buttonReplace.AccessibleDescription");
			this.buttonReplace.AccessibleName = resources.GetString("buttonReplace.AccessibleName");
			this.buttonReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonReplace.Anchor")));
			this.buttonReplace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReplace.BackgroundImage")));
			this.buttonReplace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonReplace.Dock")));
			this.buttonReplace.Enabled = ((bool)(resources.GetObject("buttonReplace.Enabled")));
			this.buttonReplace.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonReplace.FlatStyle")));
			this.buttonReplace.Font = ((System.Drawing.Font)(resources.GetObject("buttonReplace.Font")));
			this.buttonReplace.Image = ((System.Drawing.Image)(resources.GetObject("buttonReplace.Image")));
			this.buttonReplace.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReplace.ImageAlign")));
			this.buttonReplace.ImageIndex = ((int)(resources.GetObject("buttonReplace.ImageIndex")));
			this.buttonReplace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonReplace.ImeMode")));
			this.buttonReplace.Location = ((System.Drawing.Point)(resources.GetObject("buttonReplace.Location")));
			this.buttonReplace.Name = "buttonReplace";
			this.buttonReplace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonReplace.RightToLeft")));
			this.buttonReplace.Size = ((System.Drawing.Size)(resources.GetObject("buttonReplace.Size")));
			this.buttonReplace.TabIndex = ((int)(resources.GetObject("buttonReplace.TabIndex")));
			this.buttonReplace.Text = resources.GetString("buttonReplace.Text");
			this.buttonReplace.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReplace.TextAlign")));
			this.buttonReplace.Visible = ((bool)(resources.GetObject("buttonReplace.Visible")));
			this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
			//
			// buttonReplaceAll
			//
			this.buttonReplaceAll.AccessibleDescription = resources.GetString("buttonReplaceAll.AccessibleDescription");
			this.buttonReplaceAll.AccessibleName = resources.GetString("buttonReplaceAll.AccessibleName");
			this.buttonReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonReplaceAll.Anchor")));
			this.buttonReplaceAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReplaceAll.BackgroundImage")));
			this.buttonReplaceAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonReplaceAll.Dock")));
			this.buttonReplaceAll.Enabled = ((bool)(resources.GetObject("buttonReplaceAll.Enabled")));
			this.buttonReplaceAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonReplaceAll.FlatStyle")));
			this.buttonReplaceAll.Font = ((System.Drawing.Font)(resources.GetObject("buttonReplaceAll.Font")));
			this.buttonReplaceAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonReplaceAll.Image")));
			this.buttonReplaceAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReplaceAll.ImageAlign")));
			this.buttonReplaceAll.ImageIndex = ((int)(resources.GetObject("buttonReplaceAll.ImageIndex")));
			this.buttonReplaceAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonReplaceAll.ImeMode")));
			this.buttonReplaceAll.Location = ((System.Drawing.Point)(resources.GetObject("buttonReplaceAll.Location")));
			this.buttonReplaceAll.Name = "buttonReplaceAll";
			this.buttonReplaceAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonReplaceAll.RightToLeft")));
			this.buttonReplaceAll.Size = ((System.Drawing.Size)(resources.GetObject("buttonReplaceAll.Size")));
			this.buttonReplaceAll.TabIndex = ((int)(resources.GetObject("buttonReplaceAll.TabIndex")));
			this.buttonReplaceAll.Text = resources.GetString("buttonReplaceAll.Text");
			this.buttonReplaceAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReplaceAll.TextAlign")));
			this.buttonReplaceAll.Visible = ((bool)(resources.GetObject("buttonReplaceAll.Visible")));
			this.buttonReplaceAll.Click += new System.EventHandler(this.buttonReplaceAll_Click);
			//
			// Search
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.buttonReplaceAll);
			this.Controls.Add(this.buttonReplace);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxReplace);
			this.Controls.Add(this.textSearch);
			this.Controls.Add(this.checkBoxMatchCase);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonFind);
			this.Controls.Add(this.label1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "Search";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A result of -1 means no match, which disables the replace buttons. Any other
                // result enables them.
                if (Finder.DoFind(Frame) != -1)
                {
                    buttonReplace.Enabled = true;
                    buttonReplaceAll.Enabled = true;
                }
                else
                {
                    buttonReplace.Enabled = false;
                    buttonReplaceAll.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // An exception thrown by DoFind skips both enabling branches, so the replace
                // buttons keep the state they had before the click.
                Plugin.GUIPlugin.Log(ex.Message);
            }
        }


        /// <summary>
        /// Each box sets or clears only its own bit and leaves the others alone. For example, mask
        /// 9 with Tasks unticked gives 9 &amp; ~8 = 1.
        /// </summary>
        private void checkBoxDiagrams_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxDiagrams.Checked)
                Finder.LastFindMask |= FinderReplacer.Diagrams;
            else
                Finder.LastFindMask &= ~FinderReplacer.Diagrams;
        }

        /// <summary>
        /// Same pattern as the Diagrams handler, applied to the Tasks bit (8). For example, mask 1
        /// with Tasks ticked becomes 1 | 8 = 9.
        /// </summary>
        private void checkBoxTasks_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxTasks.Checked)
                Finder.LastFindMask |= FinderReplacer.Tasks;
            else
                Finder.LastFindMask &= ~FinderReplacer.Tasks;
        }

        /// <summary>
        /// Toggles only the pools and lanes bit (2).
        /// </summary>
        private void checkBoxGrouping_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxGrouping.Checked)
                Finder.LastFindMask |= FinderReplacer.Groupings;
            else
                Finder.LastFindMask &= ~FinderReplacer.Groupings;
        }

        /// <summary>
        /// Toggles only the artifacts bit (4).
        /// </summary>
        private void checkBoxArtifacts_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxArtifacts.Checked)
                Finder.LastFindMask |= FinderReplacer.Artifacts;
            else
                Finder.LastFindMask &= ~FinderReplacer.Artifacts;
        }

        /// <summary>
        /// Toggles only the events bit (32).
        /// </summary>
        private void checkBoxEvents_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxEvents.Checked)
                Finder.LastFindMask |= FinderReplacer.Events;
            else
                Finder.LastFindMask &= ~FinderReplacer.Events;
        }

        /// <summary>
        /// Toggles only the sub-processes bit (16).
        /// </summary>
        private void checkBoxSubProcs_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxSubProcs.Checked)
                Finder.LastFindMask |= FinderReplacer.SubProcesses;
            else
                Finder.LastFindMask &= ~FinderReplacer.SubProcesses;
        }

        private void checkBoxMatchCase_CheckedChanged(object sender, System.EventArgs e)
        {
            // Match case is stored as its own flag in Finder, not as a bit of LastFindMask.
            Finder.MatchCase = checkBoxMatchCase.Checked;
        }

        private void checkBoxGateways_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggles only the gateways bit (64). For example, mask 127 with Gateways unticked
            // gives 127 & ~64 = 63.
            if (checkBoxGateways.Checked)
                Finder.LastFindMask |= FinderReplacer.Gateways;
            else
                Finder.LastFindMask &= ~FinderReplacer.Gateways;
        }

        private void textSearch_TextChanged(object sender, System.EventArgs e)
        {
            // An empty search text disables Find. The text is stored in Finder on every change, so
            // it is kept even if no search runs.
            buttonFind.Enabled = textSearch.Text.Length > 0;
			Finder.LastFind     = textSearch.Text;
        }

        private void textBoxReplace_TextChanged(object sender, System.EventArgs e)
        {
            // LastReplace is stored before the check below, which reads both texts back from
            // Finder rather than from the controls.
            Finder.LastReplace     = textBoxReplace.Text;
			// Replace buttons are enabled here only when both the find and replace texts are
			// non-empty.
			if (Finder.LastFind.Length > 0)
			{
				// Emptying either text does not disable the replace buttons here. They stay as
				// they were until a Find click that finds no match.
				if (Finder.LastReplace.Length > 0)
				{
					buttonReplace.Enabled = true;
					buttonReplaceAll.Enabled = true;
				}
			}
        }

        private void buttonReplace_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The find text, replace text, mask and case option are read from Finder, not from
                // the controls. The handlers above keep Finder in step with the controls.
                Finder.DoFindReplace(Frame);
            }
            catch (Exception ex)
            {
                Plugin.GUIPlugin.Log(ex.Message);
            }
        }

        private void buttonReplaceAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                // As with Replace, a failure only logs the message and leaves every button's
                // enabled state unchanged.
                Finder.DoFindReplaceAll(Frame);
            }
            catch (Exception ex)
            {
                Plugin.GUIPlugin.Log(ex.Message);
            }
        }
    }
}
