using System.Collections.Generic;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs.Actions
{
    public partial class CvsCommitDialog {
        private Button buttonOK;
        private ListView listViewNodesToUpdate;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderPath;
        private ColumnHeader columnHeaderCurrentRevision;
        private ColumnHeader columnHeaderServerRevision;
        private Label label1;
        private ImageList smallImageList;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing) {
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CvsCommitDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.listViewNodesToUpdate = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCurrentRevision = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderServerRevision = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            // 
            // listViewNodesToUpdate
            // 
            this.listViewNodesToUpdate.AccessibleDescription = null;
            this.listViewNodesToUpdate.AccessibleName = null;
            resources.ApplyResources(this.listViewNodesToUpdate, "listViewNodesToUpdate");
            this.listViewNodesToUpdate.BackgroundImage = null;
            this.listViewNodesToUpdate.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderCurrentRevision,
            this.columnHeaderServerRevision,
            this.columnHeaderPath});
            this.listViewNodesToUpdate.Font = null;
            this.listViewNodesToUpdate.Name = "listViewNodesToUpdate";
            this.listViewNodesToUpdate.SmallImageList = this.smallImageList;
            this.listViewNodesToUpdate.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewNodesToUpdate.UseCompatibleStateImageBehavior = false;
            this.listViewNodesToUpdate.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderCurrentRevision
            // 
            resources.ApplyResources(this.columnHeaderCurrentRevision, "columnHeaderCurrentRevision");
            // 
            // columnHeaderServerRevision
            // 
            resources.ApplyResources(this.columnHeaderServerRevision, "columnHeaderServerRevision");
            // 
            // columnHeaderPath
            // 
            resources.ApplyResources(this.columnHeaderPath, "columnHeaderPath");
            // 
            // smallImageList
            // 
            this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.smallImageList, "smallImageList");
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // CvsCommitDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listViewNodesToUpdate);
            this.Controls.Add(this.buttonOK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CvsCommitDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
