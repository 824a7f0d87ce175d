using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Log
{
	/// <summary>
	/// LogViewSettings
	/// </summary>
	public sealed class LogViewSettings
	{
		static IPreferences preferences = null; // Storage

		private static readonly string preferencesFileName = "LogViewPreferences.xml";
		/// <summary>
		/// Resolved once, when the class is first touched, which requires the platform and plugin
		/// to be available by then.
		/// </summary>
		private static readonly string preferencePath = Platform.GetPluginStateLocation(LogPlugin.Plugin).Append(preferencesFileName).ToOSString();

		/// <summary>
		/// Log preferences
		/// </summary>
		public static IPreferences LogPreferences
		{
			get
			{
				// The preferences are created lazily on first use. There is no lock, so two
				// threads arriving at once could each create an instance.
				if (preferences == null)
				{
					// Create
					preferences = new XMLPreferences(preferencePath);
				}
				return preferences;
			}
		}

		/// <summary>
		/// The section in preferences
		/// </summary>
		public const string sectionFilters = "logFilters";

		/// <summary>
		/// Clicked ok or cancel.
		/// </summary>
		public const string logOK = "ok";

		/// <summary>
		/// Clicked ok or cancel.
		/// </summary>
		public const string logCancel = "cancel";

		/// <summary>
		/// Value name for warnings.
		/// </summary>
		public const string logWarnings = "warnings";

		/// <summary>
		/// Value name for errors.
		/// </summary>
		public const string logErrors = "errors";

		/// <summary>
		/// Value name for information.
		/// </summary>
		public const string logInfo = "info";

		/// <summary>
		/// Value name for the entry limit.
		/// </summary>
		public const string logLimit = "limit";

		/// <summary>
		/// Value name for using the entry limit.
		/// </summary>
		public const string logUseLimit = "useLimit";

		/// <summary>
		/// Value name for showing all log entries, not just this session.
		/// </summary>
		public const string logShowAllSessions = "allSessions";

		/// <summary>
		/// Show warnings.
		/// </summary>
		public static bool ShowWarnings
		{
			get
			{
				// All filter flags default to true, so every severity is shown until it is turned
				// off.
				return LogPreferences.GetValue(sectionFilters, logWarnings, true);
			}
			set
			{
				LogPreferences.SetValue(sectionFilters, logWarnings, value);
			}
		}

		/// <summary>
		/// Show entries of severity error.
		/// </summary>
		public static bool ShowErrors
		{
			get
			{
				return LogPreferences.GetValue(sectionFilters, logErrors, true);
			}
			set
			{
				LogPreferences.SetValue(sectionFilters, logErrors, value);
			}
		}

		/// <summary>
		/// Show informational entries.
		/// </summary>
		public static bool ShowInfo
		{
			get
			{
				return LogPreferences.GetValue(sectionFilters, logInfo, true);
			}
			set
			{
				LogPreferences.SetValue(sectionFilters, logInfo, value);
			}
		}

		/// <summary>
		/// Maximum number of entries.
		/// </summary>
		public static int LogLimit
		{
			get
			{
				// Defaults to 30 entries when nothing is stored; it only applies while UseLogLimit
				// is true.
				return LogPreferences.GetValue(sectionFilters, logLimit, 30);
			}
			set
			{
				LogPreferences.SetValue(sectionFilters, logLimit, value);
			}
		}

		/// <summary>
		/// Use the entry limit.
		/// </summary>
		public static bool UseLogLimit
		{
			get
			{
				return LogPreferences.GetValue(sectionFilters, logUseLimit, true);
			}
			set
			{
				LogPreferences.SetValue(sectionFilters, logUseLimit, value);
			}
		}

		/// <summary>
		/// Show entries of all sessions.
		/// </summary>
		public static bool ShowAllSessions
		{
			get
			{
				// Off by default, so only the current session is shown.
				return LogPreferences.GetValue(sectionFilters, logShowAllSessions, false);
			}
			set
			{
				LogPreferences.SetValue(sectionFilters, logShowAllSessions, value);
			}
		}

		/// <summary>
		/// The section in preferences
		/// </summary>
		public const string sectionBehaviour = "logBehaviour";

		/// <summary>
		/// Storage name for show log view on information.
		/// </summary>
		public const string logActivate = "activate";

		/// <summary>
		/// Storage name for show entry on double click.
		/// </summary>
		public const string logShowDetails = "showDetails";
	}
}
