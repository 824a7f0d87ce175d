/*
 * Shows a dialog that lists workspace nodes by name, with the folder each file sits in given
 * relative to its project's root folder. The constructor builds the designer controls, takes the
 * workbench window's icon and fills the list from the nodes it is given. Each node needs a
 * workbench adapter to supply its icon, and nodes without one are left out. Each icon is appended
 * to one shared image list, and the row that follows points at the newest image.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.VersionControl.Dialogs.Actions;

namespace LANRITEC.GUI.VersionControl.Dialogs.Actions
{
    public class FilesInTheWay : Form
    {
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ListView listViewNodesToUpdate;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList smallImageList;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Chains with an empty list, so a dialog made this way shows no rows.
        /// </summary>
        public FilesInTheWay()
            : this(new List<LANRITEC.Core.Resources.Workspace.IWorkspaceNode>())
        {

        }

        public FilesInTheWay(List<LANRITEC.Core.Resources.Workspace.IWorkspaceNode> theList)
        {
            InitializeComponent();
            // Set after InitializeComponent, which assigns Icon = null; doing it in the other
            // order would leave the form without the workbench icon.
            Icon = Util.DialogHelper.WorkbenchForm.Icon;
           
            FillTheList(theList);
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesInTheWay));
            this.buttonOK = new System.Windows.Forms.Button();
            this.listViewNodesToUpdate = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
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
            // FilesInTheWay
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
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilesInTheWay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        protected void FillTheList(List<LANRITEC.Core.Resources.Workspace.IWorkspaceNode> theList)
        {
            foreach (LANRITEC.Core.Resources.Workspace.IWorkspaceNode aNode in theList)
            {
                LANRITEC.GUI.Model.IWorkbenchAdapter aAdapter = aNode.GetAdapter(typeof(LANRITEC.GUI.Model.IWorkbenchAdapter)) as LANRITEC.GUI.Model.IWorkbenchAdapter;
                // Nodes without an adapter add neither an image nor a row, so image indices stay
                // in step with the rows that are added.
                if (aAdapter == null)
                    continue;
                smallImageList.Images.Add(aAdapter.GetImageDescriptor(aNode).CreateImage());
                // The image was just appended, so its index is Count - 1; for example, the third
                // node shown uses image index 2.
                ListViewItem item = new ListViewItem(aNode.Name, smallImageList.Images.Count - 1);
                // Nodes that are not files cast to null here, and GetPath gives them an empty path
                // column.
                item.SubItems.Add(GetPath(aNode as LANRITEC.Core.Resources.Workspace.IFile));
                listViewNodesToUpdate.Items.Add(item);
            }

        }

        private string GetPath(LANRITEC.Core.Resources.Workspace.IFile file)
        {
            // Returns an empty string when there is no file, no project or no root folder, so
            // those rows show a blank path.
            if ((file == null) || (file.Project == null) || (file.Project.RootFolder == null))
                return string.Empty;
            LANRITEC.Core.Runtime.Path aRootFolderPath = new LANRITEC.Core.Runtime.Path(file.Project.RootFolder.URI);
            // Takes the file's parent folder, not the file itself, relative to the project's root
            // folder, and then writes it in the operating system's path format.
            return new LANRITEC.Core.Runtime.Path(file.Parent.URI).RelativeTo(aRootFolderPath).ToOSString();
        }
    }
}
