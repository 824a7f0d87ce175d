/*
 * Holds the XPDL conversion settings as process-wide static flags and reloads them from the
 * workbench preference store. Load reads each flag from the LANRITEC.XPDL.Preferences section. The
 * preferences page also writes these static properties when it loads or saves, so both paths share
 * this state. Until Load or the page runs, the field initialisers below apply.
 */
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Categories;
using LANRITEC.Metrics;

namespace LANRITEC.XPDL.Conversion
{
	public class Preferences
	{
		public Preferences()
		{
		}

		/// <summary>
		/// Must equal the section name used by the preferences page, so that both read and write
		/// the same stored keys.
		/// </summary>
		const string XPDLPreferencesSection = "LANRITEC.XPDL.Preferences";

		static bool usePersistence = false;
		/// <summary>
		/// Stored under the key CanonicalIDs, not FriendlyIDs, both here and in the preferences
		/// page.
		/// </summary>
		static bool friendlyIDs = true;		
		static bool usemetrics = false;
		static bool usecategories = false;
		static bool externalIds = false;

		static bool ignoreunknownattributes = false;
		static bool ignoreunknownelements = false;
		static bool ignoremissingmandatoryelements = false;
		/// <summary>
		/// Starts false, but Load passes true as its default. After Load with nothing stored, the
		/// flag therefore reads true.
		/// </summary>
		static bool ignoremissingchoice = false;
		static bool ignoreinvalidcollectioncounts = false;
		static bool ignorenamespaces = false;

		/// <summary>
		/// Overwrites every flag from the store, and each key falls back to the last argument when
		/// absent. Some keys differ from their property names: CanonicalIDs feeds FriendlyIDs, and
		/// Persistence feeds UsePersistence.
		/// </summary>
		public static void Load()
		{
			ImportExternalIDs  = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection,"ImportExternalIDs",false);
			FriendlyIDs        = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection,"CanonicalIDs",true);
			UsePersistence     = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "Persistence", false);
			UseMetrics         = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "Metrics", false);
			UseCategories      = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "Categories", false);

			IgnoreInvalidCollectionCounts = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreInvalidCollectionCounts",false);
			IgnoreMissingChoice = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreMissingChoice",true);
			IgnoreMissingMandatoryElements = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreMissingMandatoryElements",false);
			IgnoreNameSpaces = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreNameSpaces",false);
			IgnoreUnknownAttributes = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreUnknownAttributes",false);
			IgnoreUnknownElements = GUIPlugin.Workbench.Preferences.GetValue(XPDLPreferencesSection, "IgnoreUnknownElements",false);
		}

		/// <summary>
		/// These accessors only read or change the static field, with no validation. Nothing
		/// reaches the store until the preferences page saves.
		/// </summary>
		public static bool ImportExternalIDs
		{
			get{ return externalIds;} 
			set{ externalIds = value;}
		}
		public static bool IgnoreUnknownAttributes
		{
			get{ return ignoreunknownattributes;} 
			set{ ignoreunknownattributes = value;}
		}

		public static bool IgnoreUnknownElements
		{
			get{ return ignoreunknownelements;} 
			set{ ignoreunknownelements = value;}
		}

		public static bool IgnoreMissingMandatoryElements
		{
			get{ return ignoremissingmandatoryelements;} 
			set{ ignoremissingmandatoryelements = value;}
		}

		public static bool IgnoreMissingChoice
		{
			get{ return ignoremissingchoice;} 
			set{ ignoremissingchoice = value;}
		}

		public static bool IgnoreInvalidCollectionCounts
		{
			get{ return ignoreinvalidcollectioncounts;} 
			set{ ignoreinvalidcollectioncounts = value;}
		}

		public static bool IgnoreNameSpaces
		{
			get{ return ignorenamespaces;} 
			set{ ignorenamespaces = value;}
		}

		public static bool UseCategories
		{
			get{return usecategories;} 
			set{usecategories = value;}
		}

		public static bool UseMetrics
		{
			get{return usemetrics;} 
			set{usemetrics = value;}
		}

		public static bool UsePersistence
		{
			get{return usePersistence;} 
			set{usePersistence = value;}
		}

		public static bool FriendlyIDs
		{
			get{return friendlyIDs;} 
			set{friendlyIDs = value;}
		}
		
	}
}
