using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Text;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Util;

namespace LANRITEC.Core.Runtime.Impl.Registry
{
  /// <summary>
  /// A default implementation of IPluginDescriptor.
  /// </summary>
  internal class PluginDescriptor : SessionPropertiesPlatformObject, IPluginDescriptor, IAdaptable, ISessionPropertiesHolder, IPersistentPropertiesHolder, IPropertyPublisher
  {
    private const char  IDENTIFIER_SEPARATOR    = '.';
    private const string RESOURCE_NAME_SEPARATORS = ":";
    
    public const string PLUGIN_RESOURCE_PREFIX = "pr:";
    /// <summary>
    /// Resource names carry the "pr:" prefix; any other string, including null, is treated as
    /// literal text.
    /// </summary>
    public static bool IsResourceName(string name)
    {
      return name != null && name.StartsWith(PLUGIN_RESOURCE_PREFIX);
    }

    private string              identifier;
    private Version             version;
    private string              name;
    private string              providerName;
    private string              className;
    private ILibrary[]          libraries;
    private IPluginPrerequisite[] prerequisites;
    private IExtensionPoint[]   extensionPoints;
    private IExtension[]        extensions;
    private IPath               installPath;

    public string Identifier
    {
      get
      {
        return this.identifier;
      }
      set
      {
        // Values are trimmed, and a blank or all-whitespace identifier is stored as null, so
        // callers test for null only.
        this.identifier = value != null ? value.Trim() : null;
        if (this.identifier == string.Empty)
          this.identifier = null;
      }
    }

    public Version Version
    {
      get
      {
        return this.version;
      }
      set
      {
        this.version = value;
      }
    }

    public string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        this.name = value != null ? value.Trim() : null;
        if (this.name == string.Empty)
          this.name = null;
      }
    }

    public string ProviderName
    {
      get
      {
        return this.providerName;
      }
      set
      {
        this.providerName = value != null ? value.Trim() : null;
        if (this.providerName == string.Empty)
          this.providerName = null;
      }
    }

    public string GetClassName()
    {
      return this.className;
    }

    public string ClassName
    {
      get
      {
        return this.className;
      }
      set
      {
        this.className = value != null ? value.Trim() : null;
        if (this.className == string.Empty)
          this.className = null;
      }
    }

    protected static ILibrary[] theEmptyLibrariesArray    = new ILibrary[0];
    public ILibrary[] Libraries
    {
      get
      {
        // An empty array assigned by the setter is stored as null, and the getter hands back a
        // shared empty array instead, so callers never see null.
        return this.libraries != null ? this.libraries : theEmptyLibrariesArray;
      }
      set
      {
        this.libraries = value;
        if (this.libraries != null && this.libraries.Length == 0)
          this.libraries = null;
      }
    }

    protected static IPluginPrerequisite[] theEmptyPrerequisitesArray = new IPluginPrerequisite[0];
    public IPluginPrerequisite[] Prerequisites
    {
      get
      {
        return this.prerequisites != null ? this.prerequisites : theEmptyPrerequisitesArray;
      }
      set
      {
        this.prerequisites = value;
        if (this.prerequisites != null && this.prerequisites.Length == 0)
          this.prerequisites = null;
      }
    }

    protected static IExtensionPoint[] theEmptyExtensionPointsArray	= new IExtensionPoint[0]; 
    public IExtensionPoint[] ExtensionPoints
    {
      get
      {
        return this.extensionPoints != null ? this.extensionPoints : theEmptyExtensionPointsArray;
      }
      set
      {
        this.extensionPoints = value;
        if (this.extensionPoints != null && this.extensionPoints.Length == 0)
          this.extensionPoints = null;
      }
    }

    protected static IExtension[] theEmptyExtensionsArray     = new IExtension[0];
    public IExtension[] Extensions
    {
      get
      {
        return this.extensions != null ? this.extensions : theEmptyExtensionsArray;
      }
      set
      {
        this.extensions = value;
        if (this.extensions != null && this.extensions.Length == 0)
          this.extensions = null;
      }
    }

    public IPath InstallLocation
    {
      get
      {
        return this.installPath;
      }
      set
      {
        // The install path is stored in absolute form; a null value throws here rather than being
        // stored.
        this.installPath = value.MakeAbsolute();
      }
    }

    public IPath StateLocation
    {
      get
      {
        // The state location is requested with a flag of true, whereas LoadPersistentProperties
        // passes false for the same folder.
        return InternalPlatform.GetPluginStateLocation(this, true);
      }
    }


    public IPath LogLocation
    {
      get
      {
        return InternalPlatform.GetPluginLogLocation(this, true);
      }
    }


    public bool IsActivated
    {
      get
      {
        // True once the Plugin property has started the plug-in; reading the descriptor alone
        // never activates it.
        return this.pluginObject != null;
      }
    }

    /// <summary>
    /// Matching is by exact identifier only, and the first match wins if identifiers repeat.
    /// </summary>
    public IExtensionPoint GetExtensionPoint(string extensionPointId)
    {
      if (this.extensionPoints == null)
        return null;
      foreach (IExtensionPoint candidate in this.extensionPoints)
      {
        if (candidate.Identifier == extensionPointId)
          return candidate;
      }
      return null;
    }

    public IExtension GetExtension(string extensionId)
    {
      if (this.extensions == null)
        return null;
      foreach (IExtension candidate in this.extensions)
      {
        if (candidate.Identifier == extensionId)
          return candidate;
      }
      return null;
    }

    /// <summary>
    /// Returns the localized string for a "pr:" name, or the name unchanged when it is not a
    /// resource name, no resource manager exists, the lookup throws, or the key is missing.
    /// </summary>
    public string GetResourceString(string name)
    {
      if (!IsResourceName(name))
        return name;

      try
      {
        // With no plugin.resources file the resource manager is null, so this throws and falls
        // through to returning the name.
        string text = this.ResourceManager.GetString(name.Substring(PLUGIN_RESOURCE_PREFIX.Length));
        if (text != null)
          return text;
      }
      catch
      {
      }
      return name;
    }

    /// <summary>
    /// Accepts "pr:key" or "pr:key:index"; with an index, the resource must be a horizontal strip
    /// of square icons.
    /// </summary>
    public object GetResourceObject(string name)
    {
      if (!IsResourceName(name))
        return null;

      // For "pr:tools:2" the parts are "pr", "tools" and "2".
      string[] parts = name.Split(RESOURCE_NAME_SEPARATORS.ToCharArray());

      object resource = null;
      try
      {
        resource = this.ResourceManager.GetObject(parts[1]);
      }
      catch
      {
      }

      if (parts.Length == 3 && resource != null && resource is Bitmap)
      {
        // A non-numeric index throws a FormatException here, because this part is not inside the
        // try block.
        int index = int.Parse(parts[2]);
        Bitmap sourceBitmap = resource as Bitmap;
        // Each icon is taken to be as wide as the strip is high: for a 16-pixel-high strip, index
        // 2 covers x from 32 to 47.
        int iconWidth = sourceBitmap.Height;
        Rectangle iconRect = new Rectangle(index * iconWidth, 0, iconWidth, iconWidth);
        // The clone is a new Bitmap cut from the cached strip, so callers get a separate image
        // each time.
        resource = sourceBitmap.Clone(iconRect, sourceBitmap.PixelFormat);
      }
      return resource;
    }

    /// <summary>
    /// The resource manager exposed by the descriptor.  This member is intended for use by the
    /// system and is not generally part of the API for plug-in descriptor.
    /// This method will not force the plug-in environment to start.
    /// </summary>
    public ResourceManager ResourceManager
    {
      // The manager is created once and cached; while no plugin.resources file exists it stays
      // null and the file check is repeated on every call.
      get
      {
        if (this.resourceManager != null)
          return this.resourceManager;

        // Requires InstallLocation to be set before any resource lookup.
        Assert.IsValidOperation(this.installPath != null);

        string resourcesLocation = this.installPath.Append("plugin.resources").ToOSString();
        if (File.Exists(resourcesLocation))
          this.resourceManager = ResourceManager.CreateFileBasedResourceManager("plugin", this.installPath.ToOSString(), null);

        return this.resourceManager;
      }
    }

    /// <summary>
    /// Returns the plugin which this descriptor object represents.
    /// Note that most clients don't need to deal with plugins at all and
    /// thus shouldn't need to interact with IPluginDescriptor. Asking
    /// IPluginDescriptor for a Plugin should be last resort.
    /// </summary>
    public Plugin Plugin
    {
      get
      {
        // The lock makes concurrent first callers start the plug-in only once.
        lock (this)
        {
          if (this.pluginObject == null)
            this.pluginObject = InternalPlatform.StartPlugin(identifier, version);
        }
        return this.pluginObject;
      }
    }

    /// <summary>
    /// Plugin's preference store
    /// </summary>
    private IPreferences pluginPreferences = null;
    public IPreferences PluginPreferences
    {
      get
      {
        // Created lazily without locking; the file sits in the plug-in's state folder.
        if (this.pluginPreferences == null)
        {
          string path = this.StateLocation.Append(PluginPreferencesFileName).ToOSString();
          this.pluginPreferences = new XMLPreferences(path);
        }
        return this.pluginPreferences;
      }
    }

    #region private fileds
    // The plugin class instance
    private Plugin pluginObject = null;

    // The plugin based resource manager instance
    private ResourceManager resourceManager = null;
    #endregion

    #region IPropertyProvider

    public const string PluginPreferencesFileName           = "preferences.xml";
    public const string PluginPropertiesFileName = "plugin.properties";

    /// <summary>
    /// The persistent properties default set.   Maps string property names to property values (<code>Object</code> or <code>null</code>).
    /// </summary>
    protected Dictionary<string, object> defaultProperties;

    /// <summary>
    /// The persistent properties user set.   Maps string property names to property values (<code>Object</code> or <code>null</code>).
    /// </summary>
    protected Dictionary<string, object> userProperties;

    /// <summary>
    /// Read the persistent properties for this element.  If no properties are specified, do not create a properties set
    /// to minimize memory footprint.
    /// </summary>
    public void LoadPersistentProperties()
    {
      // Both sets are cleared first, so a reload with no files present leaves no stale values.
      defaultProperties = null;
      userProperties = null;
      Dictionary<string, object> properties = null;

      string pathToProperties = this.InstallLocation.Append(PluginPropertiesFileName).ToOSString();
      if (File.Exists(pathToProperties))
      {
        properties = new Dictionary<string, object>();
        new PersistentPropertiesReader(properties).Read(pathToProperties, null);
        // An empty file produces no dictionary, which keeps the sets null to save memory.
        if (properties.Count > 0)
          this.defaultProperties = properties;
        properties = null;
      }

      // The defaults come from the install folder and the user set from the state folder, which is
      // where SavePersistentProperties writes.
      string pathToPropertiesState = InternalPlatform.GetPluginStateLocation(this, false).Append(PluginPropertiesFileName).ToOSString();
      if (File.Exists(pathToPropertiesState))
      {
        properties = new Dictionary<string, object>();
        new PersistentPropertiesReader(properties).Read(pathToPropertiesState, null);
        if (properties.Count > 0)
          this.userProperties = properties;
        properties = null;
      }

    }

    /// <summary>
    /// Write the current persistent properties to storage.  If no element properties are defined, then no disk
    /// based storage is used.
    /// </summary>
    public void SavePersistentProperties() 
    {
      // Save these properties in the .state folder.
      string pathToPropertiesState = this.StateLocation.Append(PluginPropertiesFileName).ToOSString();
      // With no user values left, the file is deleted so the next load falls back entirely to the
      // defaults.
      if (this.userProperties == null || this.userProperties.Count == 0)
      {
        if (File.Exists(pathToPropertiesState))
          File.Delete(pathToPropertiesState);
      }
      else
      {
        new PersistentPropertiesWriter(userProperties).Write(pathToPropertiesState, null);
      }
    }

    public Hashtable GetPersistentPropertiesTable() { return null; }

    public string[] PersistentPropertyNames
    {
      get
      {
        // The result is the concatenation of both key sets, so a name present in both appears
        // twice.
        string[] result = new string[(this.defaultProperties != null ? this.defaultProperties.Count : 0) + (this.userProperties != null ? this.userProperties.Count : 0)];
        if (this.defaultProperties != null)
          this.defaultProperties.Keys.CopyTo(result, 0);
        if (this.userProperties != null)
          this.userProperties.Keys.CopyTo(result, this.defaultProperties != null ? this.defaultProperties.Count : 0);

        return result;
      }
    }

    /// <summary>
    /// Return the named property value.  First check in the user properties list.  If the property
    /// does not exist, then look in the default properties list.  Return <code>null</code> if no property
    /// exists.
    /// </summary>
    public object GetPersistentProperty(string propertyName)
    { 
      if ((this.userProperties != null) && this.userProperties.ContainsKey(propertyName))
        return this.userProperties[propertyName];
      else if ((this.defaultProperties != null) && this.defaultProperties.ContainsKey(propertyName))
        return this.defaultProperties[propertyName];
      else
        return null;
    }

    /// <summary>
    /// Set the named property value.  Store non-default values in the cross session user properties list.
    /// Default values are stored, as necessary, in the design-time default properties list, which is in read-only storage.
    /// </summary>
    public void SetPersistentProperty(string propertyName, object value)
    {
      if (propertyName == null) return;

      object oldValue = this.GetPersistentProperty(propertyName);
      // Setting the current effective value does nothing, and no file write or event happens.
      if (oldValue == null ? value == null : oldValue.Equals(value)) return;

      object defaultValue = null;
      if (this.defaultProperties != null) this.defaultProperties.TryGetValue(propertyName, out defaultValue);

      // A null value, or one equal to the default, removes the user override rather than storing a
      // copy; the effective value then becomes the default.
      if (value == null || (defaultValue != null && defaultValue.Equals(value)))
      {
        if (this.userProperties != null)
          this.userProperties.Remove(propertyName);
      }
      else
      {
        if (this.userProperties == null) this.userProperties = new Dictionary<string, object>();
        this.userProperties[propertyName] = value;
      }

      // Every real change is written to disk at once, before the listeners are notified.
      this.SavePersistentProperties();

      // Notify Listeners (if any) by firing an event.
      this.OnPropertyChanged(new PropertyChangedArgs(propertyName, oldValue, value));
    }

    public string GetPersistentProperty(string propertyName, string defaultValue)
    {
      object result = GetPersistentProperty(propertyName);
      // A stored value of another type is ignored and the caller's default is returned.
      return result is string ? (string) result : defaultValue;
    }
    public void SetPersistentProperty(string propertyName, string value)
    {
      this.SetPersistentProperty(propertyName, (object) value);
    }
    public bool GetPersistentProperty(string propertyName, bool defaultValue)
    {
      object result = this.GetPersistentProperty(propertyName);
      return result is bool ? (bool)result : defaultValue;
    }
    public void SetPersistentProperty(string propertyName, bool value)
    {
      this.SetPersistentProperty(propertyName, (object)value);
    }
    public double GetPersistentProperty(string propertyName, double defaultValue)
    {
      object result = this.GetPersistentProperty(propertyName);
      return result is double ? (double)result : defaultValue;
    }
    public void SetPersistentProperty(string propertyName, double value)
    {
      this.SetPersistentProperty(propertyName, (object)value);
    }
    public byte[] GetPersistentProperty(string propertyName, byte[] defaultValue)
    {
      object result = GetPersistentProperty(propertyName);
      return result is byte[] ? (byte[])result : defaultValue;
    }
    public void SetPersistentProperty(string propertyName, byte[] value)
    {
      this.SetPersistentProperty(propertyName, (object)value);
    }
    #endregion IPropertyProvider

    #region IPropertyPublisher
    private PropertyChangedHandler propertyChanged;

    /// <summary>
    /// Delegate for the PropertyChanged event of this element.
    /// </summary>
    public event PropertyChangedHandler PropertyChanged
    {
      // The synchronized accessors lock the instance, matching the lock used by Plugin.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.propertyChanged += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.propertyChanged -= value; }
    }

    /// <summary>
    /// Notify listeners on this element that a property has changed.  Identify the property, its old value,
    /// and its new value.
    /// </summary>
    public virtual void OnPropertyChanged(PropertyChangedArgs e)
    {
      // if there are listeners, notify them.
      if (this.propertyChanged != null)
        this.propertyChanged(this, e);
    }

    #endregion IPropertyPublisher
  }
}
