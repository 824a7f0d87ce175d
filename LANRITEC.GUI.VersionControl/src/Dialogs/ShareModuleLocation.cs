/*
 * A wizard page for choosing where a module is shared in a CVS repository: either the default
 * location or a folder picked from a tree of remote folders. The connection string comes from the
 * wizard's StateObject. On activation the page shows the repository path and rebuilds the tree's
 * input if needed. On Finish, SaveContents writes ProjectPath into that connection string before
 * validation runs. The two radio buttons and the tree selection together decide whether Next is
 * enabled, and IsFinished becomes true only after a Finish that succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LANRITEC.Util;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.VersionControl;
using LANRITEC.GUI.Viewers;

using LANRITEC.GUI.VersionControl.Views;

namespace LANRITEC.GUI.VersionControl.Dialogs
{
	public class ShareModuleLocation : AbstractWizardPage
	{
        #region Private Members
        private System.Windows.Forms.Panel panelRepositoryBrowser;
		private System.Windows.Forms.RadioButton radioBrowseRepository;
		private System.Windows.Forms.RadioButton radioDefaultLocation;
		private System.Windows.Forms.TextBox textRepositoryLocation;
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// The tree viewer is created with the page. The constructor then gives it its providers
		/// and filter and places its TreeView inside panelRepositoryBrowser.
		/// </summary>
		TreeViewer viewer = new TreeViewer();
        TreeView theTree = null;
        #endregion

        #region Constructor
        public ShareModuleLocation()
		{
            InitializeComponent();

            viewer.ContentProvider = new BaseWorkbenchContentProvider();
            viewer.LabelProvider = new WorkbenchImageListLabelProvider();
            // With this filter the tree holds only remote folders, so anything the user selects is
            // a folder candidate for ProjectPath.
            viewer.AddFilter(new CvsRepositoryFilter());
            theTree = (viewer.Control as TreeView);
            viewer.SelectionChanged += new SelectionChangedEventHandler(Viewer_SelectionChanged);
            
            theTree.BorderStyle = BorderStyle.Fixed3D;
            theTree.Dock = DockStyle.Fill;

            panelRepositoryBrowser.Controls.Add(theTree);
            // The page starts out unfinished. Only a Finish message that gets through SaveContents
            // and ValidateData sets this to true.
            this.IsFinished = false;
		}
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareModuleLocation));
            this.panelRepositoryBrowser = new System.Windows.Forms.Panel();
            this.radioBrowseRepository = new System.Windows.Forms.RadioButton();
            this.radioDefaultLocation = new System.Windows.Forms.RadioButton();
            this.textRepositoryLocation = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // panelRepositoryBrowser
            // 
            this.panelRepositoryBrowser.AccessibleDescription = null;
            this.panelRepositoryBrowser.AccessibleName = null;
            resources.ApplyResources(this.panelRepositoryBrowser, "panelRepositoryBrowser");
            this.panelRepositoryBrowser.BackgroundImage = null;
            this.panelRepositoryBrowser.Font = null;
            this.panelRepositoryBrowser.Name = "panelRepositoryBrowser";
            // 
            // radioBrowseRepository
            // 
            this.radioBrowseRepository.AccessibleDescription = null;
            this.radioBrowseRepository.AccessibleName = null;
            resources.ApplyResources(this.radioBrowseRepository, "radioBrowseRepository");
            this.radioBrowseRepository.BackgroundImage = null;
            this.radioBrowseRepository.Font = null;
            this.radioBrowseRepository.Name = "radioBrowseRepository";
            this.radioBrowseRepository.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // radioDefaultLocation
            // 
            this.radioDefaultLocation.AccessibleDescription = null;
            this.radioDefaultLocation.AccessibleName = null;
            resources.ApplyResources(this.radioDefaultLocation, "radioDefaultLocation");
            this.radioDefaultLocation.BackgroundImage = null;
            this.radioDefaultLocation.Checked = true;
            this.radioDefaultLocation.Font = null;
            this.radioDefaultLocation.Name = "radioDefaultLocation";
            this.radioDefaultLocation.TabStop = true;
            this.radioDefaultLocation.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // textRepositoryLocation
            // 
            this.textRepositoryLocation.AccessibleDescription = null;
            this.textRepositoryLocation.AccessibleName = null;
            resources.ApplyResources(this.textRepositoryLocation, "textRepositoryLocation");
            this.textRepositoryLocation.BackgroundImage = null;
            this.textRepositoryLocation.Font = null;
            this.textRepositoryLocation.Name = "textRepositoryLocation";
            this.textRepositoryLocation.ReadOnly = true;
            // 
            // ShareModuleLocation
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panelRepositoryBrowser);
            this.Controls.Add(this.radioBrowseRepository);
            this.Controls.Add(this.radioDefaultLocation);
            this.Controls.Add(this.textRepositoryLocation);
            this.Font = null;
            this.Name = "ShareModuleLocation";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region ProcessDialogMessage

        public override bool ProcessDialogMessage(DialogMessage message)
		{
            // The connection string is read on every message, including messages that neither case
            // handles.
            CvsConnectionString aCString = CvsConnectionString.FromSessionPropertiesHolder(this.StateObject);
            switch (message)
            {
                case DialogMessage.Activated:
                    // Formatting with "{0}" turns the repository path into text; a null path shows
                    // as an empty box.
                    textRepositoryLocation.Text = string.Format("{0}", aCString.RepositoryPath);
                    UpdateData();
                    break;
                case DialogMessage.Finish:
                    #region Finish
                    // Saving happens before validation. A false result ends Finish at once,
                    // without calling the base class, and IsFinished stays false.
                    if (SaveContents() == false)
                        return false;

                    IStatus theStatus = ValidateData();
                    if (theStatus.IsOK == false)
                    {
                        // The error is shown with the status message as its text and the severity
                        // name as its caption, and the base handler is then skipped.
                        MessageBox.Show(Container as IWin32Window, theStatus.Message, theStatus.Severity.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    this.IsFinished = true;
                    #endregion
                    break;
            }
			// Activated, other messages and a successful Finish all go on to the base class.
			return base.ProcessDialogMessage (message);
		}

        #endregion

        #region SaveContents
        public override bool SaveContents()
        {
            LANRITEC.Core.VersionControl.CvsConnectionString aCString = CvsConnectionString.FromSessionPropertiesHolder(this.StateObject);
            LANRITEC.Core.VersionControl.Model.ICvsRemoteFolder aFolder = null;
            // The default location clears ProjectPath. When browsing with no remote folder
            // selected, ProjectPath keeps whatever value it already had.
            if (radioDefaultLocation.Checked)
            {
                aCString.ProjectPath = string.Empty;
            }
            else
            {
                IStructuredSelection aSelection = viewer.Selection as IStructuredSelection;
                if (aSelection != null)
                {
                    aFolder = aSelection.FirstElement as LANRITEC.Core.VersionControl.Model.ICvsRemoteFolder;
                    if (aFolder != null)
                    {
                        aCString.ProjectPath = aFolder.RepositoryRelativePath;
                    }

                }
            }

            return base.SaveContents();
        }
        #endregion

        private void UpdateIsFinished()
        {
            // Sets IsNextEnabled, not IsFinished. Next is on whenever the default location is
            // chosen, or when browsing is chosen and the tree selection is not empty.
            IsNextEnabled = (radioBrowseRepository.Checked && (!viewer.Selection.IsEmpty)) || (radioDefaultLocation.Checked);
        }

        #region OnCheckedChanged
        private void OnCheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler, so a single switch runs it twice: once for
			// the button that is cleared and once for the one that is checked.
			UpdateData();
            UpdateIsFinished();
		}
        #endregion

        #region Viewer_SelectionChanged
        private void Viewer_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            UpdateIsFinished();
        }
        #endregion

        #region UpdateData
        private void UpdateData()
		{
            // The tree can be used only in browse mode. Switching back to the default location
            // disables it but keeps its contents.
            theTree.Enabled = radioBrowseRepository.Checked;
            if (radioBrowseRepository.Checked)
            {
                try
                {
                    LANRITEC.Core.VersionControl.CvsConnectionString CString = CvsConnectionString.Create(this.StateObject);
                    LANRITEC.Core.VersionControl.Model.CvsRemoteFolder aFolder = (viewer.Input as LANRITEC.Core.VersionControl.Model.CvsRemoteFolder);
                    // The input is rebuilt only when there is none yet, or when the state's
                    // connection string differs as text from the one the current input uses.
                    // Activating the page again with the same repository therefore keeps the tree
                    // as it was.
                    if (aFolder == null)
                        viewer.Input = (CString != null) ? new LANRITEC.Core.VersionControl.Model.CvsRemoteFolder(null, CString.Copy()) : null;
                    else
                    {
                        string aInputCvsString = aFolder.ConnectionString.ToCvsString();
                        string aStateCvsString = CString.ToCvsString();
                        if (aInputCvsString != aStateCvsString)
                            viewer.Input = (CString != null) ? new LANRITEC.Core.VersionControl.Model.CvsRemoteFolder(null, CString.Copy()) : null;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region ValidateData
        IStatus ValidateData()
        {
            // Returns OK in every case, so Finish goes ahead whenever SaveContents succeeds.
            return Status.OK;
        }
        #endregion
    }
}
