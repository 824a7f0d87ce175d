/*
 * Shows and stores the Excel shapes import settings. Loading reads each value from the workbench
 * preference store under one section into the static Conversion.Preferences, then copies them into
 * the prefs mirror that the PreferencesControl works on. Saving copies the mirror back into
 * Conversion.Preferences and writes every value to the store. The store key CanonicalIDs holds the
 * FriendlyIDs setting. Location is read and written but is not part of the mirror, so the page
 * saves back whatever Conversion.Preferences.Location holds.
 */
using System;
using System.Windows.Forms;
using LANRITEC.Util;
using LANRITEC.Import.ExcelAutoShapes;
using LANRITEC.GUI;
using LANRITEC.Import.ExcelAutoShapes.Conversion;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Plugin;
 
using LANRITEC.GUI.Views;



namespace LANRITEC.Import.ExcelAutoShapes.Preferences {
    /// <summary>
    /// Stores the preferences of the Excel shapes import.
    /// </summary>
    public class PreferencesPage : AbstractPreferencePage 
    {
        // Preferences control
        private PreferencesControl control = null;

        // Mirror of preferences
        public PreferencesContainer prefs = new PreferencesContainer();

		/// <summary>
		/// Section name under which every key of this page is kept in the workbench preferences.
		/// </summary>
		private const string ExcelFlowReaderPreferencesSection = "LANRITEC.Import.ExcelAutoShapes.Preferences";

        public PreferencesPage() : base() 
        {
			title = ExcelFlowReaderPlugin.Plugin.GetResourceString("Plugin.Name");
			control = new PreferencesControl(this);
			
			// The control is bound to this prefs instance, which SaveToPreferences later reads
			// back.
			control.SelectedObject = prefs;
        }

        public override Control Control {
            get {
                return control;
            }
        }

        public override void PerformHelp() {
            base.PerformHelp();
        }

        public override void Dispose() {
            control.Dispose();
        }

        protected override void LoadFromPreferences() {

			try
			{
				// Missing keys fall back to the given defaults: IgnoreLegends and CanonicalIDs
				// true, RawAlternativeText and SOX false, Strategy 0 and Location empty.
				Conversion.Preferences.IgnoreLegends = (LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection, "IgnoreLegends", true);
				Conversion.Preferences.FriendlyIDs = (LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection, "CanonicalIDs", true);
				Conversion.Preferences.RawAlternativeText = (LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection, "RawAlternativeText", false);


				// Strategy is stored as an int and cast back to the FlowChartStrategy enum;
				// SaveToPreferences writes it with the matching int cast.
				Conversion.Preferences.Strategy = (Conversion.Preferences.FlowChartStrategy)(LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection, "Strategy", 0);
				Conversion.Preferences.Location = (LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection, "Location", "");
				Conversion.Preferences.UseSOX = (LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection, "SOX", false);

				prefs.IgnoreLegends = Conversion.Preferences.IgnoreLegends;
				prefs.RawAlternativeText = Conversion.Preferences.RawAlternativeText;
				prefs.Strategy = Conversion.Preferences.Strategy;

				prefs.CanonicalIDs = Conversion.Preferences.FriendlyIDs;

				prefs.UseSOX = Conversion.Preferences.UseSOX;
			}
			catch(Exception ex)
			{
				// A failure is only logged; values read before it stay set, and the control is
				// still refreshed from the mirror below.
				LogHelper.Exception(ex);
			}
			
			control.UpdateUI(prefs);  // Transfer
			control.Show();

        }
        

        protected override void SaveToPreferences() {

            try {
                using (new WaitOperation())
				{


					// The mirror is copied into Conversion.Preferences first, because the store
					// writes below take their values from there.
					Conversion.Preferences.FriendlyIDs = prefs.CanonicalIDs;
					Conversion.Preferences.RawAlternativeText = prefs.RawAlternativeText;

					Conversion.Preferences.Strategy = prefs.Strategy;
					Conversion.Preferences.IgnoreLegends = prefs.IgnoreLegends;
					Conversion.Preferences.UseSOX = prefs.UseSOX;

					
					LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences.SetValue(ExcelFlowReaderPreferencesSection, "Location", Conversion.Preferences.Location);
					LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences.SetValue(ExcelFlowReaderPreferencesSection, "IgnoreLegends", Conversion.Preferences.IgnoreLegends);
					LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences.SetValue(ExcelFlowReaderPreferencesSection, "CanonicalIDs", Conversion.Preferences.FriendlyIDs);
					LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences.SetValue(ExcelFlowReaderPreferencesSection, "RawAlternativeText", Conversion.Preferences.RawAlternativeText);

					LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences.SetValue(ExcelFlowReaderPreferencesSection, "Strategy", (int)Conversion.Preferences.Strategy);
					LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences.SetValue(ExcelFlowReaderPreferencesSection, "SOX", Conversion.Preferences.UseSOX);

                }      
			}
            catch (Exception ex) {
                LogHelper.Exception(ex);
            }
        }
        
    }
}
