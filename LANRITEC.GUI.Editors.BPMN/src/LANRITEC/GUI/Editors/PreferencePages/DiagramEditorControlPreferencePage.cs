/*
 * Preference page for the diagram editor control's settings, held as
 * DiagramEditorControlDescriptor entries in a list shared with its UI control. Loading fills each
 * known descriptor ID from one preferences section, using a per-ID default, and then hands the
 * list to the control. Saving first pulls edited values from the UI, writes every descriptor back,
 * and then tells each open DiagramEditor to forward the preferences to its canvas. Both steps
 * return early when there is no container or no preferences.
 */
using System.Collections;
using System.Windows.Forms;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Util;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime.Preferences;
using System.Resources;

namespace LANRITEC.GUI.Editors.PreferencePages
{
	public class DiagramEditorControlPreferencePage : AbstractPreferencePage
	{
		private const string DiagramEditorControlPreferencesSection = "LANRITEC.GUI.Editors.Preferences";

		private int default_tategaki = 0;
		private DiagramEditorControlPreferencePageControl control = null;

		internal ArrayList DiagramEditorControlPreferences = new ArrayList();

		public DiagramEditorControlPreferencePage():base()
		{
			this.title= EditorsPlugin.Message.GetString("DEPrefs.Title");
			this.control = new DiagramEditorControlPreferencePageControl(this);
			try{
				// The default for the tategaki option comes from a localized resource string. A
				// missing or non-numeric value falls back to 0.
				this.default_tategaki = int.Parse(EditorsPlugin.Message.GetString("DEPrefs.default.tategaki"));
			}catch{
				this.default_tategaki = 0;
			}
		}

		public override System.Windows.Forms.Control Control
		{
			get{ return this.control; }
		}

		public override void PerformHelp()
		{
			base.PerformHelp();
		}

		public override void Dispose()
		{
			this.control.Dispose();
		}

		protected override void LoadFromPreferences()
		{
			if (this.preferenceContainer == null) return;
			IPreferences preferences = this.preferenceContainer.Preferences;
			if (preferences == null) return;
			IEnumerator dit = this.DiagramEditorControlPreferences.GetEnumerator();
			while(dit.MoveNext()){
				DiagramEditorControlDescriptor dct = dit.Current as DiagramEditorControlDescriptor;
				// Descriptors with other IDs keep their current Value. dct is used without a null
				// check, so the list must hold only descriptors.
				if (dct.ID == "cmbGraphicalObjectsLabelOrientation")
				{
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,8);
				}else if(dct.ID == "txtPercentageAlongLine"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,50);
				}else if(dct.ID == "txtDistanceFromLine"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,20);
				}else if(dct.ID == "chckTategaki"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,this.default_tategaki);
				}else if(dct.ID == "chckConnecting"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,0);
				}else if(dct.ID == "chckEvents"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,1);
				}else if(dct.ID == "chckActivities"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,1);
				}else if(dct.ID == "chckGateways"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,0);
				}else if(dct.ID == "cmbDefaultUnitOfMeasure"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,5);
				}else if(dct.ID == "chckBoundaryEvents"){
					dct.Value = preferences.GetValue(DiagramEditorControlPreferencesSection,dct.ID,0);
				}
			}
			this.control.UpdateUI(this.DiagramEditorControlPreferences);
		}
		
		protected override void SaveToPreferences()
		{
			if (this.preferenceContainer == null) return;
			IPreferences preferences = this.preferenceContainer.Preferences;
			if (preferences == null) return;
			// The UI is read first so that the values written are the ones the user entered.
			control.UpdateFromUI(this.DiagramEditorControlPreferences);
			IEnumerator dit = this.DiagramEditorControlPreferences.GetEnumerator();
			DiagramEditorControlDescriptor dct;
			while(dit.MoveNext()){
				dct = dit.Current as DiagramEditorControlDescriptor;
				preferences.SetValue(DiagramEditorControlPreferencesSection,dct.ID,dct.Value);
			}
			// InteractiveLayout is not a descriptor. Reading it with default false and writing it
			// back ensures the key is present in the section.
			bool il = preferences.GetValue(DiagramEditorControlPreferencesSection,"InteractiveLayout",false);
			preferences.SetValue(DiagramEditorControlPreferencesSection,"InteractiveLayout",il);
			this.TriggerChanges();
		}

		private void TriggerChanges()
		{

			// Only open DiagramEditor instances are notified; other editors are skipped.
			IEditor[] editors = GUIPlugin.Workbench.WorkbenchLayout.Editors;
			IEditor editor;
			for (int i = 0; i < editors.Length; i++)
			{
				editor = editors[i];
				if (editor is DiagramEditor)
				{
					(editor as DiagramEditor).ForwardPreferencesToCanvas();
				}
			}
			
		}
		
	}
}
