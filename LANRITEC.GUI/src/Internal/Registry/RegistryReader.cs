using System;
using System.Collections;
using System.Text;

using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Registry
{
    /// <summary>
	/// Base class for all classes which read configuration information from the plugin registry.
	/// Extenders should override the method <code>readElement</code> to handle specific configuration
	/// elements. 
	/// An optional utility for logging missing attributes is available.
	/// 
	/// The registry reader takes care of the task of enumerating and ordering registry extensions
	/// for the most efficient traversal.
	/// </summary>
	/// <since>2.1</since>
	public abstract class RegistryReader 
	{
		/// <summary>
		/// Keep track of extensions that were combined in read registry.
		/// Map is: id of extension point (namespace + '.' + plugin) -> IExtension[]		
		/// Prevents duplicated parsing of extension points
		/// </summary>
		protected static Hashtable extensionPoints = new Hashtable();
		
		// preferences for parsing a page extension
		/// <summary>
		/// Element name "description" <code>&lt; tagDescription/&gt;</code>
		/// </summary>
		protected const string tagDescription = "description";
			
		/// <summary>
		/// Extension label and id component separator. Example "org.eclipse.ui.action".
		/// </summary>
		protected const string tagSeparator = ".";
		
		/**
		 * A utility class to compare plugin names
		 * (used to sort extensions before parsing).
		 */		
		private class PluginIdComparator : IComparer 
		{			
			private RegistryReader enclosingInstance;
			
			public PluginIdComparator(RegistryReader enclosingInstance) 
			{
				InitBlock(enclosingInstance);
			}
			
			private void InitBlock(RegistryReader enclosingInstance) 
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			public RegistryReader Enclosing_Instance 
			{
				get 
				{
					return enclosingInstance;
				}				
			}

			public virtual int Compare(Object arg0, Object arg1) 
			{
				string left = ((IExtension) arg0).PluginDescriptor.Identifier;
				string right = ((IExtension) arg1).PluginDescriptor.Identifier;
				// This is an ordinal, case-sensitive comparison of plugin identifiers, so "B.x"
				// sorts before "a.x".
				return string.Compare(left, right, false);
			}
		}
		
		/// <summary>
		/// Creates an instance of this abstract class.
		/// Is intended to be called by subclasses.
		/// </summary>
		/// <since>2.1</since>
		protected RegistryReader() 
		{
		    // intentionally empty
		}
		
		/// <summary>
		/// Returns a configuration element value as a text description.
		/// </summary>
		/// <param name="config">Configuration element to be queried.</param>
		/// <since>2.1</since>
		/// <returns> the description</returns>
		protected virtual string GetDescription(IConfigurationElement config) 
		{
			IConfigurationElement[] children = config.GetChildren(tagDescription);
			// Only the first "description" child is used; with none, an empty string is returned
			// instead of null.
			if (children.Length >= 1)
				return children[0].Value;
			return "";
		}

		/// <summary>
		/// Logs an error related to a particular configuration element.
		/// </summary>
		/// <param name="element">Configuration element that caused some problem.</param>
		/// <param name="text">Description of error.</param>
		protected virtual void LogError(IConfigurationElement element, string text) 
		{
			IExtension extension = element.Extension;
			IPluginDescriptor plugin = extension.PluginDescriptor;
			StringBuilder buf = new StringBuilder();
			// The message names the contributing plugin and the extension point so that faulty XML
			// can be located.
			buf.Append("Plugin " + plugin.Identifier + ", extension " + extension.ExtensionPoint.Identifier);
			buf.Append("\n" + text);
			GUIPlugin.Log(buf.ToString());
		}
		
		/// <summary>
		/// Utility for subclasses.
		/// Logs a warning indicating that a required attribute was missing.
		/// NOTE: This method should only be used internally by the UI class. 
		/// </summary>
		/// <param name="element">Element with missing attribute.</param>
		/// <param name="attributeName">Attribute that was expected but not found.</param>
		protected virtual void LogMissingAttribute(IConfigurationElement element, string attributeName) 
		{
			LogError(element, "Required attribute '" + attributeName + "' not defined");
		}
		
		/// <summary>
		/// Utility for subclasses.
		/// Logs a warning indicating that a required subelement was missing.
		/// NOTE: This method should only be used internally by the UI class. 
		/// </summary>
		/// <param name="element">Element with missing attribute.</param>
		/// <param name="elementName">Element that was expected but not found.</param>
		protected virtual void LogMissingElement(IConfigurationElement element, string elementName) 
		{
			LogError(element, "Required sub element '" + elementName + "' not defined");
		}

		/// <summary>
		/// Logs a warning indicating that the element was not found.
		/// NOTE: This method should only be used internally by the UI class. 
		/// </summary>
		/// <param name="element">Element with missing attribute.</param>
		/// <since>2.1</since>
		protected virtual void LogMissingElement(IConfigurationElement element) 
		{
			LogError(element, "Unknown extension tag found: " + element.Name);
		}
		
		/// <summary>
		/// Order extensions in the order they should be processed.
		/// </summary>
		/// <since>2.1</since>
		/// <returns> the sorted extensions</returns>
		protected virtual IExtension[] OrderExtensions(IExtension[] extensions) 
		{
		    // The sort works on a copy, so the registry's own extension array keeps its order.
		    IExtension[] sortedExtensions = new IExtension[extensions.Length];
			Array.Copy(extensions, 0, sortedExtensions, 0, extensions.Length);
			IComparer sorter = new PluginIdComparator(this);
			Array.Sort(sortedExtensions, sorter);			
			return sortedExtensions;
		}
		
		/// <summary>
		/// Logs and skips unknown elements. 
		/// </summary>
		/// <param name="element">Element to read and process.</param>
		protected virtual void ReadElementChildren(IConfigurationElement element) 
		{
			ReadElements(element.Children);
		}
		
		/// <summary>
		/// Logs and skips unknown elements. 
		/// </summary>
		/// <param name="elements">Element subtree to be parsed.</param>
		/// <since>2.1</since> 
		protected virtual void ReadElements(IConfigurationElement[] elements) 
		{
			for (int i = 0; i < elements.Length; i++) 
			{
				// An element the subclass does not recognize is logged and skipped; the remaining
				// siblings are still read.
				if (!ReadElement(elements[i]))
					LogMissingElement(elements[i]);
			}
		}

		/// <summary>
		/// Logs and skips unknown elements
		/// You should never override this method.
		/// Override ReadElement instead.
		/// </summary>
		/// <param name="extension">Extension to be parsed.</param>
		/// <since>2.1</since>
		protected virtual void ReadExtension(IExtension extension) 
		{			
			ReadElements(extension.Configurations);
		}
		
		/// <summary>
		/// Reads elements of the specified extension point from the specified registry. The
		/// extensions are ordered once and cached, so later reads of the same extension point
		/// reuse them.
		/// <p>Implementors should only override the ReadElement and
		/// the OrderExtensions methods if required.</p>
		/// </summary>
		/// <param name="registry">Registry containing the extension point to read.</param>
		/// <param name="pluginId">Name of plugin containing extension point.</param>
		/// <param name="extensionPoint">Name of extension point to read. </param>
		/// <since>2.1</since>
		public virtual void ReadRegistry(IPluginRegistry registry, string pluginId, string extensionPoint) 
		{
			string extensionPointId = pluginId + tagSeparator + extensionPoint;
			// The cache is static and keyed only by extension point id, so every reader type
			// shares it. Extensions added to the registry after the first read are not seen.
			IExtension[] allExtensions = (IExtension[]) extensionPoints[extensionPointId];
			if (allExtensions == null) 
			{
				IExtensionPoint extPoint = registry.GetExtensionPoint(extensionPointId);
				// A missing extension point returns silently and is not cached, so the lookup is
				// repeated on every call.
				if (extPoint == null) 
				{
					// Not found
					return;
				}
				allExtensions = extPoint.Extensions;
				
				// To simplify multiple passes of the extension, we copy it to
				// a local array.
				allExtensions = OrderExtensions(allExtensions);
				extensionPoints[extensionPointId] = allExtensions;
			}	
			
			// Extensions are read again on every call, even when the array came from the cache.
			for (int i = 0; i < allExtensions.Length; i++)
				ReadExtension(allExtensions[i]);
			
		}
		
		/// <summary>
		/// Read a configuration element. 
		/// If the element is recognized and process, return true.  
		/// If it is not recognized (which indicates an error in the plugin XML) return false
		/// and the caller logs the error.
		/// </summary>
		/// <param name="element">IConfigurationElement to be read.</param>
		/// <since>2.1</since>
		/// <return>returns if the read was succesfull</return>
		protected abstract bool ReadElement(IConfigurationElement element);
	}
}
