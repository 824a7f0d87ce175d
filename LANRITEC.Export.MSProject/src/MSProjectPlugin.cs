using System.Drawing;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.Export.MSProject;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Export.MSProject
{
	/// <summary>
	/// Plugin class for the MS-Project export plugin.
	/// </summary>
	public sealed class MSProjectPlugin : Plugin, IAuthentificatedProductLic
	{
		public const string Identifier = "LANRITEC.Export.MSProject";
		public const string MessageBaseName = "LANRITEC.Export.MSProject.Messages";
		
		#region Constructors

		/// <summary>
		/// Constructor create the plugin instance.
		/// </summary>
		public MSProjectPlugin() : base()
		{
			// Only one instance may ever be created, because the static instance field is never
			// cleared.
			Util.Assert.IsValid(instance == null, "Cannot create multiple instances of the MSProjectPlugin class.");
			instance = this;
		}

		/// <summary>
		/// Returns the shared plugin instance.
		/// </summary>
		public static MSProjectPlugin Instance
		{
			get
			{
				// This asserts if accessed before the constructor has run, and Message and the
				// license helpers all go through here.
				Util.Assert.IsNotNull(instance, "The MSProjectPlugin instance is not initialized.");
				return instance;
			}
		}
		
		public Color BaseTheme
		{
			get { return defaultTheme; }
			// Green marks licensed or trial-valid use; any other color makes Run show the limits
			// message before exporting.
			set
			{
				defaultTheme = value;
			}
		}

		private Color defaultTheme = Color.White;
		
		#endregion

		#region Plugin methods

		/// <summary>
		/// The plugin startup method.
		/// Invoked by the framework.
		/// </summary>
		public override void Startup()
		{
			base.Startup ();

			// registers the message file for the plugin
			SetMessageBaseName(MessageBaseName);
		}

		/// <summary>
		/// The global MSProjectPlugin instance.
		/// </summary>
		private static MSProjectPlugin instance = null;
		#endregion

		#region Public class properties

		/// <summary>
		/// Returns the central message manager, to capuse access to translatable messages.
		/// </summary>
		public static MessageResourceManager Message
		{
			get
			{
				return Instance.MessageManager;
			}
		}

		#endregion

		#region Licensing Implementation

		/// <summary>
		/// The product name used by the licensing framework.
		/// </summary>
		public string ProductName 
		{
			get 
			{ 
				// Message needs Startup to have set the message base name first, or this lookup
				// cannot resolve.
				return Message.GetString("ILic.ProductName");
			}
		}

		/// <summary>
		/// Returns the installed license, falling back to the
		/// authenticated license if no plain license is installed.
		/// </summary>

		public EncryptedLicense GetInfo() 
		{
			// The plain license file takes precedence, and the authenticated license is read only
			// when no plain license is found.
			EncryptedLicense EncLic = ExportToMSProject.GetEncryptedLicense();
			
			if ( EncLic == null )
			{
				AuthenticatedLicense AuthLic = GetAuthentificatedLicInfo();
				if ( AuthLic != null )
				{
					EncLic = AuthLic.EncryptedLicense;
				}
			}
			
			// This returns null when neither license file yields a license.
			return EncLic;
		}


		/// <summary>
		/// Installs a license key in the plugin state location.
		/// </summary>

		public bool InstallKey( string key )
		{
			// The file is written under the plugin state location, the same path that
			// GetEncryptedLicense reads from.
			string LicPath = StateLocation.Append( ExportToMSProject.LICENSE_FILE ).ToOSString();
			
			return EncryptedLicenseProvider.InstallKey( key, LicPath, ExportToMSProject.LICENSE_PARAMETERS );
		}

		#endregion
		
		#region IAuthentificatedProductLic Members
		
		public AuthenticatedLicense GetAuthentificatedLicInfo()
		{
			return ExportToMSProject.GetAuthenticatedLicense();
		}

		public bool InstallAuthentificatedKey(IAuthentificatedLicenseContext context)
		{
			// The path must match the one GetAuthenticatedLicense reads, so that a license
			// installed here is found on the next check.
			string authentificatedLicensePath = System.IO.Path.Combine( Instance.StateLocation.ToOSString(), ExportToMSProject.AUTHENTICATED_LICENSE_FILE );
			AuthenticatedLicense authenticatedLic = ExportToMSProject.GetAuthenticatedLicense();
			// The license already on disk, which may be null, is passed so that the install dialog
			// can re-authenticate it rather than begin from nothing.
			authenticatedLic = context.AuthentificateLicense( "Obdevo MSProject plugin (LANRITEC.Export.MSProject)", authentificatedLicensePath, authenticatedLic );
			return authenticatedLic != null;
		}
		
		#endregion
	}
}
