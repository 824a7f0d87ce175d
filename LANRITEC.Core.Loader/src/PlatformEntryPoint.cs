/*
 * Starts the plugin platform as a single instance per session. Main takes a named mutex and calls
 * ProcessCommandLine, which strips the -pluginPath and -application switches from the arguments
 * and fills the static pluginPaths and applicationName. The first instance runs the platform
 * inside a fresh AppDomain through a late-bound Run call on a LoaderAdapter, and recreates that
 * domain while Run returns more than 1. A later instance instead restores and focuses the running
 * instance's window and leaves its remaining arguments in a temp file.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading;

namespace LANRITEC.Core.Loader
{
	class PlatformEntryPoint
	{
		[DllImport("user32.dll")]   
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]   
		//Shows Window even if it's hung/frozen
		private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
		private const int SW_HIDE = 0;
		private const int SW_SHOWNORMAL = 1;
		private const int SW_SHOWMINIMIZED = 2;
		private const int SW_SHOWMAXIMIZED = 3;
		private const int SW_SHOWNOACTIVATE = 4;
		private const int SW_RESTORE = 9;
		private const int SW_SHOWDEFAULT = 10;

		[DllImport("user32.dll")]   
		private static extern bool IsIconic(IntPtr hWnd);

		/// <summary>
		/// Set by ProcessCommandLine only when at least one -pluginPath value exists on disk;
		/// otherwise Main falls back to the Plugins folder beside the executable.
		/// </summary>
		private static string[] pluginPaths = null;
		/// <summary>
		/// Keeps the first -application value; stays null when none is given and is then passed to
		/// Run as null.
		/// </summary>
		private static string applicationName = null;
		private static string[] passThruArgs = null;

		#region Constants
		private const string PF_PLUGINS = "Plugins";
		private const string CL_CACHE = "ObdevoCache";
		private const string CL_PLUGIN_PATH = "-pluginPath";
		private const string CL_APPLICATION = "-application";
		private const string APPLICATION_NAME = "ActiveModeler Obdevo";
		/// <summary>
		/// The Local\ prefix scopes the mutex to the current session, so instances in other
		/// sessions do not see each other.
		/// </summary>
		private const string SINGLE_INSTANCE_STRING = @"Local\{6461EB03-6015-4060-9D1E-A54079744C72}";
		#endregion

		private static Mutex singleInstance;

		[STAThread]
		static int Main(string[] args)
		{
			int exitCode = 0;
			bool ownerMutex;
			// Requests initial ownership; ownerMutex is true only if this call created the mutex,
			// and it alone decides the release at the end of Main.
			singleInstance = new Mutex(true, SINGLE_INSTANCE_STRING, out ownerMutex);

			// Re-write the command-line
			passThruArgs = ProcessCommandLine(args);

			//See if the application is already running.
			bool singleApplication = !singleInstance.WaitOne(0, false);
			// WaitOne(0) succeeds when this process already holds the mutex, so singleApplication
			// is false for the first instance and true when another process holds it; the false
			// branch runs the platform.
			if( !singleApplication )
			{
				// Check if we need to add a default value for the pluginPath
				if( pluginPaths == null )
				{
					string defaultPlugins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PF_PLUGINS);
					if( !Directory.Exists(defaultPlugins) )
					{
                        Trace.Assert(false, "Loader error: Could not locate plugins folder.\n", "Either specify a folder on the command line, like \n      <application> -pluginPath <plugin_path>\nor make sure that the Plugins folder exists in the application's current folder.");
						return -1;
					}
					pluginPaths = new string[] { defaultPlugins };
				}

				StringBuilder logicalPaths = new StringBuilder();
				StringBuilder actualPaths = new StringBuilder();
				// The trailing separator matters: with base C:\App\ the subfolder
				// C:\App\Plugins\Core becomes Plugins\Core, while C:\Apps\X no longer matches the
				// prefix.
				string applicationBase = AppDomain.CurrentDomain.BaseDirectory;

				// Add a directory separator, if none is specified.
				if( !applicationBase.EndsWith(Path.DirectorySeparatorChar.ToString()) )
					applicationBase += Path.DirectorySeparatorChar;

				// Add all the sub-directories of each plugin path ...
				for( int pluginPath = 0, pluginCount = pluginPaths.Length; pluginPath < pluginCount; ++pluginPath )
				{
					if( Directory.Exists(pluginPaths[pluginPath]) )
					{
						// Only the immediate subfolders of each plugin path are listed, each
						// followed by the path separator; plugin paths that do not exist are
						// skipped silently.
						string[] pluginPartition = Directory.GetDirectories(pluginPaths[pluginPath]);
						foreach (string plugin in pluginPartition)
						{
							actualPaths.Append(plugin + Path.PathSeparator);
							// Take off the $(ApplicationBase) string from the plugin location and 
							// use it as a relative search path - eliminating the need to load the 
							// libraries explicitly.
							if( plugin.StartsWith(applicationBase, StringComparison.OrdinalIgnoreCase) )
								logicalPaths.Append(plugin.Substring(applicationBase.Length) + Path.PathSeparator);
						}
					}
				}

				string plugins = logicalPaths.ToString();
				string actuals = actualPaths.ToString();
				string cacheLocation = Path.Combine(Path.GetTempPath(), CL_CACHE);

				do 
				{
					AppDomainSetup appDomainInfo = null;
					AppDomain appDomain = null;
					try
					{
						appDomainInfo = new AppDomainSetup();

						appDomainInfo.ApplicationName = APPLICATION_NAME;
						appDomainInfo.ApplicationBase = applicationBase;
						// A new domain per pass, unloaded in finally, gives each restart a fresh
						// set of loaded assemblies.
						appDomain = AppDomain.CreateDomain(APPLICATION_NAME, null, appDomainInfo);

						// The adapter is created by assembly and type name and Run is looked up by
						// name, so a Run with a different parameter list or a non-int result fails
						// only at run time and lands in the catch below.
						object runner = appDomain.CreateInstanceAndUnwrap("ObdevoLoader", "LANRITEC.Core.Loader.LoaderAdapter");

						object[] parameters = new object[]
							{
								applicationName,
								pluginPaths,
								passThruArgs
							};

						MethodInfo runApplication = runner.GetType().GetMethod("Run");
						exitCode = (int)runApplication.Invoke(runner, parameters);

						runner = null;
					}
					catch(Exception e)
					{
                        // Reflection wraps exceptions thrown by Run in a
                        // TargetInvocationException, so the inner exception is reported when
                        // present; the finally block still unloads the domain before -1 is
                        // returned.
                        Trace.Assert(false, "Loader error: The platform startup/shutdown sequence threw an exception.\n", (e.InnerException ?? e).ToString());
                        return -1;
					}
					finally
					{
						if( appDomain != null )
							AppDomain.Unload(appDomain);
					}

					// If the loader returned a value greater than 1, that means we should restart the 
					// platform. Otherwise, exit
				} while( exitCode > 1 );
			}
			else
			{
				string single = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

				Process[] processes = System.Diagnostics.Process.GetProcessesByName(single);
				if( processes.Length > 1 )
				{
					Process current = System.Diagnostics.Process.GetCurrentProcess();

					// Of the first two matches, the one that is not this process is taken as the
					// running instance.
					int otherIndex = 0;

					if( processes[0].Id == current.Id )
					{
						otherIndex = 1;
					}

					IntPtr hWnd = processes[otherIndex].MainWindowHandle;

					//Check if window is minimized and restore if minimized
					if ( IsIconic(hWnd) )
					{
						ShowWindowAsync(hWnd, SW_RESTORE);
					}
					//Write command-line arguments to file

					if( passThruArgs != null && passThruArgs.Length > 0 )
					{
						try
						{
							// Overwrites one temp file with one argument per line; write errors
							// are ignored so the window is still brought forward.
							using (StreamWriter argFile = new StreamWriter(Path.Combine(Path.GetTempPath(), APPLICATION_NAME + ".args"), false))
							{
								for( int c = 0, d = passThruArgs.Length; c < d; c++ )
									argFile.WriteLine(passThruArgs[c]);
							}
						}
						catch( Exception )
						{
						}
					}

					SetForegroundWindow(hWnd);
				}
			}

			// Only a process that created the mutex releases it; a second instance leaves it to
			// its owner and exits with 0.
			if( ownerMutex && singleInstance != null )
			{
				singleInstance.ReleaseMutex();
				singleInstance = null;
			}

			return exitCode;
		}

		/// <summary>
		/// Removes each -pluginPath or -application switch, matched case-insensitively, together
		/// with its value, and returns the rest. A switch counts only when a value not starting
		/// with - follows; otherwise both stay in the result. Path values are made absolute and
		/// kept only if a file or folder exists there, though they are removed from the arguments
		/// either way.
		/// </summary>
		private static string[] ProcessCommandLine(string[] args)
		{
			StringCollection pathCollection = new StringCollection();
			// Each matched pair records two ascending indices, so args.Length slots always
			// suffice.
			int[] indicesToRemove = new int[args.Length];
			int nextIndexToRemove = 0;

			for( int i = 0; i < args.Length; i++ )
			{
				if( string.Compare(args[i], CL_PLUGIN_PATH, true) == 0 &&
					i + 1 < args.Length &&
					!args[i + 1].StartsWith("-") )
				{
					indicesToRemove[nextIndexToRemove++] = i;
					indicesToRemove[nextIndexToRemove++] = i + 1;
					string fullPath = Path.GetFullPath(args[i + 1]);
					if( File.Exists(fullPath) || Directory.Exists(fullPath) )
						pathCollection.Add(Path.GetFullPath(args[i + 1]));

					// Skips the value just consumed.
					i++;
				}
				else if( string.Compare(args[i], CL_APPLICATION, true) == 0 &&
						i + 1 < args.Length &&
						!args[i + 1].StartsWith("-") )
				{
					indicesToRemove[nextIndexToRemove++] = i;
					indicesToRemove[nextIndexToRemove++] = i + 1;

					if( applicationName == null )
						applicationName = args[i + 1];

					i++;
				}
			}

			// Any valid path replaces the whole pluginPaths array; with none, the field is left as
			// it was.
			if( pathCollection.Count > 0 )
			{
				pluginPaths = new string[pathCollection.Count];
				pathCollection.CopyTo(pluginPaths, 0);
			}

			// Now run through a second parse and remove the unused indicies.
			if( nextIndexToRemove > 0 )
			{
				string[] filteredArray = new string[args.Length - nextIndexToRemove];

				for( int oldArrayIndex = 0, newArrayIndex = 0; oldArrayIndex < args.Length; oldArrayIndex++ )
				{
					// newArrayIndex counts removed entries, and because the indices are ascending
					// only the next one needs checking. Example: [-pluginPath, C:\P, a.txt]
					// records 0 and 1, skips both, and a.txt lands at 2 - 2 = 0.
					if (!(newArrayIndex < nextIndexToRemove) || (oldArrayIndex != indicesToRemove[newArrayIndex]))
						filteredArray[oldArrayIndex - newArrayIndex] = args[oldArrayIndex];
					else 
						newArrayIndex++;
				}
				
				return filteredArray;
			}
			else
				return args;
		}
	}
}
