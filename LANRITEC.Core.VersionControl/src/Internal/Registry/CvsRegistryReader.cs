/*
 * Base for readers that walk the plugin extensions registered at a named extension point and hand
 * each configuration element to the subclass's ReadElement. ReadRegistry fetches a point's
 * extensions once, sorts them by plugin identifier and caches them in a static table shared by all
 * readers; ReadExtension and ReadElements then visit every element in that order and log each
 * element the subclass rejects.
 */
using System;
using System.Collections;
using System.Text;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.VersionControl.Internal.Registry {
  public abstract class CvsRegistryReader {
    /// <summary>
    /// Keyed by extension point identifier; nothing in this class removes entries, so extensions
    /// added later for a cached point are not seen.
    /// </summary>
    protected static Hashtable extensionPoints = new Hashtable();

    #region Constants

    protected const string tagDescription = "description";
    protected const string tagSeparator = ".";

    #endregion

    #region Constructor

    protected CvsRegistryReader() {
    }

    #endregion

    protected virtual string GetDescription(IConfigurationElement config) {
      IConfigurationElement[] list = config.GetChildren(tagDescription);
      // Only the first description child is used; without one the result is an empty string.
      if (list.Length >= 1)
        return list[0].Value;
      return "";
    }

    #region Logging

    protected virtual void LogError(IConfigurationElement element, String text) {
      IExtension extension = element.Extension;
      IPluginDescriptor plugin = extension.PluginDescriptor;

      StringBuilder buf = new StringBuilder();
      // The message names the contributing plugin and the extension point, then puts the text on a
      // new line.
      buf.Append("Plugin " + plugin.Identifier + ", extension " + extension.ExtensionPoint.Identifier);
      buf.Append("\n" + text);
      CvsCorePlugin.Log(buf.ToString());
    }

    protected virtual void LogMissingAttribute(IConfigurationElement element, String attributeName) {
      LogError(element, "Required attribute '" + attributeName + "' not defined");
    }

    protected virtual void LogMissingElement(IConfigurationElement element, String elementName) {
      LogError(element, "Required sub element '" + elementName + "' not defined");
    }

    protected virtual void LogMissingElement(IConfigurationElement element) {
      LogError(element, "Unknown extension tag found: " + element.Name);
    }

    protected virtual IExtension[]  OrderExtensions(IExtension[] extensions) {
      IExtension[] sortedExtensions = new IExtension[extensions.Length];
      // Sorting a copy keeps the caller's array in its original order.
      Array.Copy(extensions, 0, sortedExtensions, 0, extensions.Length);
      IComparer comparator = new ExtensionComparator(this);
      // Extensions are ordered by plugin identifier using a culture-aware, case-sensitive
      // String.Compare, so those from one plugin end up next to each other.
      Array.Sort(sortedExtensions, comparator);
      return sortedExtensions;
    }

    protected virtual void ReadElementChildren(IConfigurationElement element) {
      ReadElements(element.Children);
    }

    /**
     * Read a number of child elements.
     */
    protected virtual void ReadElements(IConfigurationElement[] elements) {
      for (int i = 0; i < elements.Length; i++) {
        // False means the subclass did not recognise the tag, which is logged as an unknown tag.
        if (!ReadElement(elements[i]))
          LogMissingElement(elements[i]);
      }
    }

    protected abstract bool ReadElement(IConfigurationElement element);

    protected virtual void ReadExtension(IExtension extension) {
      ReadElements(extension.Configurations);
    }

    public virtual void ReadRegistry(IPluginRegistry registry, String extensionPoint) {
      String id = extensionPoint;
      IExtension[] extensions = (IExtension[])extensionPoints[id];
      if (extensions == null) {
        IExtensionPoint point = registry.GetExtensionPoint(id);
        // A missing extension point is not cached, so a later call looks it up again.
        if (point == null)
          return;
        extensions = point.Extensions;
        extensions = OrderExtensions(extensions);
        extensionPoints[id] = extensions;
      }
      for (int i = 0; i < extensions.Length; i++)
        ReadExtension(extensions[i]);
    }

    class ExtensionComparator : IComparer {
      CvsRegistryReader registryReader;
      public ExtensionComparator(CvsRegistryReader registryReader) {
        this.registryReader = registryReader;
      }

      public CvsRegistryReader RegistryReader {
        get {
          return registryReader;
        }
      }

      /// <summary>
      /// Both arguments must be IExtension, or the casts throw.
      /// </summary>
      public virtual int Compare(Object arg0, Object arg1) {
        String str0 = ((IExtension)arg0).PluginDescriptor.Identifier;
        String str1 = ((IExtension)arg1).PluginDescriptor.Identifier;
        return String.Compare(str0, str1, false);
      }
    }

    #endregion
  }
}
