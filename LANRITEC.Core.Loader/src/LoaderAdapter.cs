using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;

namespace LANRITEC.Core.Loader
{
#region Public Enums
public enum PlatformReturnCodes
{
   ExitOK = 0,
   /// <summary>
   /// Run repeats the platform sequence while this value comes back; every other code ends the
   /// loop.
   /// </summary>
   ExitRestart = 23
}
#endregion

/// <summary>
/// Derives from MarshalByRefObject so calls from another application domain go through a proxy to
/// this instance.
/// </summary>
public sealed class LoaderAdapter : MarshalByRefObject
{
   const string PI_RUNTIME          = "LANRITEC.Core.Runtime";   
   const string PF_PLUGINS          = "Plugins";
   
   const string AS_RUNTIME_BASE     = "LANRITEC.Core.Runtime";
   const string AS_RUNTIME          = AS_RUNTIME_BASE + ".dll";
   const string CN_PLATFORM         = "LANRITEC.Core.Runtime.Impl.InternalPlatform";
   
   const string CL_PLUGIN_PATH      =  "-pluginPath";
   const string CL_APPLICATION      =  "-application";

   #region FIELDS
   string[] pluginPaths       = null;
   string[] passThruArgs      = null;

	string   applicationName   = null;
   string   runtimeCodeBase   = null;
   #endregion FIELDS
   
   #region CONSTRUCTORS
   public LoaderAdapter()
   {
   }

   public LoaderAdapter(string applicationName, string[] pluginPaths)
   {
      this.applicationName = applicationName;

      this.pluginPaths = new string[pluginPaths.Length];
      Array.Copy(pluginPaths, this.pluginPaths, pluginPaths.Length);
   }
   #endregion CONSTRUCTORS
   
   #region PUBLIC METHODS
	/// <summary>
	/// Sets up the necessary components and runs the internal platform.
	/// Within the run method we keep track of the return code from
	/// the platform run.  If that code is ExitRestart, which means restart, we
	/// keep looping
	/// </summary>
	/// <returns>int</returns>
	public int Run(string aName, string[] pPaths, string[] pThruArgs)
	{
      // Copies are required here because when the loader app domain gets
      // unloaded, the strings that are passed in will no longer be
      // accessible.
      applicationName = aName;

		// Run replaces the paths from the constructor, so the search always uses the ones given
		// here.
		pluginPaths = new string[pPaths.Length];
		Array.Copy(pPaths, pluginPaths, pPaths.Length);

		passThruArgs = new string[pThruArgs.Length];
		Array.Copy(pThruArgs, passThruArgs, pThruArgs.Length);
		
		// Get the runtime plugin's code base.		
		runtimeCodeBase = GetRuntimeCodeBase();		
		
		// If the code base string equals null, then we could not locate
		// the runtime plugin.  Let the user know and return -1, which means
		// to force a full shut down.
		if (null == runtimeCodeBase)
		{
			Trace.Assert(false, "Loader error: Could not locate runtime plugin.\n");
			return -1;
		}

		// Starts at -1 so that a first pass that throws ends the loop and returns -1 to the
		// caller.
		int platformRC = -1;

		// loop until fully shutdown.
		do
		{
			try
			{
				platformRC = RunPlatform(passThruArgs);
			}
			catch(Exception e)
			{
				// When RunPlatform throws, platformRC is set to -1, so the loop ends and -1 is
				// returned to the caller.
				platformRC = -1;
				Trace.Assert(false, "Loader error: The platform startup/shutdown sequence threw an exception.\n", (e.InnerException ?? e).ToString());
			}

		} while (platformRC == (int)PlatformReturnCodes.ExitRestart);

		return platformRC;
	}
	#endregion PUBLIC METHODS

	#region PRIVATE METHODS
	/// <summary>
	/// Check for the code base of the runtime
	/// </summary>
	/// <remarks>
	/// We search the plugin paths to see if the runtime assembly exists
	/// and contains the platform class.
	/// </remarks>
	/// <returns>string</returns>
	private string GetRuntimeCodeBase()
   {
		// With no plugin paths set, nothing is searched and Run reports the runtime as missing.
		if (null == pluginPaths) return null;
		string retString = null;

		// Search for the runtime in the plugin paths.
		if (retString == null)
		{
			foreach (string pluginPath in pluginPaths)
			{
				// first check if the plugin path is a directory, where true 
				// expands and false assumes not
				if (Directory.Exists(pluginPath))
				{
					// build a list of subdirectories with names beginning
					// with LANRITEC.Core.Runtime
					string[] versionFolders = Directory.GetDirectories(pluginPath, PI_RUNTIME+"*");

					// search backwards from the most recent to the oldest.
					// assume that the correct directories are versioned in
					// such a way that the most recent are alphabetically
					// later than the older ones.
					for (int count = versionFolders.Length - 1; count >= 0; count--)
					{
						string runtimeFilePath = Path.Combine(versionFolders[count], AS_RUNTIME);

						// if the runtime assembly is found, then load it from
						// the location and check to see if the required class
						// is present
						if (File.Exists(runtimeFilePath))
						{
							// Loading here is only to confirm the platform class exists; an
							// assembly that lacks it is passed over.
							Assembly runtimeAssembly = Assembly.LoadFrom(runtimeFilePath);

							Type platformType = runtimeAssembly.GetType(CN_PLATFORM);

							// if the required class is found, then set the output to
							// the path.
							if (platformType != null)
							{
								// CodeBase is kept as the result so RunPlatform can reload the
								// same assembly by location on each pass.
								retString = runtimeAssembly.CodeBase;
								// Folders are scanned from the last in the returned order, so the
								// first match wins, e.g. of "...Runtime.1.2" and
								// "...Runtime.1.10", "...Runtime.1.2" is tried first.
								break;
							}
						}						
					}					
				}
				else
				{
					// if we get this far we expect this path (which was not
					// treated as a directory) to be a full path to the assembly.
					// search if it exists
					if (File.Exists(pluginPath))
					{
						// A file entry stands for its folder: the runtime is looked for beside
						// that file, whatever the file is.
						string runtimeFilePath = Path.Combine(Path.GetDirectoryName(pluginPath), AS_RUNTIME);

						// if the runtime assembly is found, then load it from
						// the location and check to see if the required class
						// is present
						if (File.Exists(runtimeFilePath))
						{
							Assembly runtimeAssembly = Assembly.LoadFrom(runtimeFilePath);

							Type platformType = runtimeAssembly.GetType(CN_PLATFORM);

							// if the required class is found, then set the output to
							// the path.
							if (platformType != null)
								retString = runtimeAssembly.CodeBase;
						}
					}
				}

				// if we get this far and runtime is not set, then look for another plugin path
				if (retString != null)
					break;
			}
		}

		return retString;
	}

	/// <summary>
	/// Call the Startup, Run, and Shutdown methods on the Platform.
	/// </summary>
	private int RunPlatform(string[] passThruArgs)
	{
      Debug.Assert(null != runtimeCodeBase, "Loader error: Runtime assembly should have been located already.");

		// Startup
      Assembly   runtimeAssembly = Assembly.LoadFrom(runtimeCodeBase);
      Type       platformType    = runtimeAssembly.GetType(CN_PLATFORM);
		MethodInfo platformMethod  = null;

		// Models have to use string[] params.
		platformMethod = platformType.GetMethod("Startup", 
			new Type[3] {
				typeof(string[]), 
				typeof(string), 
				typeof(string[])
			});

		// Startup is static and takes the plugin paths, this domain's base directory and the
		// pass-through arguments, in that order.
		platformMethod.Invoke(null,
			new object[3]{
				pluginPaths,
				AppDomain.CurrentDomain.BaseDirectory,
				passThruArgs
			});

		// Run
		int platformRC;

		platformMethod = platformType.GetMethod("Run", 
			new Type[1] {
				typeof(string)
			});
              
		// The platform's exit code becomes the loop control in Run: 23 triggers another Startup,
		// Run and Shutdown pass, and any other value is returned.
		platformRC = (int)platformMethod.Invoke(null,
			new object[1]{
				applicationName
			});

		// Shutdown
		platformMethod = platformType.GetMethod("Shutdown", new Type[0]);

		// Shutdown runs only when Run returned normally; an exception in Startup or Run skips it.
		platformMethod.Invoke(null,
			new object[0]{
			});

		return platformRC;
	}


#endregion PRIVATE METHODS
}
}
