/*
 * Opens the repository-location wizard and, when the user confirms with OK, builds a
 * CvsConnectionString from the wizard's collected state and adds it to the repository view. The
 * action is enabled from construction, and UpdateState keeps it enabled.
 */
#region Using Directives

using System;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.VersionControl;

using LANRITEC.Core.VersionControl.Model;
#endregion

namespace LANRITEC.GUI.VersionControl.Views {
	
	public class AddNewRepository : CvsRepositoryAction {
		
		public AddNewRepository() {
			
			Text = CvsGuiPlugin.Message.GetString("CvsRepositoryCvsRepositoryView.Action.New.Name");
			Description = CvsGuiPlugin.Message.GetString("CvsRepositoryCvsRepositoryView.Action.New.Description");
			Icon  = GUIPlugin.Instance.GetImageRegistry("CvsActions").GetImageDescriptor("NewRepository");
			
			Enabled = true;
		}
		
		public override void Run () {
			
			WizardDialog wizard = WizardDialog.CreateWizard ("LANRITEC.GUI.VersionControl.Wizards.RepositoryLocation");
			
			// Any result other than OK, such as a cancel, leaves the repository view unchanged.
			if (wizard.ShowDialog (GUIPlugin.Workbench) != System.Windows.Forms.DialogResult.OK) {
				return;
			}
			
			CvsConnectionString cvsString = CvsConnectionString.Create (wizard.StateObject);
			RepositoryView.AddNew (cvsString);
		}
		
		public override void UpdateState()
		{
			Enabled = true;
		}
	}
}
