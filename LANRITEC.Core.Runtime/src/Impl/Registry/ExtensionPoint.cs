/*
 * Models an extension point owned by a plug-in descriptor, holding its identifier, name, schema
 * path and the extensions attached to it. Each string setter trims its input and stores blank text
 * as null, and the extensions setter stores an empty array as null, so one null check inside the
 * class covers both cases. Getters that return arrays hand back a shared zero-length array instead
 * of null. Extension lookup accepts either a full or a simple identifier, and
 * GetConfigurations(string) builds on that lookup.
 */
namespace LANRITEC.Core.Runtime.Impl.Registry
{
    using LANRITEC.Core.Runtime.Registry;
    using System;
    using System.Collections;

    internal class ExtensionPoint : IExtensionPoint
    {
        private const char IDENTIFIER_SEPARATOR = '.';
        private IPluginDescriptor plugin;
        private string identifier;
        private string name;
        private string schemaPath;
        private IExtension[] extensions;

        public ExtensionPoint(IPluginDescriptor plugin)
        {
            this.PluginDescriptor = plugin;
        }

        /// <summary>
        /// Zero-length arrays are shared by every instance and returned to callers in place of
        /// null.
        /// </summary>
        protected static IConfigurationElement[] theEmptyConfigurationsArray = new IConfigurationElement[0];
        protected static IExtension[] theEmptyExtensionsArray = new IExtension[0];

        public IPluginDescriptor PluginDescriptor
        {
            get
            {
                return this.plugin;
            }
            set
            {
                this.plugin = value;
            }
        }

        public string SimpleIdentifier
        {
            get
            {
                if (this.identifier == null)
                {
                    return null;
                }
                int index = -1;
                // When the identifier starts with the owning plug-in's identifier plus a dot,
                // index lands on that dot. For plug-in "a.b" and identifier "a.b.c.d", index is 3
                // and the result is "c.d".
                if ((this.plugin != null) && this.identifier.StartsWith(this.plugin.Identifier + '.'))
                {
                    index = this.plugin.Identifier.Length;
                }
                else
                {
                    // Without a matching plug-in prefix, only the text after the last dot is kept,
                    // so "x.y.z" gives "z". An identifier with no dot is returned whole.
                    index = this.identifier.LastIndexOf('.');
                }
                return ((index != -1) ? this.identifier.Substring(index + 1) : this.identifier);
            }
        }

        public string Identifier
        {
            get
            {
                return this.identifier;
            }
            set
            {
                // Whitespace-only input trims to empty and is then stored as null.
                this.identifier = ((value != null) ? value.Trim() : null);
                if (this.identifier == string.Empty)
                {
                    this.identifier = null;
                }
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
                this.name = ((value != null) ? value.Trim() : null);
                if (this.name == string.Empty)
                {
                    this.name = null;
                }
            }
        }

        public string SchemaPath
        {
            get
            {
                return this.schemaPath;
            }
            set
            {
                this.schemaPath = ((value != null) ? value.Trim() : null);
                if (this.schemaPath == string.Empty)
                {
                    this.schemaPath = null;
                }
            }
        }

        /// <summary>
        /// Returns all configuration elements declared via this extension point.
        /// There will be no elements if this extension point has no configuration
        /// declarations.
        /// </summary>
        public IConfigurationElement[] GetConfigurations()
        {
            if (this.extensions == null)
            {
                return theEmptyConfigurationsArray;
            }
            // The extension count only sets the initial capacity. The list grows to hold every
            // element of every extension.
            ArrayList list = new ArrayList(this.extensions.Length);
            // Each element is cast to the concrete Extension type, so the array must hold that
            // type.
            foreach (Extension extension in this.extensions)
            {
                IConfigurationElement[] elements = extension.Configurations;
                // Extensions with null or empty configurations add nothing.
                if ((elements != null) && (elements.Length > 0))
                {
                    list.AddRange(elements);
                }
            }
            // A new array is built on each call, so callers can change it without touching the
            // extensions.
            IConfigurationElement[] result = new IConfigurationElement[list.Count];
            list.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Returns the configuration elements of the given extension.
        /// There are no configuration elements if the extension has no
        /// configuration declaration or if there is no extension with the given
        /// id in this extension point.
        /// </summary>
        public IConfigurationElement[] GetConfigurations(string extensionId)
        {
            IExtension extension = this.GetExtension(extensionId);
            return ((extension != null) ? extension.Configurations : theEmptyConfigurationsArray);
        }

        public IExtension[] Extensions
        {
            get
            {
                return ((this.extensions != null) ? this.extensions : theEmptyExtensionsArray);
            }
            set
            {
                this.extensions = value;
                // An empty array is stored as null, so GetConfigurations and GetExtension treat it
                // as having no extensions.
                if ((this.extensions != null) && (this.extensions.Length == 0))
                {
                    this.extensions = null;
                }
            }
        }

        public IExtension GetExtension(string extensionId)
        {
            if (this.extensions == null)
            {
                return null;
            }
            foreach (IExtension extensionPoint in this.extensions)
            {
                // The first extension whose full or simple identifier equals extensionId is
                // returned. A null extensionId matches an extension whose identifier is null.
                if ((extensionPoint.Identifier == extensionId) || (extensionPoint.SimpleIdentifier == extensionId))
                {
                    return extensionPoint;
                }
            }
            return null;
        }
    }
}
