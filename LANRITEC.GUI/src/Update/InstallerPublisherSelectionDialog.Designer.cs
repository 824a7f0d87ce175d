namespace LANRITEC.GUI.Update
{
    partial class InstallerPublisherSelectionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallerPublisherSelectionDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.listViewInstallers = new System.Windows.Forms.ListView();
            this.columnHeaderInstallerName = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxInstallerProperties = new System.Windows.Forms.GroupBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.textBoxDownloadMirrors = new System.Windows.Forms.TextBox();
            this.textBoxDownloadLocation = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.maskedTextBoxVersion = new System.Windows.Forms.MaskedTextBox();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxInstallerProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listViewInstallers
            // 
            resources.ApplyResources(this.listViewInstallers, "listViewInstallers");
            this.listViewInstallers.CheckBoxes = true;
            this.listViewInstallers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderInstallerName});
            this.listViewInstallers.FullRowSelect = true;
            this.listViewInstallers.GridLines = true;
            this.listViewInstallers.Name = "listViewInstallers";
            this.listViewInstallers.SmallImageList = this.imageList;
            this.listViewInstallers.UseCompatibleStateImageBehavior = false;
            this.listViewInstallers.View = System.Windows.Forms.View.Details;
            this.listViewInstallers.SelectedIndexChanged += new System.EventHandler(this.listViewInstallers_SelectedIndexChanged);
            // 
            // columnHeaderInstallerName
            // 
            resources.ApplyResources(this.columnHeaderInstallerName, "columnHeaderInstallerName");
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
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
            // groupBoxInstallerProperties
            // 
            resources.ApplyResources(this.groupBoxInstallerProperties, "groupBoxInstallerProperties");
            this.groupBoxInstallerProperties.Controls.Add(this.textBoxDescription);
            this.groupBoxInstallerProperties.Controls.Add(this.textBoxDownloadMirrors);
            this.groupBoxInstallerProperties.Controls.Add(this.textBoxDownloadLocation);
            this.groupBoxInstallerProperties.Controls.Add(this.textBoxName);
            this.groupBoxInstallerProperties.Controls.Add(this.maskedTextBoxVersion);
            this.groupBoxInstallerProperties.Controls.Add(this.textBoxID);
            this.groupBoxInstallerProperties.Controls.Add(this.label7);
            this.groupBoxInstallerProperties.Controls.Add(this.label6);
            this.groupBoxInstallerProperties.Controls.Add(this.label5);
            this.groupBoxInstallerProperties.Controls.Add(this.label4);
            this.groupBoxInstallerProperties.Controls.Add(this.label3);
            this.groupBoxInstallerProperties.Controls.Add(this.label2);
            this.groupBoxInstallerProperties.Name = "groupBoxInstallerProperties";
            this.groupBoxInstallerProperties.TabStop = false;
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // textBoxDownloadMirrors
            // 
            resources.ApplyResources(this.textBoxDownloadMirrors, "textBoxDownloadMirrors");
            this.textBoxDownloadMirrors.Name = "textBoxDownloadMirrors";
            // 
            // textBoxDownloadLocation
            // 
            resources.ApplyResources(this.textBoxDownloadLocation, "textBoxDownloadLocation");
            this.textBoxDownloadLocation.Name = "textBoxDownloadLocation";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // maskedTextBoxVersion
            // 
            resources.ApplyResources(this.maskedTextBoxVersion, "maskedTextBoxVersion");
            this.maskedTextBoxVersion.Culture = new System.Globalization.CultureInfo("en-US");
            this.maskedTextBoxVersion.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedTextBoxVersion.Name = "maskedTextBoxVersion";
            this.maskedTextBoxVersion.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // textBoxID
            // 
            resources.ApplyResources(this.textBoxID, "textBoxID");
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // InstallerPublisherSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxInstallerProperties);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listViewInstallers);
            this.Controls.Add(this.label1);
            this.Name = "InstallerPublisherSelectionDialog";
            this.ShowInTaskbar = false;
            this.groupBoxInstallerProperties.ResumeLayout(false);
            this.groupBoxInstallerProperties.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listViewInstallers;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColumnHeader columnHeaderInstallerName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.TextBox textBoxDownloadMirrors;
        private System.Windows.Forms.TextBox textBoxDownloadLocation;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxVersion;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.GroupBox groupBoxInstallerProperties;
        private System.Collections.Generic.Dictionary<LANRITEC.Core.Runtime.Update.InstallerPublisher, LANRITEC.Core.Runtime.Update.InstallerList> installerList;
    }
}
