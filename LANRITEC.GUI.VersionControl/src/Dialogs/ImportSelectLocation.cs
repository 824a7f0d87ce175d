/*
 * Wizard page where the user chooses between defining a new repository location and reusing one
 * already known from the settings. A ListViewer fed by CvsInputRootAdapter lists the known
 * repositories inside panelRepositoryBrowser. The radio buttons and the list selection together
 * decide whether Next is enabled and which page follows. On Next, a chosen existing location is
 * written to the wizard's StateObject.
 */
using System;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.VersionControl.Adapters;
using LANRITEC.GUI.VersionControl.Views;
using LANRITEC.GUI.Model;
using LANRITEC.Core.VersionControl.Model;
using LANRITEC.Core.VersionControl;

namespace LANRITEC.GUI.VersionControl.Dialogs
{
	public class ImportSelectLocation : AbstractWizardPage
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioCreateNew;
		private System.Windows.Forms.RadioButton radioUseExisting;
		private System.Windows.Forms.Panel panelRepositoryBrowser;
		private System.Windows.Forms.ListView listControl;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ListViewer listViewer = new ListViewer();
		private bool isInitialized = false;

		public ImportSelectLocation()
		{
			InitializeComponent();
			listViewer.ContentProvider = new BaseWorkbenchContentProvider();
			listViewer.LabelProvider = new WorkbenchImageListLabelProvider();
			listControl = listViewer.Control as System.Windows.Forms.ListView;
			listViewer.SelectionChanged += new SelectionChangedEventHandler(ListViewer_SelectionChanged);
			listControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D; 
			listControl.Dock = System.Windows.Forms.DockStyle.Fill;
			panelRepositoryBrowser.Controls.Add(listControl);
			// Sets the initial Next state and next page from the designer default, which checks
			// create-new, before the list has any input.
			OnCheckedChanged(null, null);
			listViewer.Input = new CvsInputRootAdapter();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSelectLocation));
			this.label1 = new System.Windows.Forms.Label();
			this.radioCreateNew = new System.Windows.Forms.RadioButton();
			this.radioUseExisting = new System.Windows.Forms.RadioButton();
			this.panelRepositoryBrowser = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// radioCreateNew
			// 
			this.radioCreateNew.AccessibleDescription = null;
			this.radioCreateNew.AccessibleName = null;
			resources.ApplyResources(this.radioCreateNew, "radioCreateNew");
			this.radioCreateNew.BackgroundImage = null;
			this.radioCreateNew.Checked = true;
			this.radioCreateNew.Font = null;
			this.radioCreateNew.Name = "radioCreateNew";
			this.radioCreateNew.TabStop = true;
			this.radioCreateNew.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// radioUseExisting
			// 
			this.radioUseExisting.AccessibleDescription = null;
			this.radioUseExisting.AccessibleName = null;
			resources.ApplyResources(this.radioUseExisting, "radioUseExisting");
			this.radioUseExisting.BackgroundImage = null;
			this.radioUseExisting.Font = null;
			this.radioUseExisting.Name = "radioUseExisting";
			this.radioUseExisting.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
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
			// ImportSelectLocation
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.panelRepositoryBrowser);
			this.Controls.Add(this.radioUseExisting);
			this.Controls.Add(this.radioCreateNew);
			this.Controls.Add(this.label1);
			this.Font = null;
			this.Name = "ImportSelectLocation";
			this.ResumeLayout(false);

		}
		#endregion

		public override bool ProcessDialogMessage(DialogMessage message)
		{
			switch(message)
			{
				case DialogMessage.BackPressed:
					listViewer.Refresh();
					// On BackPressed the list is reloaded and the page is marked unfinished; the
					// first entry is preselected only once, guarded by isInitialized.
					this.IsFinished = false;
					if(!isInitialized)
						Initialize();
					break;
				case DialogMessage.NextPressed:
					SaveContents();
					this.IsFinished = true;
					break;
			}
			return base.ProcessDialogMessage (message);
		}
		private void Initialize()
		{
			isInitialized = true;
			if(listControl.Items.Count > 0)
			{
				listViewer.Selection = new StructuredSelection(listViewer.GetElementAt(0));
			}
		}

		public override bool SaveContents()
		{
			// Nothing is saved when create-new is checked, or when the selection is empty, is not
			// a remote folder or has no connection string; the base save still runs.
			if(radioUseExisting.Checked)
			{
				IStructuredSelection selection = listViewer.Selection as IStructuredSelection;
				if(selection != null && selection.IsEmpty != true) 
				{
					ICvsRemoteFolder folder = selection.FirstElement as ICvsRemoteFolder;
					if(folder != null)
					{
						CvsConnectionString conn = folder.ConnectionString;
						if(conn != null)
							conn.SaveTo(this.StateObject);
					}
				}
			}
			return base.SaveContents ();
		}

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			IsNextEnabled = radioCreateNew.Checked || !listViewer.Selection.IsEmpty;
			// Use-existing leads to the module-name page and create-new to the repository-location
			// page; Next stays enabled for create-new, but use-existing needs a selected entry.
			NextPageId = radioUseExisting.Checked ? "LANRITEC.GUI.VersionControl.Dialogs.ImportModuleNameId" : "LANRITEC.GUI.VersionControl.Dialogs.ImportRepositoryLocationId";
		}

		private void ListViewer_SelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			IsNextEnabled = radioCreateNew.Checked || !listViewer.Selection.IsEmpty;
			// Picking an entry checks use-existing, which raises CheckedChanged and so updates
			// NextPageId through OnCheckedChanged; clearing the selection leaves the radio buttons
			// as they are.
			if(! listViewer.Selection.IsEmpty)
				radioUseExisting.Checked = true;
		}
	}
}
