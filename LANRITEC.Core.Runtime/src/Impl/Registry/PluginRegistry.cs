using System;
using System.Collections;
using System.Collections.Generic;

using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime.Impl.Registry
{
	/// <summary>
	/// Plugin Registry.
	/// </summary>
	class PluginRegistry : IPluginRegistry
	{
		public const char IDENTIFIER_SEPARATOR = '.';

		public const string PLUGINS_FOLDER = "Plugins";

		public const string PLUGIN_CONFIGURATION_NAME = "plugin";

		public const string PLUGIN_CONFIGURATION_FILE = PLUGIN_CONFIGURATION_NAME + ".xml";


		// Temporary load data
		private LoadTimeData loadData = null;

		/// <summary>
		/// Store Load Time Data
		/// </summary>
		private class LoadTimeData
		{
			/// <summary>
			/// Store all descriptors
			/// </summary>
			public ArrayList plugins;
			/// <summary>
			/// Table for extension to extension-point binding
			/// </summary>
			public Hashtable tableExtToPoint;

			/// <summary>
			/// Constructor
			/// </summary>
			public LoadTimeData()
			{
				plugins = new ArrayList();
				tableExtToPoint = new Hashtable();
			}
		}

		

		private IPluginDescriptor[] plugins = null;
		private Hashtable tablePlugins = null;
		private Hashtable tableExtensionPoints = null;
		private Hashtable tableExtensions = null;


		/// <summary>
		/// Get Status
		/// </summary>
		/// <returns>Status</returns>
		public MultiStatus GetStatus()
		{
			return attachedStatus != null ? attachedStatus : dummyStatus;
		}
		/// <summary>
		/// Attach status
		/// </summary>
		/// <param name="status">Status to attach</param>
		public void AttachStatus(MultiStatus status)
		{
			attachedStatus = status;
		}
		/// <summary>
		/// Detach status
		/// </summary>
		public void DetachStatus()
		{
			attachedStatus = null;
		}

		private static MultiStatus dummyStatus = new MultiStatus("LANRITEC.Core.Runtime", 0, "", null);
		private MultiStatus attachedStatus = null;

		/// <summary>
		/// Initialize Registry
		/// </summary>
		public void Startup()
		{
			// Resolve runs only when at least one plugin file was read; with nothing loaded the
			// lookup tables stay null and the lookup methods will throw.
			if (loadData != null)
				Resolve();
		}

		/// <summary>
		/// Shutdown Registry
		/// </summary>
		public void Shutdown()
		{

		}
		/// <summary>
		/// Create and initialize registry structures
		/// </summary>
		public void Resolve()
		{
			// Reaching here with no load data means no plugin file was read, or Resolve already
			// ran, since it always clears the load data.
			if (loadData == null) {
				//there was already in problem in startup, so do not resolve
				GetStatus().Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 16, RuntimePlugin.Message.Format("Parse.NoPluginsFound"), null));
				return;
			}
			try {
				
				RegistryResolver resolver = new RegistryResolver();
				// The resolver works on the raw descriptors and the extension-to-point table
				// gathered by every LoadPluginFile call, so all paths must be loaded before this
				// point.
				plugins = resolver.Resolve(loadData.plugins, loadData.tableExtToPoint);
				GetStatus().Merge(resolver.GetStatus());
				
				//no longer need this data
				loadData = null;
				
				//populate the information tables
				tablePlugins = new Hashtable();
				tableExtensionPoints = new Hashtable();
				tableExtensions = new Hashtable();
				
				foreach (IPluginDescriptor p in plugins) {
					
					// Identifiers are keys, so a later plugin, extension point or extension with
					// the same identifier replaces the earlier one without any status entry.
					tablePlugins[p.Identifier] = p;        // Store Plugin
					
					// Store all extension points in table
					foreach (IExtensionPoint xPoint in p.ExtensionPoints) {
						tableExtensionPoints[xPoint.Identifier] = xPoint;
					}
					// Store all extensions in table. If extensionidentifier is not set, it 
					// can only be accessed by its extension point
					foreach (IExtension xtension in p.Extensions) {
						// Extensions without an identifier are not indexed here; they stay
						// reachable only through their extension point.
						if (xtension.Identifier != null)
							tableExtensions[xtension.Identifier] = xtension;
					}
					
				}
			
			} catch (CoreException ex) {
				GetStatus().Merge(ex.Status);
			} catch (Exception ex) {
				GetStatus().Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 16, ex.Message, ex));
			}

			// Cleared again here so that a failed resolve also drops the load data; a second
			// Resolve call then only reports that no plugins were found.
			loadData = null;
		}

		/// <summary>
		/// Load plugin path
		/// </summary>
		/// <param name="pluginPath">Plugin paths</param>
		public bool LoadPluginPaths(string[] pluginPath)
		{
			bool loadOk = false;
			for (int i = 0, count = pluginPath.Length; i < count; i++)
				loadOk = LoadPluginPath(new Path(pluginPath[i])) || loadOk;
			return loadOk;
		}
		/// <summary>
		/// Load plugin path.
		/// </summary>
		/// <param name="pluginPath">Plugins Path</param>
		/// <returns>Operation succeeded (true/false)</returns>
		public bool LoadPluginPath(IPath pluginPath)
		{
			// A path naming a plugin.xml file is loaded directly; any other existing directory is
			// scanned as a folder of plugin folders.
			if (PLUGIN_CONFIGURATION_FILE.Equals(pluginPath.LastSegment)
				&& System.IO.File.Exists(pluginPath.ToOSString()))
				return LoadPluginFile(pluginPath);
			if (System.IO.Directory.Exists(pluginPath.ToOSString()))
				return LoadPluginDir(pluginPath);
			return false;
		}
		/// <summary>
		/// Load plugins from directory. 
		/// Each directory represents a plugin.
		/// </summary>
		/// <param name="dirPath">Plugin directory</param>
		/// <returns>Operation succeeded (true/false)</returns>
		public bool LoadPluginDir(IPath dirPath)
		{
			//if it is in fact a file, bail
			string path = dirPath.ToOSString();
			if (!System.IO.Directory.Exists(path))
				return false;

			bool found = false;
			string[] pluginDirs = System.IO.Directory.GetDirectories(path);
			foreach (string pluginDir in pluginDirs) {
				// Only immediate subdirectories are checked, each for its own plugin.xml; nested
				// folders are not searched.
				IPath pluginFile = new Path(pluginDir).Append(PLUGIN_CONFIGURATION_FILE);
				// if we actually found a directory with a plugin inside, load it
				if (System.IO.File.Exists(pluginFile.ToOSString())) {
					if (LoadPluginFile(pluginFile))
						found = true;
				}
			}
			// An existing folder with no loadable plugin is reported as a warning, not an error,
			// and the method returns false.
			if (!found) {
				GetStatus().Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Parse.NotPluginsDir", path), null));
			}
			return found;
		}
		/// <summary>
		/// Loads Plugin from plugin.xml file
		/// </summary>
		/// <param name="filePath">File path</param>
		/// <returns>Operation succeeded (true/false)</returns>
		public bool LoadPluginFile(IPath filePath)
		{
			// check that the file really exists
			string path = filePath.ToOSString();
			if (!System.IO.File.Exists(path))
				return false;

			// Load data is created lazily, so it exists only once a file has been read and until
			// Resolve consumes it.
			if (loadData == null)
				loadData = new LoadTimeData();

			try {
				PluginFileReader reader = new PluginFileReader(new PluginDescriptor());
				IStatus readStatus = reader.Read(filePath.ToOSString(), null);

				// a file read with an error is not added
				if (!readStatus.Matches((int)StatusSeverities.Error)) {
					loadData.plugins.Add(reader.descriptor);
					if (reader.extensionToPoint != null) {
						System.Collections.IDictionaryEnumerator ide = reader.extensionToPoint.GetEnumerator();
						while (ide.MoveNext()) {
							// Hashtable.Add throws on a duplicate extension key; the general catch
							// then logs the file as failed and returns false, even though its
							// descriptor was already added.
							loadData.tableExtToPoint.Add(ide.Key, ide.Value);
						}
					}
				}
				// Non-OK statuses are recorded, yet the method still returns true, so a file that
				// parsed with warnings counts as loaded.
				if (!readStatus.IsOK)
					GetStatus().Add(readStatus);

			} catch (CoreException ex) {
				GetStatus().Add(ex.Status);

				return false;
			} catch (System.Exception ex) {
				GetStatus().Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Parse.PluginUnknownException", path), ex));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Loads Platform Plugins Registry
		/// </summary>
		/// <returns>Operation succeeded (true/false)</returns>
		public bool LoadPlatformPlugins()
		{
			// Load the local platform plugins (i.e. plugins dir)
			IPath pluginsDir = Platform.Location.Append(PLUGINS_FOLDER);
			if (System.IO.Directory.Exists(pluginsDir.ToOSString()))
				return LoadPluginDir(pluginsDir);
			return false;
		}
		/// <summary>
		/// Get alias definitions for an extension
		/// </summary>
		/// <param name="extensionPointId">Extension Point ID</param>
		/// <param name="extensionId">Extension ID</param>
		/// <returns>Configuration Elements</returns>
		public IConfigurationElement[] GetConfigurations(string extensionPointId, string extensionId)
		{
			IExtension x = GetExtension(extensionId);
			// Only the extension identifier is used for the lookup; the extension point identifier
			// is not checked.
			return x != null ? x.Configurations : new IConfigurationElement[0];
		}

		/// <summary>
		/// Return all configurations of extension point.
		/// </summary>
		/// <param name="extensionPointId">Extension Point</param>
		public IConfigurationElement[] GetConfigurations(string extensionPointId)
		{
			IExtensionPoint xp = GetExtensionPoint(extensionPointId);
			return xp != null ? xp.GetConfigurations() : new IConfigurationElement[0];
		}

		/// <summary>
		/// Return extension by its identifier
		/// </summary>
		/// <param name="extensionId">Identifier</param>
		/// <returns>Extension</returns>
		public IExtension GetExtension(string extensionId)
		{
			// A Hashtable indexer returns null for a missing key, so unknown identifiers give null
			// instead of throwing; a null identifier throws.
			return tableExtensions[extensionId] as IExtension;
		}

		/// <summary>
		/// Return extensions of an extension point
		/// </summary>
		/// <param name="extensionPointId">Extension Point ID</param>
		/// <returns>Extensions</returns>
		public IExtension[] GetExtensions(string extensionPointId)
		{
			IExtensionPoint xp = GetExtensionPoint(extensionPointId);
			return xp != null ? xp.Extensions : new IExtension[0];
		}

		/// <summary>
		/// Return extension point by it's id
		/// </summary>
		/// <param name="extensionPointId">ExtensionPoint ID</param>
		public IExtensionPoint GetExtensionPoint(string extensionPointId)
		{
			return tableExtensionPoints[extensionPointId] as IExtensionPoint;
		}

		/// <summary>
		/// Get extensions points
		/// </summary>
		public IExtensionPoint[] ExtensionPoints
		{
			get
			{
				// The order follows Hashtable enumeration and is not the order in which plugins
				// were loaded.
				ICollection exps = tableExtensionPoints.Values;
				IExtensionPoint[] eps = new IExtensionPoint[exps.Count];
				exps.CopyTo(eps, 0);
				return eps;
			}
		}

		/// <summary>
		/// Search plugins by its identifier
		/// </summary>
		/// <param name="pluginId">Plugin ID</param>
		/// <returns>IPluginDescriptor</returns>
		public IPluginDescriptor GetPluginDescriptor(string pluginId)
		{
			return tablePlugins[pluginId] as IPluginDescriptor;
		}
		/// <summary>
		/// Search plugin by its identifier and version
		/// </summary>
		/// <param name="pluginId">Plugin ID</param>
		/// <param name="pluginVersion">Plugin Version</param>
		/// <returns></returns>
		public IPluginDescriptor GetPluginDescriptor(string pluginId, System.Version pluginVersion)
		{
			// The version is not consulted; each identifier maps to a single descriptor, namely
			// the last one stored.
			return GetPluginDescriptor(pluginId);
		}
		/// <summary>
		/// Get the registry plugins
		/// </summary>
		/// <returns>Plugins descriptors</returns>
		public IPluginDescriptor[] PluginDescriptors
		{
			get
			{
				// Null until Resolve has run successfully.
				return plugins;
			}
		}
		/// <summary>
		/// Return all IPluginDescriptors under an identifier
		/// </summary>
		/// <param name="pluginId">Plugin ID</param>
		/// <returns>an array of IPluginDescriptors</returns>
		public IPluginDescriptor[] GetPluginDescriptors(string pluginId)
		{
			IPluginDescriptor pd = GetPluginDescriptor(pluginId);
			return pd != null ? new IPluginDescriptor[] { pd } : new IPluginDescriptor[0];
		}
	}
}
