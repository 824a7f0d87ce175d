using System;
using System.Resources;
using LANRITEC.Core.Runtime.Preferences;

namespace LANRITEC.Core.Runtime.Registry
{
	/// <summary>
	/// What the registry knows of a plug-in from its manifest, and the way to its running
	/// <see cref="Plugin"/>.
	/// </summary>
	public interface IPluginDescriptor
	{
		string Identifier { get; }
		Version Version { get; }
		string Name { get; }
		string ProviderName { get; }
		string ClassName { get; }
		ILibrary[] Libraries { get; }
		IPluginPrerequisite[] Prerequisites { get; }
		IExtensionPoint[] ExtensionPoints { get; }
		IExtension[] Extensions { get; }
		IPath InstallLocation { get; }
		IPath StateLocation { get; }
		IPath LogLocation { get; }
		bool IsActivated { get; }
		/// <summary>The plug-in object; reading it starts the plug-in.</summary>
		Plugin Plugin { get; }
		IPreferences PluginPreferences { get; }
		ResourceManager ResourceManager { get; }
		IExtensionPoint GetExtensionPoint(string extensionPointId);
		IExtension GetExtension(string extensionId);
		/// <summary>Returns the text of a "pr:key" name from plugin.resources, other text as it is.</summary>
		string GetResourceString(string name);
		/// <summary>Returns the object of a "pr:key[:index]" name from plugin.resources.</summary>
		object GetResourceObject(string name);
	}

	/// <summary>
	/// A plug-in another plug-in requires.
	/// </summary>
	public interface IPluginPrerequisite
	{
		string Identifier { get; }
		bool IsOptional { get; }
		Version Version { get; }
		Version ResolvedVersion { get; }
	}

	/// <summary>
	/// The kind of a plug-in library; a library can be code and resources at once.
	/// </summary>
	[Flags]
	public enum LibraryType
	{
		Unknown = 0,
		Code = 0x01,
		Resources = 0x02,
		Native = 0x04
	}

	/// <summary>
	/// A library (assembly or native DLL) of a plug-in.
	/// </summary>
	public interface ILibrary
	{
		string FileName { get; }
		LibraryType LibraryType { get; }
		string ResourceBaseName { get; }
		Version FileVersion { get; }
		IPluginDescriptor Plugin { get; }
	}

	/// <summary>
	/// The plug-in registry: plug-ins, extension points and extensions read from the manifests.
	/// </summary>
	public interface IPluginRegistry
	{
		IPluginDescriptor[] PluginDescriptors { get; }
		IPluginDescriptor GetPluginDescriptor(string pluginId);
		IPluginDescriptor GetPluginDescriptor(string pluginId, Version pluginVersion);
		IPluginDescriptor[] GetPluginDescriptors(string pluginId);
		IExtensionPoint[] ExtensionPoints { get; }
		IExtensionPoint GetExtensionPoint(string extensionPointId);
		IExtension GetExtension(string extensionId);
		IExtension[] GetExtensions(string extensionPointId);
		IConfigurationElement[] GetConfigurations(string extensionPointId);
		IConfigurationElement[] GetConfigurations(string extensionPointId, string extensionId);
	}
}
