/*
 * Holds fixed default values for project settings, covering web, SMTP and database servers,
 * application and attachment locations, languages and authentication mode, as compile-time
 * constants with no logic.
 */
namespace IXTADOR.AF.Utils.AFObjects
{
	#region References
	#endregion

	/// <summary>
	/// Constants related to project settings.
	/// </summary>
	public class ProjectSettingsConstants
	{
		/// <summary>
		/// Being public const fields, these values are copied into each assembly that reads them
		/// when that assembly is compiled, so a changed value reaches other assemblies only after
		/// they are rebuilt.
		/// </summary>
		public const string WebServerName = "(localhost)";
		public const string WebServerProtocol = "";
		public const string WebServerNameInternet = "";
		public const string WebServerProtocolInternet = "";
		public const int SessionTimeout = 24;
		public const string SMTPServerName = "(localhost)";
		public const bool RunOnSMTPFailure = false;
		public const string DatabaseServerName = "(local)";
		public const int DatabaseServerType = 1;
		public const int DatabaseAuthenticationMode = -1;
		public const string DatabaseLoginName = "";
		public const string DatabasePassword = "";
		public const string DatabaseName = "";
		public const string ApplicationName = "";
		public const string ApplicationNameIntegrated = "";
		public const string ApplicationLocation = "";
		public const string InProgressAttachmentsWebFolder = "";
		public const string InProgressAttachmentsLocation = "";
		public const string ArchivedAttachmentsWebFolder = "";
		public const string ArchivedAttachmentsLocation = "";
		public const string CustomPage = "";
		public const string CustomInitialization = "";
		public const int EngineLanguage = -1;
		public const int LoginPageLanguage = -1;
		public const string RobotId = "";
		/// <summary>
		/// Unlike the other numeric settings this one is a double, so it can hold a fractional
		/// value.
		/// </summary>
		public const double CheckDbInterval = 0;
		public const bool ShowUserIdForSearch = false;
		public const int AuthenticationMode = 1;
	}
}
