/*
 * Keeps one process-wide registry of installer publishers and plugin installers, filled once when
 * the type is first used by reading two extension points from the plugin registry. Publishers are
 * held both in a list, which keeps add order and feeds the count and array views, and in an
 * id-keyed dictionary for lookups. Plugin installers are keyed by plugin id. Static helpers
 * compare an installer list, or two versions, against what is installed.
 */
using System;
using System.Collections.Generic;
using LANRITEC.Util;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime.Update
{
	public class InstallerRegistry
	{
		public const string PluginInstallerExtensionPoint = "LANRITEC.Core.Runtime.PluginInstaller";
		public const string InstallerPublisherExtensionPoint = "LANRITEC.Core.Runtime.InstallerPublisher";

		private static InstallerRegistry theRegistry;
		private List<InstallerPublisher> installerPublisherList = new List<InstallerPublisher>();
		private Dictionary<string, InstallerPublisher> idToPublisher = new Dictionary<string, InstallerPublisher>();
		private Dictionary<string, PluginInstaller> pluginInstallers = new Dictionary<string, PluginInstaller>();

		/// <summary>
		/// Runs once per type, so the readers receive the constructed singleton; plugin installers
		/// are read before publishers.
		/// </summary>
		static InstallerRegistry()
		{
			theRegistry = new InstallerRegistry();
			theRegistry.ReadInstallerExtensions();
		}
		public static InstallerRegistry TheRegistry
		{
			get
			{
				return theRegistry;
			}
		}

		// publisher methods
		internal void AddPublisher(InstallerPublisher publisher)
		{
			installerPublisherList.Add(publisher);
			// A second publisher with the same Identifier replaces the dictionary entry, while the
			// list keeps both.
			idToPublisher[publisher.Identifier] = publisher;
		}
		internal void RemovePublisher(InstallerPublisher publisher)
		{
			// List.Remove drops only the first matching entry, but the id entry is removed even if
			// another listed publisher shares that Identifier.
			installerPublisherList.Remove(publisher);
			idToPublisher.Remove(publisher.Identifier);
		}
		public InstallerPublisher GetPublisherById(string publisherId)
		{
			return idToPublisher.ContainsKey(publisherId) ? idToPublisher[publisherId] : null;
		}
		public int PublishersCount
		{
			get
			{
				return installerPublisherList.Count;
			}
		}
		public InstallerPublisher[] Publishers
		{
			get
			{
				// Returns a new array each call, so callers cannot change the list through it.
				return installerPublisherList.ToArray();
			}
		}

		// plugin installer methods
		internal void AddPluginInstaller(PluginInstaller installer)
		{
			// Invalid installers are ignored; a valid one replaces any earlier installer with the
			// same PluginId.
			if (!installer.IsValid)
				return;
			pluginInstallers[installer.PluginId] = installer;
		}
		internal void RemovePluginInstaller(PluginInstaller installer)
		{
			if (!installer.IsValid)
				return;
			pluginInstallers.Remove(installer.PluginId);
		}
		public PluginInstaller GetPluginInstallerById(string pluginId)
		{
			return pluginInstallers.ContainsKey(pluginId) ? pluginInstallers[pluginId] : null;
		}
		public IPluginDescriptor[] GetPluginsFromInstaller(string installerId)
		{
			List<IPluginDescriptor> pluginList = new List<IPluginDescriptor>();
			// Collects descriptors of plugins whose installer names installerId as a publisher,
			// skipping plugins absent from the plugin registry and duplicate descriptors.
			foreach (KeyValuePair<string, PluginInstaller> pair in pluginInstallers)
			{
				if (!pair.Value.HasPublisher(installerId))
					continue;
				IPluginDescriptor descriptor = Platform.PluginRegistry.GetPluginDescriptor(pair.Key);
				if (descriptor != null && !pluginList.Contains(descriptor))
					pluginList.Add(descriptor);
			}
			return pluginList.ToArray();
		}

		// other methods
		protected void ReadInstallerExtensions()
		{
			PluginInstallerReader pluginReader = new PluginInstallerReader(this);
			pluginReader.ReadRegistry(Platform.PluginRegistry, PluginInstallerExtensionPoint);
			InstallerPublisherReader publisherReader = new InstallerPublisherReader(this);
			publisherReader.ReadRegistry(Platform.PluginRegistry, InstallerPublisherExtensionPoint);
		}

		public static InstallerPluginEntry[] GetNewPlugins(InstallerList theList)
		{
			List<InstallerPluginEntry> entryList = new List<InstallerPluginEntry>();
			// A null list or null Plugins yields an empty array, not null.
			if (theList == null || theList.Plugins == null)
				return entryList.ToArray();
			foreach (InstallerPluginEntry entry in theList.Plugins)
			{
				IPluginDescriptor installed = Platform.PluginRegistry.GetPluginDescriptor(entry.Identifier);
				Version installedVersion = installed == null ? null : installed.Version;
				Version entryVersion = new Version(entry.Version);
				if (installedVersion == null || entryVersion.CompareTo(installedVersion) > 0)
					entryList.Add(entry);
			}
			return entryList.ToArray();
		}

		public enum PluginUpdateVersion {
			NoChange = 0,
			NewVersion,
			NewBuild,
			Old,
			Added,
			Removed
		}

		public delegate PluginUpdateVersion PluginVersionCompareDelegate(Version current, Version installer);
		private static PluginUpdateVersion DefaultComparer(Version current, Version installer)
		{
			// A null stands for a missing side: both missing gives NoChange, only current missing
			// gives Added, only installer missing gives Removed.
			if (current == null && installer == null)
				return PluginUpdateVersion.NoChange;
			if (current == null)
				return PluginUpdateVersion.Added;
			if (installer == null)
				return PluginUpdateVersion.Removed;
			// Checks Major, Minor, Revision, then Build, returning on the first one where
			// installer is higher; e.g. equal Major, Minor and Revision with current Build 4 and
			// installer Build 9 gives NewBuild, while installer Revision 3 against current
			// Revision 0 gives NewVersion.
			if (installer.Major > current.Major)
				return PluginUpdateVersion.NewVersion;
			if (installer.Minor > current.Minor)
				return PluginUpdateVersion.NewVersion;
			if (installer.Revision > current.Revision)
				return PluginUpdateVersion.NewVersion;
			if (installer.Build > current.Build)
				return PluginUpdateVersion.NewBuild;
			// Only reached when no installer component is higher; any higher current component
			// marks the installer Old, and full equality falls through to NoChange.
			if (current.Major > installer.Major)
				return PluginUpdateVersion.Old;
			if (current.Minor > installer.Minor)
				return PluginUpdateVersion.Old;
			if (current.Revision > installer.Revision)
				return PluginUpdateVersion.Old;
			if (current.Build > installer.Build)
				return PluginUpdateVersion.Old;
			return PluginUpdateVersion.NoChange;
		}
	}
}
