/*
 * Reads `installer` elements of extensions and records, for each plug-in, the publishers whose
 * installers include it, in the shared installer registry. Other element names return false so the
 * base logs them as unknown.
 */
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime.Update
{
	/// <summary>
	/// Reads the extensions of LANRITEC.Core.Runtime.PluginInstaller: each
	/// <c>&lt;installer publisher="installer id" [plugin="plug-in id"]&gt;&lt;description/&gt;</c>
	/// puts a plug-in (by default the declaring one) into the installer of that publisher.
	/// </summary>
	internal class PluginInstallerReader : RegistryReaderBase
	{
		private const string tagInstaller = "installer";
		private const string attPublisher = "publisher";
		private const string attPlugin = "plugin";

		private InstallerRegistry installerRegistry;

		public PluginInstallerReader(InstallerRegistry installerRegistry)
		{
			this.installerRegistry = installerRegistry;
		}

		protected override bool ReadElement(IConfigurationElement element)
		{
			if (element.Name != tagInstaller)
				return false;
			string publisher = element.GetAttribute(attPublisher);
			if (publisher == null)
			{
				LogMissingAttribute(element, attPublisher);
				// Returning true stops the base from also logging the element as unknown, even
				// though nothing was recorded.
				return true;
			}
			string pluginId = element.GetAttribute(attPlugin);
			if (pluginId == null)
				pluginId = element.Extension.PluginDescriptor.Identifier;
			string description = GetDescription(element);
			// Several elements naming the same plug-in share one installer, which gains one
			// publisher per element; only the first creates it.
			PluginInstaller installer = installerRegistry.GetPluginInstallerById(pluginId);
			if (installer != null)
				installer.AddPublisher(publisher, description);
			else
				installerRegistry.AddPluginInstaller(new PluginInstaller(pluginId, publisher, description));
			return true;
		}
	}
}
