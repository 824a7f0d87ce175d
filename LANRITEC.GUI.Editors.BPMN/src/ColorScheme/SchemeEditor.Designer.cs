namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
	partial class SchemeEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchemeEditor));
			this.treeShapes = new System.Windows.Forms.TreeView();
			this.imageListShapes = new System.Windows.Forms.ImageList(this.components);
			this.listBoxFillStyle = new FillStyleListBox();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxTextUnderline = new System.Windows.Forms.CheckBox();
			this.checkBoxTextItalic = new System.Windows.Forms.CheckBox();
			this.checkBoxTextBold = new System.Windows.Forms.CheckBox();
			this.comboBoxTextSize = new System.Windows.Forms.ComboBox();
			this.comboBoxTextFont = new LANRITEC.GUI.Controls.FontComboBox.FontComboBox();
			this.comboBoxLineStyle = new LineStyleComboBox();
			this.labelLinePattern = new System.Windows.Forms.Label();
			this.labelLinePercent = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.trackBarLine = new System.Windows.Forms.TrackBar();
			this.comboBoxLineColor = new LANRITEC.GUI.Controls.ColorPicker.ComboBoxColorPicker();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageFill = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.comboBoxFillBack = new LANRITEC.GUI.Controls.ColorPicker.ComboBoxColorPicker();
			this.label9 = new System.Windows.Forms.Label();
			this.trackBarFillBack = new System.Windows.Forms.TrackBar();
			this.labelFillBackPercent = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxFillFore = new LANRITEC.GUI.Controls.ColorPicker.ComboBoxColorPicker();
			this.label2 = new System.Windows.Forms.Label();
			this.trackBarFillFore = new System.Windows.Forms.TrackBar();
			this.labelFillForePercent = new System.Windows.Forms.Label();
			this.tabPageOutline = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.comboBoxLineWidth = new LineThickComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tabPageText = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.comboBoxTextColor = new LANRITEC.GUI.Controls.ColorPicker.ComboBoxColorPicker();
			this.trackBarText = new System.Windows.Forms.TrackBar();
			this.labelTextPercent = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLine)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabPageFill.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarFillBack)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarFillFore)).BeginInit();
			this.tabPageOutline.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPageText.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarText)).BeginInit();
			this.SuspendLayout();
			// 
			// treeShapes
			// 
			this.treeShapes.AccessibleDescription = null;
			this.treeShapes.AccessibleName = null;
			resources.ApplyResources(this.treeShapes, "treeShapes");
			this.treeShapes.BackgroundImage = null;
			this.treeShapes.Font = null;
			this.treeShapes.HideSelection = false;
			this.treeShapes.ImageList = this.imageListShapes;
			this.treeShapes.Name = "treeShapes";
			this.treeShapes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeShapes_AfterSelect);
			this.treeShapes.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeShapes_BeforeSelect);
			// 
			// imageListShapes
			// 
			this.imageListShapes.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageListShapes, "imageListShapes");
			this.imageListShapes.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// listBoxFillStyle
			// 
			this.listBoxFillStyle.AccessibleDescription = null;
			this.listBoxFillStyle.AccessibleName = null;
			resources.ApplyResources(this.listBoxFillStyle, "listBoxFillStyle");
			this.listBoxFillStyle.BackgroundImage = null;
			this.listBoxFillStyle.FormattingEnabled = true;
			this.listBoxFillStyle.Name = "listBoxFillStyle";
			this.listBoxFillStyle.SelectedIndexChanged += new System.EventHandler(this.ListBoxFillStyle_SelectedIndexChanged);
			// 
			// panelPreview
			// 
			this.panelPreview.AccessibleDescription = null;
			this.panelPreview.AccessibleName = null;
			resources.ApplyResources(this.panelPreview, "panelPreview");
			this.panelPreview.BackgroundImage = null;
			this.panelPreview.Font = null;
			this.panelPreview.Name = "panelPreview";
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = null;
			this.groupBox2.AccessibleName = null;
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.BackgroundImage = null;
			this.groupBox2.Controls.Add(this.checkBoxTextUnderline);
			this.groupBox2.Controls.Add(this.checkBoxTextItalic);
			this.groupBox2.Controls.Add(this.checkBoxTextBold);
			this.groupBox2.Controls.Add(this.comboBoxTextSize);
			this.groupBox2.Controls.Add(this.comboBoxTextFont);
			this.groupBox2.Font = null;
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// checkBoxTextUnderline
			// 
			this.checkBoxTextUnderline.AccessibleDescription = null;
			this.checkBoxTextUnderline.AccessibleName = null;
			resources.ApplyResources(this.checkBoxTextUnderline, "checkBoxTextUnderline");
			this.checkBoxTextUnderline.BackgroundImage = null;
			this.checkBoxTextUnderline.Font = null;
			this.checkBoxTextUnderline.Name = "checkBoxTextUnderline";
			this.checkBoxTextUnderline.UseVisualStyleBackColor = true;
			this.checkBoxTextUnderline.CheckedChanged += new System.EventHandler(this.CheckBoxTextUnderline_CheckedChanged);
			// 
			// checkBoxTextItalic
			// 
			this.checkBoxTextItalic.AccessibleDescription = null;
			this.checkBoxTextItalic.AccessibleName = null;
			resources.ApplyResources(this.checkBoxTextItalic, "checkBoxTextItalic");
			this.checkBoxTextItalic.BackgroundImage = null;
			this.checkBoxTextItalic.Font = null;
			this.checkBoxTextItalic.Name = "checkBoxTextItalic";
			this.checkBoxTextItalic.UseVisualStyleBackColor = true;
			this.checkBoxTextItalic.CheckedChanged += new System.EventHandler(this.CheckBoxTextItalic_CheckedChanged);
			// 
			// checkBoxTextBold
			// 
			this.checkBoxTextBold.AccessibleDescription = null;
			this.checkBoxTextBold.AccessibleName = null;
			resources.ApplyResources(this.checkBoxTextBold, "checkBoxTextBold");
			this.checkBoxTextBold.BackgroundImage = null;
			this.checkBoxTextBold.Font = null;
			this.checkBoxTextBold.Name = "checkBoxTextBold";
			this.checkBoxTextBold.UseVisualStyleBackColor = true;
			this.checkBoxTextBold.CheckedChanged += new System.EventHandler(this.CheckBoxTextBold_CheckedChanged);
			// 
			// comboBoxTextSize
			// 
			this.comboBoxTextSize.AccessibleDescription = null;
			this.comboBoxTextSize.AccessibleName = null;
			resources.ApplyResources(this.comboBoxTextSize, "comboBoxTextSize");
			this.comboBoxTextSize.BackgroundImage = null;
			this.comboBoxTextSize.Font = null;
			this.comboBoxTextSize.FormattingEnabled = true;
			this.comboBoxTextSize.Name = "comboBoxTextSize";
			this.comboBoxTextSize.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTextSize_SelectedIndexChanged);
			// 
			// comboBoxTextFont
			// 
			this.comboBoxTextFont.AccessibleDescription = null;
			this.comboBoxTextFont.AccessibleName = null;
			resources.ApplyResources(this.comboBoxTextFont, "comboBoxTextFont");
			this.comboBoxTextFont.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.comboBoxTextFont.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.comboBoxTextFont.BackgroundImage = null;
			this.comboBoxTextFont.DisplayMember = "Name";
			this.comboBoxTextFont.DropDownHeight = 256;
			this.comboBoxTextFont.Font = null;
			this.comboBoxTextFont.FormattingEnabled = true;
			this.comboBoxTextFont.Name = "comboBoxTextFont";
			this.comboBoxTextFont.TextColor = System.Drawing.SystemColors.WindowText;
			this.comboBoxTextFont.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTextFont_SelectedIndexChanged);
			// 
			// comboBoxLineStyle
			// 
			this.comboBoxLineStyle.AccessibleDescription = null;
			this.comboBoxLineStyle.AccessibleName = null;
			resources.ApplyResources(this.comboBoxLineStyle, "comboBoxLineStyle");
			this.comboBoxLineStyle.BackgroundImage = null;
			this.comboBoxLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLineStyle.Font = null;
			this.comboBoxLineStyle.FormattingEnabled = true;
			this.comboBoxLineStyle.LineColor = System.Drawing.Color.Black;
			this.comboBoxLineStyle.Name = "comboBoxLineStyle";
			this.comboBoxLineStyle.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLineStyle_SelectedIndexChanged);
			// 
			// labelLinePattern
			// 
			this.labelLinePattern.AccessibleDescription = null;
			this.labelLinePattern.AccessibleName = null;
			resources.ApplyResources(this.labelLinePattern, "labelLinePattern");
			this.labelLinePattern.Font = null;
			this.labelLinePattern.Name = "labelLinePattern";
			// 
			// labelLinePercent
			// 
			this.labelLinePercent.AccessibleDescription = null;
			this.labelLinePercent.AccessibleName = null;
			resources.ApplyResources(this.labelLinePercent, "labelLinePercent");
			this.labelLinePercent.Font = null;
			this.labelLinePercent.Name = "labelLinePercent";
			// 
			// label6
			// 
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Font = null;
			this.label6.Name = "label6";
			// 
			// trackBarLine
			// 
			this.trackBarLine.AccessibleDescription = null;
			this.trackBarLine.AccessibleName = null;
			resources.ApplyResources(this.trackBarLine, "trackBarLine");
			this.trackBarLine.BackgroundImage = null;
			this.trackBarLine.Font = null;
			this.trackBarLine.LargeChange = 10;
			this.trackBarLine.Maximum = 100;
			this.trackBarLine.Name = "trackBarLine";
			this.trackBarLine.TickFrequency = 10;
			this.trackBarLine.Scroll += new System.EventHandler(this.trackBarLine_Scroll);
			// 
			// comboBoxLineColor
			// 
			this.comboBoxLineColor.AccessibleDescription = null;
			this.comboBoxLineColor.AccessibleName = null;
			resources.ApplyResources(this.comboBoxLineColor, "comboBoxLineColor");
			this.comboBoxLineColor.BackgroundImage = null;
			this.comboBoxLineColor.Color = System.Drawing.Color.Black;
			this.comboBoxLineColor.DropDownHeight = 1;
			this.comboBoxLineColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLineColor.DropDownWidth = 1;
			this.comboBoxLineColor.Font = null;
			this.comboBoxLineColor.FormattingEnabled = true;
			this.comboBoxLineColor.Name = "comboBoxLineColor";
			this.comboBoxLineColor.SelectedColorChanged += new System.EventHandler(this.ComboBoxLineColor_SelectedColorChanged);
			// 
			// tabControl
			// 
			this.tabControl.AccessibleDescription = null;
			this.tabControl.AccessibleName = null;
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.BackgroundImage = null;
			this.tabControl.Controls.Add(this.tabPageFill);
			this.tabControl.Controls.Add(this.tabPageOutline);
			this.tabControl.Controls.Add(this.tabPageText);
			this.tabControl.Font = null;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// tabPageFill
			// 
			this.tabPageFill.AccessibleDescription = null;
			this.tabPageFill.AccessibleName = null;
			resources.ApplyResources(this.tabPageFill, "tabPageFill");
			this.tabPageFill.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageFill.BackgroundImage = null;
			this.tabPageFill.Controls.Add(this.groupBox5);
			this.tabPageFill.Controls.Add(this.listBoxFillStyle);
			this.tabPageFill.Controls.Add(this.groupBox1);
			this.tabPageFill.Font = null;
			this.tabPageFill.Name = "tabPageFill";
			// 
			// groupBox5
			// 
			this.groupBox5.AccessibleDescription = null;
			this.groupBox5.AccessibleName = null;
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.BackgroundImage = null;
			this.groupBox5.Controls.Add(this.comboBoxFillBack);
			this.groupBox5.Controls.Add(this.label9);
			this.groupBox5.Controls.Add(this.trackBarFillBack);
			this.groupBox5.Controls.Add(this.labelFillBackPercent);
			this.groupBox5.Font = null;
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// comboBoxFillBack
			// 
			this.comboBoxFillBack.AccessibleDescription = null;
			this.comboBoxFillBack.AccessibleName = null;
			resources.ApplyResources(this.comboBoxFillBack, "comboBoxFillBack");
			this.comboBoxFillBack.BackgroundImage = null;
			this.comboBoxFillBack.Color = System.Drawing.Color.Black;
			this.comboBoxFillBack.DropDownHeight = 1;
			this.comboBoxFillBack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFillBack.DropDownWidth = 1;
			this.comboBoxFillBack.Font = null;
			this.comboBoxFillBack.FormattingEnabled = true;
			this.comboBoxFillBack.Name = "comboBoxFillBack";
			this.comboBoxFillBack.SelectedColorChanged += new System.EventHandler(this.ComboBoxFillBack_SelectedColorChanged);
			// 
			// label9
			// 
			this.label9.AccessibleDescription = null;
			this.label9.AccessibleName = null;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Font = null;
			this.label9.Name = "label9";
			// 
			// trackBarFillBack
			// 
			this.trackBarFillBack.AccessibleDescription = null;
			this.trackBarFillBack.AccessibleName = null;
			resources.ApplyResources(this.trackBarFillBack, "trackBarFillBack");
			this.trackBarFillBack.BackgroundImage = null;
			this.trackBarFillBack.Font = null;
			this.trackBarFillBack.LargeChange = 10;
			this.trackBarFillBack.Maximum = 100;
			this.trackBarFillBack.Name = "trackBarFillBack";
			this.trackBarFillBack.TickFrequency = 10;
			this.trackBarFillBack.Scroll += new System.EventHandler(this.trackBarFillBack_Scroll);
			// 
			// labelFillBackPercent
			// 
			this.labelFillBackPercent.AccessibleDescription = null;
			this.labelFillBackPercent.AccessibleName = null;
			resources.ApplyResources(this.labelFillBackPercent, "labelFillBackPercent");
			this.labelFillBackPercent.Font = null;
			this.labelFillBackPercent.Name = "labelFillBackPercent";
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.comboBoxFillFore);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.trackBarFillFore);
			this.groupBox1.Controls.Add(this.labelFillForePercent);
			this.groupBox1.Font = null;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// comboBoxFillFore
			// 
			this.comboBoxFillFore.AccessibleDescription = null;
			this.comboBoxFillFore.AccessibleName = null;
			resources.ApplyResources(this.comboBoxFillFore, "comboBoxFillFore");
			this.comboBoxFillFore.BackgroundImage = null;
			this.comboBoxFillFore.Color = System.Drawing.Color.Black;
			this.comboBoxFillFore.DropDownHeight = 1;
			this.comboBoxFillFore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFillFore.DropDownWidth = 1;
			this.comboBoxFillFore.Font = null;
			this.comboBoxFillFore.FormattingEnabled = true;
			this.comboBoxFillFore.Name = "comboBoxFillFore";
			this.comboBoxFillFore.SelectedColorChanged += new System.EventHandler(this.ComboBoxFillFore_SelectedColorChanged);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// trackBarFillFore
			// 
			this.trackBarFillFore.AccessibleDescription = null;
			this.trackBarFillFore.AccessibleName = null;
			resources.ApplyResources(this.trackBarFillFore, "trackBarFillFore");
			this.trackBarFillFore.BackgroundImage = null;
			this.trackBarFillFore.Font = null;
			this.trackBarFillFore.LargeChange = 10;
			this.trackBarFillFore.Maximum = 100;
			this.trackBarFillFore.Name = "trackBarFillFore";
			this.trackBarFillFore.TickFrequency = 10;
			this.trackBarFillFore.Scroll += new System.EventHandler(this.trackBarFillFore_Scroll);
			// 
			// labelFillForePercent
			// 
			this.labelFillForePercent.AccessibleDescription = null;
			this.labelFillForePercent.AccessibleName = null;
			resources.ApplyResources(this.labelFillForePercent, "labelFillForePercent");
			this.labelFillForePercent.Font = null;
			this.labelFillForePercent.Name = "labelFillForePercent";
			// 
			// tabPageOutline
			// 
			this.tabPageOutline.AccessibleDescription = null;
			this.tabPageOutline.AccessibleName = null;
			resources.ApplyResources(this.tabPageOutline, "tabPageOutline");
			this.tabPageOutline.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageOutline.BackgroundImage = null;
			this.tabPageOutline.Controls.Add(this.groupBox6);
			this.tabPageOutline.Controls.Add(this.groupBox3);
			this.tabPageOutline.Font = null;
			this.tabPageOutline.Name = "tabPageOutline";
			// 
			// groupBox6
			// 
			this.groupBox6.AccessibleDescription = null;
			this.groupBox6.AccessibleName = null;
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.BackgroundImage = null;
			this.groupBox6.Controls.Add(this.comboBoxLineStyle);
			this.groupBox6.Controls.Add(this.comboBoxLineWidth);
			this.groupBox6.Controls.Add(this.label1);
			this.groupBox6.Controls.Add(this.labelLinePattern);
			this.groupBox6.Font = null;
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// comboBoxLineWidth
			// 
			this.comboBoxLineWidth.AccessibleDescription = null;
			this.comboBoxLineWidth.AccessibleName = null;
			resources.ApplyResources(this.comboBoxLineWidth, "comboBoxLineWidth");
			this.comboBoxLineWidth.BackgroundImage = null;
			this.comboBoxLineWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLineWidth.Font = null;
			this.comboBoxLineWidth.FormattingEnabled = true;
			this.comboBoxLineWidth.LineColor = System.Drawing.Color.Black;
			this.comboBoxLineWidth.Name = "comboBoxLineWidth";
			this.comboBoxLineWidth.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLineWidth_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// groupBox3
			// 
			this.groupBox3.AccessibleDescription = null;
			this.groupBox3.AccessibleName = null;
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.BackgroundImage = null;
			this.groupBox3.Controls.Add(this.comboBoxLineColor);
			this.groupBox3.Controls.Add(this.trackBarLine);
			this.groupBox3.Controls.Add(this.labelLinePercent);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Font = null;
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// tabPageText
			// 
			this.tabPageText.AccessibleDescription = null;
			this.tabPageText.AccessibleName = null;
			resources.ApplyResources(this.tabPageText, "tabPageText");
			this.tabPageText.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageText.BackgroundImage = null;
			this.tabPageText.Controls.Add(this.groupBox4);
			this.tabPageText.Controls.Add(this.groupBox2);
			this.tabPageText.Font = null;
			this.tabPageText.Name = "tabPageText";
			// 
			// groupBox4
			// 
			this.groupBox4.AccessibleDescription = null;
			this.groupBox4.AccessibleName = null;
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.BackgroundImage = null;
			this.groupBox4.Controls.Add(this.comboBoxTextColor);
			this.groupBox4.Controls.Add(this.trackBarText);
			this.groupBox4.Controls.Add(this.labelTextPercent);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Font = null;
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// comboBoxTextColor
			// 
			this.comboBoxTextColor.AccessibleDescription = null;
			this.comboBoxTextColor.AccessibleName = null;
			resources.ApplyResources(this.comboBoxTextColor, "comboBoxTextColor");
			this.comboBoxTextColor.BackgroundImage = null;
			this.comboBoxTextColor.Color = System.Drawing.Color.Black;
			this.comboBoxTextColor.DropDownHeight = 1;
			this.comboBoxTextColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTextColor.DropDownWidth = 1;
			this.comboBoxTextColor.Font = null;
			this.comboBoxTextColor.FormattingEnabled = true;
			this.comboBoxTextColor.Name = "comboBoxTextColor";
			this.comboBoxTextColor.SelectedColorChanged += new System.EventHandler(this.ComboBoxTextColor_SelectedColorChanged);
			// 
			// trackBarText
			// 
			this.trackBarText.AccessibleDescription = null;
			this.trackBarText.AccessibleName = null;
			resources.ApplyResources(this.trackBarText, "trackBarText");
			this.trackBarText.BackgroundImage = null;
			this.trackBarText.Font = null;
			this.trackBarText.LargeChange = 10;
			this.trackBarText.Maximum = 100;
			this.trackBarText.Name = "trackBarText";
			this.trackBarText.TickFrequency = 10;
			this.trackBarText.Scroll += new System.EventHandler(this.trackBarText_Scroll);
			// 
			// labelTextPercent
			// 
			this.labelTextPercent.AccessibleDescription = null;
			this.labelTextPercent.AccessibleName = null;
			resources.ApplyResources(this.labelTextPercent, "labelTextPercent");
			this.labelTextPercent.Font = null;
			this.labelTextPercent.Name = "labelTextPercent";
			// 
			// label7
			// 
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Font = null;
			this.label7.Name = "label7";
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = null;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// SchemeEditor
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.panelPreview);
			this.Controls.Add(this.treeShapes);
			this.Font = null;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SchemeEditor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLine)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPageFill.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarFillBack)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarFillFore)).EndInit();
			this.tabPageOutline.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPageText.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarText)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TreeView treeShapes;
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.GroupBox groupBox2;
		private FillStyleListBox listBoxFillStyle;
		private System.Windows.Forms.Label labelLinePattern;
		private LineStyleComboBox comboBoxLineStyle;
		private System.Windows.Forms.CheckBox checkBoxTextUnderline;
		private System.Windows.Forms.CheckBox checkBoxTextItalic;
		private System.Windows.Forms.CheckBox checkBoxTextBold;
		private System.Windows.Forms.ComboBox comboBoxTextSize;
		private LANRITEC.GUI.Controls.FontComboBox.FontComboBox comboBoxTextFont;
		private System.Windows.Forms.Label labelLinePercent;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TrackBar trackBarLine;
		private LANRITEC.GUI.Controls.ColorPicker.ComboBoxColorPicker comboBoxLineColor;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageFill;
		private System.Windows.Forms.GroupBox groupBox5;
		private LANRITEC.GUI.Controls.ColorPicker.ComboBoxColorPicker comboBoxFillBack;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TrackBar trackBarFillBack;
		private System.Windows.Forms.Label labelFillBackPercent;
		private System.Windows.Forms.TabPage tabPageOutline;
		private System.Windows.Forms.TabPage tabPageText;
		private LineThickComboBox comboBoxLineWidth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private LANRITEC.GUI.Controls.ColorPicker.ComboBoxColorPicker comboBoxFillFore;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TrackBar trackBarFillFore;
		private System.Windows.Forms.Label labelFillForePercent;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private LANRITEC.GUI.Controls.ColorPicker.ComboBoxColorPicker comboBoxTextColor;
		private System.Windows.Forms.TrackBar trackBarText;
		private System.Windows.Forms.Label labelTextPercent;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ImageList imageListShapes;
	}
}
