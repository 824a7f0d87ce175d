/*
 * Exports the selected project node, BPD diagram or measure point to MS-Project when the user runs
 * a menu or toolbar action, after checking licensing. Run first calls DoStuff, which looks for a
 * plain license file and then an authenticated one under the plugin state location, and records
 * the result by setting the shared BaseTheme to Green or White. Run then builds an Exporter for
 * the selection. Only if its options load does it warn about limits when the theme is not Green,
 * and then run the export under a progress dialog. The class also acts as the authentication
 * context that shows the license install form.
 */
#region Using directives

using System;
using System.Drawing;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Office.Interop.MSProject;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.GUI;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Progress;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Views.Registration;
using LANRITEC.GUI.Licensing;

#endregion

namespace LANRITEC.Export.MSProject
{
	/// <summary>
	/// Action delegate for performing an export to MS-Project
	/// </summary>
	public class ExportToMSProject : ObjectActionDelegate, IAuthentificatedLicenseContext
	{
		#region Public constants

		/// <summary>
		/// These parameters are passed with the LICENSE_FILE path to EncryptedLicenseProvider, and
		/// MSProjectPlugin.InstallKey uses the same pair to install a key.
		/// </summary>
		public const string LICENSE_PARAMETERS =
			"<LicenseParameters>" +
			"<RSAKeyValue>" +
			"<Modulus>LICENSE_MODULUS_PLACEHOLDER</Modulus>" +
			"<Exponent>AQAB</Exponent>" +
			"</RSAKeyValue>" +
			"<DesignSignature>DESIGN_SIGNATURE_PLACEHOLDER</DesignSignature>" +
			"<RuntimeSignature>RUNTIME_SIGNATURE_PLACEHOLDER</RuntimeSignature>" +
			"</LicenseParameters>";

		/// <summary>
		/// Identifies the file in which license information is stored, relative
		/// to the plugin state location.
		/// </summary>
		public const string LICENSE_FILE = "LANRITEC.Export.MSProject.lic";

		public const string AUTHENTICATED_LICENSE_PARAMETERS =
			"<AuthenticatedLicenseParameters>" +
			"<EncryptedLicenseParameters>" +
			"<ProductName>MS-Project Bridge</ProductName>" +
			"<RSAKeyValue>" +
			"<Modulus>AUTHENTICATED_LICENSE_MODULUS_PLACEHOLDER</Modulus>" +
			"<Exponent>AQAB</Exponent>" +
			"</RSAKeyValue>" +
			"<DesignSignature>AUTHENTICATED_DESIGN_SIGNATURE_PLACEHOLDER</DesignSignature>" +
			"<RuntimeSignature>AUTHENTICATED_RUNTIME_SIGNATURE_PLACEHOLDER</RuntimeSignature>" +
			"<KeyStrength>8</KeyStrength>" +
			"<ChecksumProductInfo>True</ChecksumProductInfo>" +
			"</EncryptedLicenseParameters>" +
			"<AuthenticationServerURL>http://licensing.example/authentication-service/AuthenticationService.asmx</AuthenticationServerURL>" +
			"<ServerRSAKeyValue>" +
			"<Modulus>SERVER_MODULUS_PLACEHOLDER</Modulus>" +
			"<Exponent>AQAB</Exponent>" +
			"</ServerRSAKeyValue>" +
			"</AuthenticatedLicenseParameters>";

		/// <summary>
		/// This name is relative to the plugin state location, like LICENSE_FILE, and is used both
		/// to read the authenticated license and to install it.
		/// </summary>
		public const string AUTHENTICATED_LICENSE_FILE = "LANRITEC.Export.MSProjectAuthenticated.lic";

		#endregion
		
		/// <summary>
		/// Callers treat a null result as no plain license. MSProjectPlugin.GetInfo then falls back
		/// to the authenticated license.
		/// </summary>
		internal static EncryptedLicense GetEncryptedLicense()
		{

            // The path depends on MSProjectPlugin.Instance, whose getter asserts that the plugin
            // has already been created.
            string LicPath = Path.Combine( MSProjectPlugin.Instance.StateLocation.ToOSString(), LICENSE_FILE );

			EncryptedLicenseProvider theProvidor = new EncryptedLicenseProvider();

			return theProvidor.GetLicense( LICENSE_PARAMETERS, LicPath );
		}

		/// <summary>
		/// MSProjectPlugin.InstallAuthentificatedKey passes this result, which may be null, on to
		/// the install form.
		/// </summary>
		internal static AuthenticatedLicense GetAuthenticatedLicense()
		{
			string LicPath = Path.Combine( MSProjectPlugin.Instance.StateLocation.ToOSString(), AUTHENTICATED_LICENSE_FILE );

			AuthenticatedLicenseProvider theProvidor = new AuthenticatedLicenseProvider();

			return theProvidor.GetLicense( AUTHENTICATED_LICENSE_PARAMETERS , LicPath, true);
		}
		
		//
		//send the selection and the action
		//
		private void DoStuff()
		{
			// Either license is enough. The || skips reading the authenticated file when a plain
			// license is found, and both files are read again on every Run.
			bool isLicFile = GetEncryptedLicense() != null || GetAuthenticatedLicense() != null;
			
			if (!isLicFile)
            {
				// In Demo configuration no activation dialog is offered. The theme is White if the
				// trial has expired or ResourcesPlugin.IsLicensed is true, and Green otherwise.
				if ( TrialMonitor.Configuration() == TrialMonitor.RTCfg.Demo )
				{
					MSProjectPlugin.Instance.BaseTheme = TrialMonitor.IsExpired() || ResourcesPlugin.IsLicensed ? System.Drawing.Color.White : Color.Green;
				}
				else
				{
					// This opens the activation dialog, and success sets Green; cancel or failure
					// sets White, which triggers the limits warning in Run.
					MSProjectPlugin.Instance.BaseTheme = MSProjectPlugin.Instance.InstallAuthentificatedKey( this ) ? Color.Green : System.Drawing.Color.White;
				}
			}
			else
			{
				MSProjectPlugin.Instance.BaseTheme = Color.Green;
			}
		}
		
		#region IAuthentificatedLicenseContext Members

		/// <summary>
		/// Called back by MSProjectPlugin.InstallAuthentificatedKey. A null result from the form
		/// counts as failure there, which leads DoStuff to set White.
		/// </summary>
		public AuthenticatedLicense AuthentificateLicense(string licenseDescription, string licensePath, AuthenticatedLicense licenseToAuthenticate)
		{
			AuthenticatedLicenseInstallForm installForm = new AuthenticatedLicenseInstallForm();
			return installForm.ShowDialog( licenseDescription, licensePath, licenseToAuthenticate );
		}
		#endregion
		


		/// <summary>
		/// called by framework when user clicks pulldown menu command
		/// or presses the toolbar button
		/// </summary>
		public override void Run( IAction action )
		{
			// DoStuff must run before the export, because the BaseTheme it sets is read below to
			// decide whether to show the limits warning.
			DoStuff();

			IStructuredSelection selection = Selection as IStructuredSelection;
			
			Object selObj = selection.FirstElement;
			// Any other selection type, or an empty selection, leaves Run with nothing to do
			// beyond the license check.
			if (selObj != null && (selObj is IProjectNode ||
			                       selObj is BPD_Diagram ||
			                       selObj is BPD_MeasurePoint ))
			{
				#region MSProject specific code, adopted from the original code in use for the Project Plan 'Save' action 
				
				Exporter    theExporter    = new Exporter(selObj);
				
				// When LoadOptions returns false, neither the warning nor the export happens.
				if ( theExporter.LoadOptions() )
				{
					// A theme other than Green means no license was found or activated. The
					// warning text comes from the plugin messages under the key Exporter.Limits,
					// and the export still runs after it is dismissed.
					if ( MSProjectPlugin.Instance.BaseTheme != Color.Green )
					{
						string limitsMessage = MSProjectPlugin.Message.GetString("Exporter.Limits");
						MessageBox.Show(limitsMessage);
					}
					
					#region Only run the export if options were accepted
					ProgressMonitorDialog m = new ProgressMonitorDialog();
					// Exporter.Export is wrapped as a runnable so that the dialog can drive it and
					// report its progress.
					m.Run(false,true,new
					      RunnableWithProgressAdapter(theExporter.Export));
					#endregion
				}
				#endregion

			}

		}
	}
}
