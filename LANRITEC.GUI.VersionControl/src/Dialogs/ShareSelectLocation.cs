/*
 * A wizard page that asks whether to create a new location or use an existing one, showing the
 * existing choices in a list viewer fed by a root adapter and hosted in a panel. Radio changes and
 * list selection changes both recompute whether Next is enabled and which page comes next. On
 * activation the list is refreshed and, the first time only, its first item is selected. On
 * Finish, a selected folder's connection string is written to the wizard state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.VersionControl.Adapters;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Model;

namespace LANRITEC.GUI.VersionControl.Dialogs
{
	/// <summary>
	/// Summary description for ShareSelectLocation.
	/// </summary>
	public class ShareSelectLocation : AbstractWizardPage
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioCreateNew;
		private System.Windows.Forms.RadioButton radioUseExisting;
		private System.Windows.Forms.Panel panelRepositoryBrowser;
		private System.Windows.Forms.ListView listControl;
		private ListViewer listViewer = new ListViewer();
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by Initialize so the first-item preselection happens on the first activation only.
		/// </summary>
		private bool			isInitialized = false;

		public ShareSelectLocation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Access controls
			listViewer.ContentProvider = new BaseWorkbenchContentProvider();
			listViewer.LabelProvider   = new WorkbenchImageListLabelProvider();

			// listControl is not created in InitializeComponent; it is the viewer's own control,
			// so it is assigned here before being styled and docked into the panel.
			listControl = listViewer.Control as ListView;
			listViewer.SelectionChanged += new SelectionChangedEventHandler(ListViewer_SelectionChanged);

			listControl.BorderStyle = BorderStyle.Fixed3D;
			listControl.Dock        = DockStyle.Fill;
			panelRepositoryBrowser.Controls.Add(listControl);

			listViewer.Input = new CvsInputRootAdapter();

			// Update wizard bits
			OnCheckedChanged(null, null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareSelectLocation));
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
			// ShareSelectLocation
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
			this.Name = "ShareSelectLocation";
			this.ResumeLayout(false);

		}
		#endregion

		public override bool ProcessDialogMessage(DialogMessage message)
		{
			switch(message) {
				case DialogMessage.Activated:
					// Refresh content
					listViewer.Refresh();
					// Cleared on every activation so the page only counts as finished after a
					// Finish message.
					this.IsFinished = false;
					if (!isInitialized) Initialize();
					break;

				case DialogMessage.Finish:
					SaveContents();
					this.IsFinished = true;
					break;
			}
			return base.ProcessDialogMessage (message);
		}

		private void Initialize() {
			isInitialized = true;
			// With an empty list nothing is selected, and Next keeps the state set by
			// OnCheckedChanged.
			if (listControl.Items.Count > 0) {
				listViewer.Selection = new StructuredSelection(listViewer.GetElementAt(0));
			}
		}

		public override bool SaveContents()
		{
			// Nothing is written when create-new is checked, the selection is empty, the first
			// element is not an ICvsRemoteFolder, or it has no connection string; the base save
			// still runs.
			if ( radioUseExisting.Checked ) {
				IStructuredSelection structuredSelection = listViewer.Selection as IStructuredSelection;
				if ( structuredSelection != null && !structuredSelection.IsEmpty ) {
					ICvsRemoteFolder cvsRemoteFolder = structuredSelection.FirstElement as ICvsRemoteFolder;
					if ( cvsRemoteFolder != null ) {
						CvsConnectionString config = cvsRemoteFolder.ConnectionString;
						if ( config != null ) config.SaveTo(this.StateObject);
					}
				}
			}

			return base.SaveContents ();		
		}

		public override bool LoadContents()
		{
			return base.LoadContents ();
		}

		private void OnCheckedChanged(object sender, System.EventArgs e)
		{
			// For example, with use-existing checked and nothing selected, Next is disabled. With
			// create-new checked, Next is enabled whatever the selection.
			IsNextEnabled = radioCreateNew.Checked || !listViewer.Selection.IsEmpty;
			NextPageId = radioUseExisting.Checked ? "LANRITEC.GUI.VersionControl.Dialogs.ShareModuleLocationId" : "LANRITEC.GUI.VersionControl.Dialogs.ShareRepositoryLocationId";
		}

		private void ListViewer_SelectionChanged(Object sender, SelectionChangedEventArgs args)
		{
			IsNextEnabled = radioCreateNew.Checked || !listViewer.Selection.IsEmpty;
			// Choosing an item checks use-existing. If it was not already checked, this raises
			// CheckedChanged, and OnCheckedChanged retargets the next page to module location.
			if (!listViewer.Selection.IsEmpty) radioUseExisting.Checked = true;
		}
	}
}
