using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using LANRITEC.Core.Runtime.Impl;
using LANRITEC.Core.Runtime.Jobs.Internal;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// The public face of the running platform: registry, log, locations, cultures, adapters.
	/// Every member hands on to the internal platform.
	/// </summary>
	public static class Platform
	{
		/// <summary>
		/// The plug-in registry.
		/// </summary>
		public static IPluginRegistry PluginRegistry
		{
			get { return InternalPlatform.GetPluginRegistry(); }
		}

		/// <summary>
		/// The adapter manager.
		/// </summary>
		public static IAdapterManager AdapterManager
		{
			get { return InternalPlatform.GetAdapterManager(); }
		}

		/// <summary>
		/// The job manager.
		/// </summary>
		public static JobManager JobManager
		{
			get { return InternalPlatform.JobManager; }
		}

		/// <summary>
		/// The folder of the program (the application base the platform was started in).
		/// </summary>
		public static IPath Location
		{
			get { return InternalPlatform.GetLocation(); }
		}

		/// <summary>
		/// The folder that holds the user's projects.
		/// </summary>
		public static IPath DocumentsLocation
		{
			get { return InternalPlatform.GetDocumentsLocation(true); }
		}

		/// <summary>
		/// The file the platform log is written to.
		/// </summary>
		public static string LogFilePath
		{
			get { return InternalPlatform.GetLogFileLocation(); }
		}

		/// <summary>
		/// The command line arguments meant for the application.
		/// </summary>
		public static string[] CommandLineArgs
		{
			get { return InternalPlatform.CommandLineArgs; }
		}

		public static CultureInfo Culture
		{
			get { return InternalPlatform.CurrentCulture; }
		}

		public static CultureInfo UICulture
		{
			get { return InternalPlatform.CurrentUICulture; }
		}

		/// <summary>
		/// Raised for every status logged on the platform.
		/// </summary>
		public static event LoggingEventHandler Logging
		{
			add { InternalPlatform.Logging += value; }
			remove { InternalPlatform.Logging -= value; }
		}

		/// <summary>
		/// Logs a status.
		/// </summary>
		public static void Log(IStatus status)
		{
			InternalPlatform.Log(status);
		}

		/// <summary>
		/// Runs the code; an exception is logged and handed to its HandleException.
		/// </summary>
		public static void Run(ISafeRunnable code)
		{
			InternalPlatform.Run(code);
		}

		/// <summary>
		/// Returns the plug-in of the given id, starting it if needed.
		/// </summary>
		public static Plugin GetPlugin(string pluginId)
		{
			return InternalPlatform.GetPlugin(pluginId);
		}

		/// <summary>
		/// Returns the started plug-in one of whose libraries is the given assembly, or null.
		/// </summary>
		public static Plugin GetParentPlugin(Assembly assembly)
		{
			IPluginRegistry registry = InternalPlatform.GetPluginRegistry();
			if (registry == null || assembly == null)
				return null;
			foreach (IPluginDescriptor descriptor in registry.PluginDescriptors)
			{
				if (!descriptor.IsActivated)
					continue;
				Plugin plugin = descriptor.Plugin;
				if (plugin != null && Array.IndexOf(plugin.Assemblies, assembly) >= 0)
					return plugin;
			}
			return null;
		}

		/// <summary>
		/// The state folder of the plug-in (created if missing).
		/// </summary>
		public static IPath GetPluginStateLocation(Plugin plugin)
		{
			return InternalPlatform.GetPluginStateLocation(plugin.Descriptor, true);
		}

		/// <summary>
		/// Finds a file of the plug-in (see <see cref="FindSupport"/>); null if there is none.
		/// </summary>
		public static IPath Find(IPluginDescriptor descriptor, IPath path)
		{
			return InternalPlatform.Find(descriptor, path);
		}

		/// <summary>
		/// Expands the ${uiCulture}, ${culture}, ${documents} and ${state} segments of a path into
		/// the paths they stand for, most specific first.
		/// </summary>
		public static IPath[] ExpandPathVariables(IPath source)
		{
			return InternalPlatform.ExpandPathVariables(source);
		}
	}
}
