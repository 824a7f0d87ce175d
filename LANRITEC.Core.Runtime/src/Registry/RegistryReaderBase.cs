using System;

namespace LANRITEC.Core.Runtime.Registry
{
	/// <summary>
	/// Base of the classes that read the extensions of one extension point. A subclass handles
	/// each top-level element of an extension in <see cref="ReadElement"/>; an element it does
	/// not know is logged and skipped.
	/// </summary>
	public abstract class RegistryReaderBase
	{
		/// <summary>The name of the description child element.</summary>
		protected const string tagDescription = "description";

		protected RegistryReaderBase()
		{
		}

		/// <summary>
		/// Returns the text of the first description child of the element, or an empty string.
		/// </summary>
		protected virtual string GetDescription(IConfigurationElement config)
		{
			string description = config.GetText(tagDescription);
			return description != null ? description : String.Empty;
		}

		/// <summary>
		/// Logs a problem of an element, naming the plug-in and the extension point.
		/// </summary>
		protected virtual void LogError(IConfigurationElement element, string text)
		{
			IExtension extension = element.Extension;
			string where = extension == null ? String.Empty :
				"Plugin " + extension.PluginDescriptor.Identifier + ", extension " + (extension.ExtensionPoint != null ? extension.ExtensionPoint.Identifier : String.Empty) + "\n";
			Platform.Log(new Status(StatusSeverities.Error, RuntimePlugin.Identifier, 0, where + text, null));
		}

		protected virtual void LogMissingAttribute(IConfigurationElement element, string attributeName)
		{
			LogError(element, "Required attribute '" + attributeName + "' not defined");
		}

		protected virtual void LogUnknownElement(IConfigurationElement element)
		{
			LogError(element, "Unknown extension tag found: " + element.Name);
		}

		/// <summary>
		/// Reads the elements; an element <see cref="ReadElement"/> does not take is logged.
		/// </summary>
		protected virtual void ReadElements(IConfigurationElement[] elements)
		{
			foreach (IConfigurationElement element in elements)
				if (!ReadElement(element))
					LogUnknownElement(element);
		}

		protected virtual void ReadExtension(IExtension extension)
		{
			ReadElements(extension.Configurations);
		}

		/// <summary>
		/// Reads every extension of the extension point (full identifier); a missing point gives
		/// nothing to read.
		/// </summary>
		public virtual void ReadRegistry(IPluginRegistry registry, string extensionPointId)
		{
			IExtensionPoint point = registry == null ? null : registry.GetExtensionPoint(extensionPointId);
			if (point == null)
				return;
			foreach (IExtension extension in point.Extensions)
				ReadExtension(extension);
		}

		/// <summary>
		/// Reads one element; returns false when the element is not one this reader knows.
		/// </summary>
		protected abstract bool ReadElement(IConfigurationElement element);
	}
}
