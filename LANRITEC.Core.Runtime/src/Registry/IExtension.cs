namespace LANRITEC.Core.Runtime.Registry
{
	/// <summary>
	/// An extension a plug-in contributes to an extension point.
	/// </summary>
	public interface IExtension
	{
		IPluginDescriptor PluginDescriptor { get; }
		IExtensionPoint ExtensionPoint { get; }
		/// <summary>The identifier with the plug-in id as prefix.</summary>
		string Identifier { get; }
		/// <summary>The identifier as written in the manifest, without the plug-in id.</summary>
		string SimpleIdentifier { get; }
		string Name { get; }
		IConfigurationElement[] Configurations { get; }
		IConfigurationElement[] GetConfigurations(string name);
	}

	/// <summary>
	/// An extension point declared by a plug-in.
	/// </summary>
	public interface IExtensionPoint
	{
		IPluginDescriptor PluginDescriptor { get; }
		string Identifier { get; }
		string SimpleIdentifier { get; }
		string Name { get; }
		string SchemaPath { get; }
		IExtension[] Extensions { get; }
		/// <summary>Returns the extension with the given full or simple identifier, or null.</summary>
		IExtension GetExtension(string extensionId);
		IConfigurationElement[] GetConfigurations();
		IConfigurationElement[] GetConfigurations(string extensionId);
	}
}
