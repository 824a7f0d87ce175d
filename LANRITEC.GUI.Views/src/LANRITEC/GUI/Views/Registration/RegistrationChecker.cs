using System;
using System.Configuration;
using System.Diagnostics;
using System.Security;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.Core.Resources;

using System.Text;
using System.Resources;
using System.IO;
using System.Reflection;
using System.Configuration.Assemblies;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices.Expando;


namespace LANRITEC.GUI.Views.Registration
{
	/// <summary>
	/// The class is a helper for views registration. 
	/// </summary>
	public class TrialMonitor
	{

		// enum to denote the installation configuration of this plugin
		// TrialMonitor.C - Commercial plugin with evaluation license
		//       .H - Home plugin, will just run a silent check for IsLicensed property
		//       .O - Open, no monitoring
		//       .Demo - Demo installation (the MS Project export compares with it)
		//       .Trial - Trial installation (the analysis reports compare with it)
		public enum RTCfg { H, C, O, Demo, Trial };
		
		/// <summary>
		/// Constructor
		/// </summary>
		public TrialMonitor()
		{
		}

		/// <summary>
		/// Determine configuration of this instance
		/// </summary>
		/// <returns></returns>
		public static RTCfg Configuration()
		{
			// Always commercial, so the home and open branches elsewhere never run.
			return RTCfg.C;
		}

		/// <summary>
		/// Determines whether the trial or unregisterd prompt has expired
		/// </summary>
		/// <returns>boolean</returns>
		public static bool IsExpired()
		{
			bool expired			= false;
			if (!ResourcesPlugin.IsLicensed)
			{
				EvaluationMonitor monitor = null;
				// The trial allows 28 days. Day 29 counts as expired.
				int evalDays				= 28;
				if (Configuration() == RTCfg.C)
					monitor = new EvaluationMonitor( "ResourcesPlugin_COMMERCIAL" );
				else if (Configuration() == RTCfg.H)
					monitor = new EvaluationMonitor( "ResourcesPlugin_HOME" );

				// A missing monitor, a trial past 28 days, or an invalid monitor state all count
				// as expired. A licensed install is never expired.
				if (monitor == null || monitor.DaysInUse > evalDays  || monitor.Invalid)
					expired = true;
				else
					expired = false;
			}
			return expired;
		}
	}

	/// <summary>
	/// This class is used to determine the registration status of a user
	/// before allowing them to use certain plug-ins.
	/// </summary>
	public class RegistrationChecker
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RegistrationChecker()
		{
		}

		/// <summary>
		/// Check registration status of the user
		/// </summary>
		public static void Check()
		{
			// Check for registeration
			if (TrialMonitor.Configuration() == TrialMonitor.RTCfg.C)
			{			
				// The license info is fetched, but the decision below uses only IsLicensed.
				EncryptedLicense licInfo		= ResourcesPlugin.Plugin.GetInfo();
				if (!ResourcesPlugin.IsLicensed )
				{
					//silent monitor
					int evalDays				= 28;
					EvaluationMonitor monitor = new EvaluationMonitor( "ResourcesPlugin_COMMERCIAL" );
					// The user is only warned here. Nothing is blocked.
					if (monitor.DaysInUse > evalDays || monitor.Invalid)
						// show evaluation expired message
						MessageBox.Show( ResourcesPlugin.Message.GetString( "Eval.Expired.Msg" ), ResourcesPlugin.Message.GetString( "Eval.Expired.Caption" ) );
				} 
			}
			else
			{
				if (TrialMonitor.Configuration() != TrialMonitor.RTCfg.H)
				{
					// This branch has no effect when the file is missing.
					if (! IsolatedRegistration.CheckForFile() && !ResourcesPlugin.IsLicensed)
					{
					}
				}
			}
		}
	}

	/// <summary>
	/// Used to store and check for a sepearte file in isolated
	/// storage that tells whether the registration has been done
	/// </summary>
	public class IsolatedRegistration
	{
	const string ISOLATED_FILE_NAME = "ObdevoReg.txt";

	public IsolatedRegistration() {}
	//Checks whether the registration file exists
	public static bool CheckForFile()
	{
			
		//included for ease of use during development,
		//no need to delete the isolated files every time
		//the application is run for testing purposes.
		string[] commandLine = Platform.CommandLineArgs;
		// Any argument containing "noRegister" counts as already registered.
		foreach(string cargs in commandLine)
			if (cargs.IndexOf("noRegister") >= 0)
				return true;

		  // Gets the app-specific isolated store for the user. 
		IsolatedStorageFile storeAppUser = IsolatedStorageFile.GetStore
			(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null,null);

		// Gets any files in the store that were put there by 
		// the assembly on behalf of any user with the specified 
		// name.
		string[] files = 
			storeAppUser.GetFileNames(ISOLATED_FILE_NAME);

		// The file counts as present only on an exact name match.
		foreach (string file in files)
			// Checks for the existence of your file in the user´s
			// app-specific isolated store. 
			if (file == ISOLATED_FILE_NAME) 
			{
				// regFile Exists
				return true;
			}
	
		return false;
	}

	//Creates the registration file with the current date
	public static bool MakeRegoFile()
	{
		IsolatedStorageFile storeAppUser = IsolatedStorageFile.GetStore
			(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null,null);

		// FileMode.Create overwrites an existing file, so only the latest date is kept.
		IsolatedStorageFileStream input =
			new IsolatedStorageFileStream(ISOLATED_FILE_NAME,
			FileMode.Create,
			storeAppUser);

		StreamWriter output = new StreamWriter(input);
						
		//Write the time
		output.WriteLine(DateTime.Now.ToShortDateString());
		output.Close();
		return true;
	}

	public static bool UpdateRegoFile()
	{
		IsolatedStorageFile storeAppUser = 
			IsolatedStorageFile.GetStore(IsolatedStorageScope.User | 
			IsolatedStorageScope.Assembly, null,null);

		// FileMode.Open throws if the file does not exist. Lines are only echoed to debug output,
		// and the file is not changed.
		IsolatedStorageFileStream input =
			new IsolatedStorageFileStream(ISOLATED_FILE_NAME,
			FileMode.Open,
			storeAppUser);
		StreamReader output = new StreamReader(input);
		string line = null;
		while ((line = output.ReadLine()) != null)
		{
			Debug.WriteLine(line);
		}
		output.Close();
		return true;
	}




	}
}
