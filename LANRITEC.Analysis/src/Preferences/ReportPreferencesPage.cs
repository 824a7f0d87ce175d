/*
 * Preference page that lets the user edit report display settings and keeps them in the workbench
 * preferences under one section. The constructor creates a PreferencesContainer with defaults and
 * hands it to the page's control. LoadFromPreferences copies stored strings into that container
 * and refreshes the control, and SaveToPreferences writes every setting back. Colors are stored by
 * Color.Name and fonts as FontConverter text, and ColorFromName turns a stored color name back
 * into a Color.
 */
using System;
using System.Text;

using LANRITEC.GUI;

using LANRITEC.GUI.Plugin;
using System.Windows.Forms;
using LANRITEC.Core.Runtime.Preferences;

namespace LANRITEC.Analysis.Core.Preferences
{
    public class ReportPreferencesPage : AbstractPreferencePage
    {
        #region ----IPreferencePage stuff----

        /// <summary>
        /// Section under which every report setting is stored. Load and save must use the same key
        /// names within it.
        /// </summary>
        const string ReportPreferencesSection = "LANRITEC.Analysis.Core.Preferences";

        ReportPreferencesControl control = null;

        /// <summary>
        /// The settings instance this page fills from storage, shows in its control and saves from.
        /// </summary>
        public PreferencesContainer prefs = new PreferencesContainer();

        public ReportPreferencesPage()
        {
            title = AnalysisPlugin.Message.GetString ("ReportPreferences.Name");
            // The control gets the container to edit, so until LoadFromPreferences runs it shows
            // the built-in defaults.
            control = new ReportPreferencesControl(this);
            control.SelectedObject = prefs;                        
        }

        public override Control Control
        {		
            get	{ return control; }
        }

        public override void PerformHelp()
        {
            base.PerformHelp();
        }

        public override void  Dispose()
        {
            control.Dispose();
        }

        #endregion

        // loading and saving stuff

        protected override void LoadFromPreferences()
        {
            // All keys are read inside one try block. If a read or conversion throws, the keys
            // after it are skipped and keep the values they had, and the control is still updated
            // and shown.
            try
            {
                string val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "HeaderRowHeight");
                // A null or empty value leaves the container's default in place.
                if (val != "" && val != null) prefs.HeaderRowHeight = Convert.ToInt32(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "HeaderCellColor");
                // Colors round-trip through Color.Name; a custom color's name is its ARGB value in
                // hex, which ColorFromName reads back.
                if (val != "" && val != null) prefs.HeaderCellColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "PoolBreakColor");
                if (val != "" && val != null) prefs.PoolBreakColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "LaneBreakColor");
                if (val != "" && val != null) prefs.LaneBreakColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "DiagramBreakColor");
                if (val != "" && val != null) prefs.DiagramBreakColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "WrapHeaderCellText");
                // Convert.ToBoolean accepts True or False in any letter case. Any other text
                // throws and ends the loading.
                if (val != "" && val != null) prefs.WrapHeaderCellText = Convert.ToBoolean(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "CellFontColor");
                if (val != "" && val != null) prefs.CellFontColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "HeaderFontColor");
                if (val != "" && val != null) prefs.HeaderFontColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "HeaderFont");
                System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
                // Fonts are checked only for null. FontConverter parses the string back from the
                // form written in SaveToPreferences.
                if (val != null)  prefs.HeaderFont = (System.Drawing.Font)fc.ConvertFromString(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "CellFont");
                if (val != null) prefs.CellFont = (System.Drawing.Font)fc.ConvertFromString(val);

                

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "TotalsFont");
                if (val != null) prefs.TotalsFont = (System.Drawing.Font)fc.ConvertFromString(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "SubTotalsFont");
                if (val != null) prefs.SubTotalsFont = (System.Drawing.Font)fc.ConvertFromString(val);


                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "SubTotalsColor");
                if (val != "" && val != null) prefs.SubTotalsColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "SubTotalsFontColor");
                if (val != "" && val != null) prefs.SubTotalsFontColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "TotalsColor");
                if (val != "" && val != null) prefs.TotalsColor = ColorFromName(val);

                val = (string)GUIPlugin.Workbench.Preferences.GetValue(ReportPreferencesSection, "TotalsFontColor");
                if (val != "" && val != null) prefs.TotalsFontColor = ColorFromName(val);
            }
            catch (Exception)
            {
            } 

            // This runs after the try block, so the control shows whatever was loaded, even after
            // a failed read.
            control.UpdateUI(prefs);
            control.Show();
        }

        /// <summary>
        /// A known name such as Wheat returns that color. Any other name is tried as a hexadecimal
        /// ARGB value: ff808080 parses to the int bit pattern with alpha 255 and red, green and
        /// blue each 128, giving an opaque gray. A name that is neither comes back from
        /// Color.FromName as an unknown color with all components zero.
        /// </summary>
        internal static System.Drawing.Color ColorFromName(string name)
        {
            System.Drawing.Color c = System.Drawing.Color.FromName(name);
            int argb;
            if (!c.IsKnownColor && int.TryParse(name, System.Globalization.NumberStyles.HexNumber, null, out argb))
                return System.Drawing.Color.FromArgb(argb);
            return c;
        }

        protected override void SaveToPreferences()
        {
            try
            {
                // One converter serves all four fonts. ConvertToString produces the text form that
                // LoadFromPreferences parses back.
                System.Drawing.FontConverter fc = new System.Drawing.FontConverter();

                // Each SetValue stands alone, so keys written before an exception stay saved while
                // the rest keep their previous stored values.
                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "CellFontColor", prefs.CellFontColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "HeaderFontColor", prefs.HeaderFontColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "HeaderFont", fc.ConvertToString(prefs.HeaderFont));

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "CellFont", fc.ConvertToString(prefs.CellFont));

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "HeaderRowHeight", prefs.HeaderRowHeight);
                
                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "HeaderCellColor", prefs.HeaderCellColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "PoolBreakColor", prefs.PoolBreakColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "LaneBreakColor", prefs.LaneBreakColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "WrapHeaderCellText", prefs.WrapHeaderCellText);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "DiagramBreakColor", prefs.DiagramBreakColor.Name);


                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "SubTotalsColor", prefs.SubTotalsColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "SubTotalsFontColor", prefs.SubTotalsFontColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "SubTotalsFont", fc.ConvertToString(prefs.SubTotalsFont));

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "TotalsColor", prefs.TotalsColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "TotalsFontColor", prefs.TotalsFontColor.Name);

                GUIPlugin.Workbench.Preferences.SetValue(ReportPreferencesSection, "TotalsFont", fc.ConvertToString(prefs.TotalsFont));
            }
            catch (Exception)
            {
                ; // ignore any errors
            }
        }
    }
}
