/*
 * Holds the import settings in static fields, so IDHelper.Id and ToBPMN read one shared copy. Load
 * fills them from the workbench preferences under one section key, and ToBPMN calls it again
 * before each workbook. The constructor calls Load too and swallows any exception, so the field
 * initializers stay as defaults.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Resources.Workspace;
using System.Windows.Forms;


using LANRITEC.Util;


using LANRITEC.Import.ExcelAutoShapes.Preferences;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
    /// <summary>
    /// Contains the EFR workbench preferences
    /// </summary>
    public class Preferences
    {
        private static bool useRawAlternativeText = false;
        private static bool friendlyIDs = true;
        private static FlowChartStrategy strategy = FlowChartStrategy.AutoShapeType_msoShapeFlowchart;
        private static bool ignorelegends = false;
        private static string location = "";
        private static bool useSOX = false;
        /// <summary>
        /// Load casts the stored int, so 0 gives AutoShapeType_msoShapeFlowchart and 1 gives ABeam.
        /// </summary>
        public enum FlowChartStrategy
        {
            AutoShapeType_msoShapeFlowchart,
            ABeam
        }

        // preferences keys
        private const string ExcelFlowReaderPreferencesSection = "LANRITEC.Import.ExcelAutoShapes.Preferences";

        public Preferences()
        {
			// Load sets the fields one at a time, so if a read throws partway, the earlier
			// settings keep their loaded values and the later ones keep their defaults.
			try
			{
				Load();
			}
			catch(Exception)
			{
                // Assume missing preferences
			}
        }

		public static void Load()
		{
			IgnoreLegends = (GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection,"IgnoreLegends",true);
			// Read from the "CanonicalIDs" key; IDHelper.Id uses it to choose canonical names over
			// raw IDs.
			FriendlyIDs = (GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection,"CanonicalIDs",true);
			RawAlternativeText = (GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection, "RawAlternativeText", false);

			Strategy = (FlowChartStrategy)(GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection,"Strategy",0);  

			UseSOX = (GUIPlugin.Workbench.Preferences as IReadOnlyPreferences).GetValue(ExcelFlowReaderPreferencesSection,"SOX",false);
		}
        /*
         * Public Members
         */
        public static FlowChartStrategy Strategy { get { return strategy; } set { strategy = value; } }

        public static bool IgnoreLegends { get { return ignorelegends; } set { ignorelegends = value; } }
        public static bool UseSOX { get { return useSOX; } set { useSOX = value; } }

        /// <summary>
        /// Load does not read Location, so it changes only through this setter.
        /// </summary>
        public static string Location { get {return location;} set{location = value;} }

		public static bool RawAlternativeText { get { return useRawAlternativeText; } set { useRawAlternativeText = value; } }

		public static bool FriendlyIDs { get { return friendlyIDs; } set { friendlyIDs = value; } }
    }
   
}
