using System;
using System.IO;
using System.Windows.Forms;

namespace LANRITEC.Analysis
{
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Licensing;
	using LANRITEC.Analysis.Core.Reports;
	using Path = System.IO.Path;

	public class AnalysisPlugin : Plugin, IAuthentificatedProductLic
	{
		public const string Identifier = "LANRITEC.Analysis";

		/// <summary>
		/// Message resource manager is used to retrive strings resource for
		/// active language
		/// </summary>
		public const string MessageBaseName = "LANRITEC.Analysis.Messages";

		/// <summary>
		/// Parameters used to validate installed license keys
		/// </summary>
		private const string LicenseParameters = "<LicenseParameters><RSAKeyValue><Modulus>YOUR_LICENSE_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>YOUR_DESIGN_SIGNATURE</DesignSignature><RuntimeSignature>YOUR_RUNTIME_SIGNATURE</RuntimeSignature></LicenseParameters>";

		/// <summary>
		/// Attach logger instance up to analysis can create work only within
		/// the KT_MODELING environment
		/// </summary>
		private static AnalysisPlugin instance;

		/// <summary>
		/// Default object theme for analysis tables -> used by editors to
		/// bound with the global report preferences
		/// </summary>
		private static int defaultTheme;

		public AnalysisPlugin()
		{
			// Only the first plug-in object built becomes the singleton, and later ones are
			// ignored.
			if ( instance == null )
				instance = this;
		}

		/// <summary>
		/// Static Singleton object to hold logger system
		/// </summary>
		public static AnalysisPlugin Instance
		{
			get
			{
				// Calling this before any AnalysisPlugin has been constructed fails the assertion.
				Util.Assert.IsNotNull(instance, "AnalysisPlugin should be initialized when calling Instance.");
				return instance;
			}
		}
		// Same as Instance
		public static AnalysisPlugin Plugin 
		{
			get { return Instance; }
		}

		public override void Startup()
		{
			base.Startup ();

			// Set Message resource base name
			SetMessageBaseName(MessageBaseName);
		}

		/// <summary>
		/// Theme object
		/// <see cref="Core.Reports.ReportTableTheme"/>
		/// </summary>
		public static int DefaultTheme
		{
			get { return defaultTheme; }
			set { defaultTheme = value; }
		}

		public string ProductName 
		{ 
			get 
			{ 
				return Message.GetString("ILic.ProductName");
			} 
		}

		public EncryptedLicense GetInfo()
		{
			// The encrypted licence is tried first, and the authenticated one is used only when it
			// is missing.
			EncryptedLicense encryptedLicense = ReportManager.GetEncryptedLicense();
			if (encryptedLicense == null)
			{
				// try authentificated license
				AuthenticatedLicense authLic = GetAuthentificatedLicInfo ();
				encryptedLicense = (authLic != null ? authLic.EncryptedLicense : null);
			}
			return encryptedLicense;
		}

		public bool InstallKey(string key)
		{
			// Installs the key into Identifier + ".lic" inside the plug-in state location.
			string	description = StateLocation.Append(Identifier + ".lic").ToOSString();
			return EncryptedLicenseProvider.InstallKey (key, description, LicenseParameters);
		}

		public AuthenticatedLicense GetAuthentificatedLicInfo()
		{
			return ReportManager.GetAuthenticatedLicense();
		}
	
		public bool 
		InstallAuthentificatedKey(IAuthentificatedLicenseContext context)
		{
			string	description = Path.Combine(Instance.StateLocation.ToOSString(), Identifier + "Authenticated.lic");
			AuthenticatedLicense lic = ReportManager.GetAuthenticatedLicense();
			// Authentication gets the licence already installed, if any, and success means a
			// non-null licence came back.
			lic = context.AuthentificateLicense("Analysis Plugin (" + Identifier + ".dll)", description, lic);
			return (lic != null);
		}

		// Message
		// Returns the message bundle which is appropriate for the given locale.
		// -> used only by classes that access this helper method
		public static MessageResourceManager Message
		{
			// Only valid once Startup has set the message base name.
			get { return Instance.MessageManager; }
		}

		/// <summary>
		/// Logger facility: write the status information to arpropriate
		/// log (i.e file/doc/html) -> logger is common for Analysis objec family
		/// <param name="status">
		///	Object holding the informations to output to the log file
		///</param>
		/// </summary>
		public static new void Log(IStatus status)
		{
			((LANRITEC.Core.Runtime.Plugin) Instance).Log(status);
		}
	}
}
