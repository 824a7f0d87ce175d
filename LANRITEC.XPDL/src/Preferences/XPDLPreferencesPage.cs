/*
 * Provides the workbench preference page for XPDL conversion settings, shown in an
 * XPDLPreferencesControl bound to a PreferencesContainer. LoadFromPreferences reads each setting
 * from the workbench store and writes it into both Conversion.Preferences and the container, then
 * refreshes and shows the control. SaveToPreferences runs the other way: container values are
 * copied to Conversion.Preferences first, then the store is written from those static values.
 * After a save or a load without errors, all three hold the same values.
 */
using System;
using System.Windows.Forms;

using LANRITEC.GUI;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Plugin;

using LANRITEC.Util;

namespace LANRITEC.XPDL.Preferences
{
	public class XPDLPreferencesPage : AbstractPreferencePage
	{
		/// <summary>
		/// Must stay equal to the section constant in Conversion.Preferences, since both read the
		/// same keys.
		/// </summary>
		const string XPDLPreferencesSection = "LANRITEC.XPDL.Preferences";

		XPDLPreferencesControl control = null;

		/// <summary>
		/// The control edits this object; SaveToPreferences reads from it and LoadFromPreferences
		/// fills it.
		/// </summary>
		public PreferencesContainer prefs = new PreferencesContainer();

		/// <summary>
		/// The control receives the page itself and shows prefs as its selected object. The field
		/// initialiser has already created prefs by the time this runs.
		/// </summary>
		public XPDLPreferencesPage()
		{
			title = XPDLPlugin.Plugin.GetResourceString("Plugin.Name");
			control = new XPDLPreferencesControl(this);
			control.SelectedObject = prefs;
		}

		public override  Control Control 
		{
			get { return control; }
		}

		public override void PerformHelp()
		{
			base.PerformHelp ();
		}

		/// <summary>
		/// Releases the control created in the constructor.
		/// </summary>
		public override void Dispose()
		{
			control.Dispose();
		}

		protected override void LoadFromPreferences()
		{
			try
			{
				// Each line is a chained assignment: the stored value, or the default given, goes
				// first to the static setting and then to the container. Key CanonicalIDs fills
				// both FriendlyIDs and prefs.CanonicalIDs. IgnoreMissingChoice defaults to true,
				// as in Conversion.Preferences.Load.
				prefs.ImportExternalIDs        = Conversion.Preferences.ImportExternalIDs          = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection,"ImportExternalIDs",false);
				prefs.CanonicalIDs             = Conversion.Preferences.FriendlyIDs                = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection,"CanonicalIDs",true);
				prefs.Persistence              = Conversion.Preferences.UsePersistence             = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "Persistence", false);
				prefs.Metrics                  = Conversion.Preferences.UseMetrics                 = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "Metrics", false);
				prefs.Categories               = Conversion.Preferences.UseCategories              = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "Categories", false);

				prefs.IgnoreInvalidCollectionCounts	= Conversion.Preferences.IgnoreInvalidCollectionCounts	= GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreInvalidCollectionCounts",false);
				prefs.IgnoreMissingChoice			= Conversion.Preferences.IgnoreMissingChoice			= GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreMissingChoice",true);
				prefs.IgnoreMissingMandatoryElements= Conversion.Preferences.IgnoreMissingMandatoryElements = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreMissingMandatoryElements",false);
				prefs.IgnoreNameSpaces				= Conversion.Preferences.IgnoreNameSpaces				= GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreNameSpaces",false);
				prefs.IgnoreUnknownAttributes		= Conversion.Preferences.IgnoreUnknownAttributes		= GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreUnknownAttributes",false);
				prefs.IgnoreUnknownElements			= Conversion.Preferences.IgnoreUnknownElements			= GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreUnknownElements",false);
			}
			catch(Exception e)
			{
				// If a read throws, settings read before it keep their new values and the rest
				// keep their old ones. The error is only logged.
				Conversion.LogHelper.Exception(e);
			}
			// Runs even after a failed read, so the control shows whatever prefs holds at that
			// point.
			control.UpdateUI(prefs);
			control.Show();
		}

		protected override void SaveToPreferences()
		{
			// The wait indicator is released when the block ends, after every value is written.
			using(new WaitOperation())
			{
				// The static settings are updated before the store, so the SetValue calls below
				// write exactly the values just copied.
				Conversion.Preferences.FriendlyIDs  = prefs.CanonicalIDs;           
				Conversion.Preferences.UsePersistence		= prefs.Persistence;
				Conversion.Preferences.UseMetrics			= prefs.Metrics;
				Conversion.Preferences.UseCategories		= prefs.Categories;

				Conversion.Preferences.ImportExternalIDs	= prefs.ImportExternalIDs;
				Conversion.Preferences.IgnoreInvalidCollectionCounts =prefs.IgnoreInvalidCollectionCounts;
				Conversion.Preferences.IgnoreMissingChoice = prefs.IgnoreMissingChoice;
				Conversion.Preferences.IgnoreMissingMandatoryElements=prefs.IgnoreMissingMandatoryElements;
				Conversion.Preferences.IgnoreNameSpaces = prefs.IgnoreNameSpaces;
				Conversion.Preferences.IgnoreUnknownAttributes = prefs.IgnoreUnknownAttributes;
				Conversion.Preferences.IgnoreUnknownElements = prefs.IgnoreUnknownElements;

				// These keys match those read in LoadFromPreferences and in
				// Conversion.Preferences.Load; renaming one means changing all three places.
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection,"IgnoreInvalidCollectionCounts",Conversion.Preferences.IgnoreInvalidCollectionCounts);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection,"IgnoreMissingChoice",Conversion.Preferences.IgnoreMissingChoice);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection,"IgnoreMissingMandatoryElements",Conversion.Preferences.IgnoreMissingMandatoryElements);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection,"IgnoreNameSpaces",Conversion.Preferences.IgnoreNameSpaces);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection,"IgnoreUnknownAttributes",Conversion.Preferences.IgnoreUnknownAttributes);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection,"IgnoreUnknownElements",Conversion.Preferences.IgnoreUnknownElements);

				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection,"ImportExternalIDs",Conversion.Preferences.ImportExternalIDs);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection, "CanonicalIDs", Conversion.Preferences.FriendlyIDs);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection, "Persistence",Conversion.Preferences.UsePersistence);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection, "Metrics",Conversion.Preferences.UseMetrics);
				GUIPlugin.Workbench.Preferences.SetValue(XPDLPreferencesSection, "Categories",Conversion.Preferences.UseCategories);
			}
		}
	}

}
