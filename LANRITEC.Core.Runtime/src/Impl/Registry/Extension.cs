using System;
using System.Collections;
using System.Xml;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime.Impl.Registry {
    /// <summary>
    /// Represents the default <see cref="IExtension"/>.
    /// </summary>
    internal class Extension : IExtension
    {
        /// <summary>
        /// Store the configurations like an empty array.
        /// </summary>
        protected static IConfigurationElement[] theEmptyConfigurationsArray =
            new IConfigurationElement[0];
        /// <summary>
        /// The identifier separator char.
        /// </summary>
        private const char IDENTIFIER_SEPARATOR = '.';
        /// <summary>
        /// Store the plugin descriptor.
        /// </summary>
        private IPluginDescriptor plugin = null;
        /// <summary>
        /// Store the extension point.
        /// </summary>
        private IExtensionPoint point = null;
        /// <summary>
        /// Store the identifier.
        /// </summary>
        private string identifier = null;
        /// <summary>
        /// Store the name.
        /// </summary>
        private string name = null;
        /// <summary>
        /// Store the configuration in an xml format and will be destroyed when used.
        /// </summary>
        private string configurationXml = null;
        /// <summary>
        /// Store the configurations.
        /// </summary>
        private IConfigurationElement[] configurations = null;

        /// <summary>
        /// Creates a new instance of <see cref="Extension"/>.
        /// </summary>
        /// <param name="plugin">The plugin that is the owner.</param>
        public Extension(IPluginDescriptor plugin)
        {
            this.PluginDescriptor = plugin;
        }

        /// <summary>
        /// Get the hashcode.
        /// </summary>
        /// <returns>The hashcode value.</returns>
        public override int GetHashCode()
        {
            // The base hash is per instance, so two extensions with equal identifiers still hash
            // differently. The addition wraps on overflow in the default unchecked context.
            int result = base.GetHashCode();
            if (identifier != null) result += identifier.GetHashCode();
            return result;
        }

        #region IExtension Members

        /// <summary>
        /// Gets or sets the <see cref="IPluginDescriptor">plugin that owns</see> the extension.
        /// </summary>
        /// <value>The plugin descriptor.</value>
        public IPluginDescriptor PluginDescriptor
        {
            get
            {
                return plugin;
            }
            set
            {
                plugin = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IExtensionPoint">extension point to which extends</see>.
        /// </summary>
        public IExtensionPoint ExtensionPoint
        {
            get
            {
                return point;
            }
            set
            {
                point = value;
            }
        }

        /// <summary>
        /// Gets the simple extension identifier.
        /// </summary>
        /// <value>Will be the part of the <see cref="IExtension.Identifier"/>
        /// that follows the plugin identifier part.</value>
        public string SimpleIdentifier
        {
            get
            {
                if (identifier == null) return null;
                // Example: with plugin "A.B", "A.B.C.D" gives "C.D". Without the plugin prefix,
                // "X.Y.Z" gives "Z", and "Z" alone is returned whole. The index points at the
                // separator, so the +1 skips it.
                int index = -1;
                // Search the string for the plugin identifier portion, if found compute the
                // substring from the position right after, otherwise get the string after
                // the last point.
                if (plugin != null &&
                    identifier.StartsWith(plugin.Identifier + IDENTIFIER_SEPARATOR))
                    index = plugin.Identifier.Length;
                else index = identifier.LastIndexOf(IDENTIFIER_SEPARATOR);
                return index == -1 ? identifier : identifier.Substring(index + 1);
            }
        }

        /// <summary>
        /// Gets or sets the identifier of the extension consisting by plugin identifier 
        /// followed by a simple identifier.
        /// </summary>
        /// <example>This fragment of code sets the identifier for both items: plugin and extension.
        /// pluginDescriptor = registry.GetPluginDescriptor("LANRITEC.Core.Runtime");
        /// extension.Identifier = pluginDescriptor.Identifier + ".SampleExtension";
        /// </example>
        public string Identifier
        {
            get
            {
                return identifier;
            }
            set
            {
                // An empty or whitespace-only value is stored as null. For example, "  a.b " is
                // stored as "a.b".
                identifier = value != null ? value.Trim() : null;
                if (identifier == string.Empty) identifier = null;
            }
        }

        /// <summary>
        /// Gets or sets the extension name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value != null ? value.Trim() : null;
                if (name == string.Empty) name = null;
            }
        }

        /// <summary>
        /// Gets the declared configurations.
        /// </summary>
        /// <value>The configurations.</value>
        public IConfigurationElement[] Configurations
        {
            get
            {
                if (configurations == null) BuildConfigurations();
                // An empty result is a shared static array, so callers must not modify it.
                return configurations != null ? configurations : theEmptyConfigurationsArray;
            }
        }

        /// <summary>
        /// Gets the specified configurations.
        /// </summary>
        /// <param name="name">The configuration name.</param>
        /// <returns>Configurations list.</returns>
        public IConfigurationElement[] GetConfigurations(string name)
        {
            if (configurations == null) BuildConfigurations();
            if (configurations == null) return theEmptyConfigurationsArray;
            ArrayList list = new ArrayList();
            int i = 0, count = configurations.Length;
            for (;i < count; i ++)
            {
                // The name match is ordinal and case-sensitive, covers top-level elements only,
                // and never matches a null name.
                if (configurations[i].Name == name) list.Add(configurations[i]);
            }
            IConfigurationElement[] result = new IConfigurationElement[list.Count];
            list.CopyTo(result);
            return result;
        }

        #endregion

        /// <summary>
        /// Sets the configuration xml from which the configurations are built.
        /// </summary>
        public void SetConfigurationXml(string value)
        {
            configurationXml = value;
        }

        /// <summary>
        /// Builds the configurations.
        /// </summary>
        private void BuildConfigurations()
        {
            XmlDocument doc = new XmlDocument();
            // Setting the resolver to null stops the parser from fetching any external DTD or
            // entity while loading the stored text.
            doc.XmlResolver = null;
            // SetConfigurationXml must have been called before configurations are first read. The
            // text is kept until a build yields at least one element, so a root with no children
            // is parsed again on every read.
            doc.LoadXml(configurationXml);
            if (doc.DocumentElement.HasChildNodes)
            {
                // Every element child of the root becomes a top-level element; comments and
                // other nodes are skipped, as on nested levels.
                ArrayList nodes = new ArrayList();
                // Process children.
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    if (node.NodeType == XmlNodeType.Element)
                        nodes.Add(BuildConfiguration(node, this));
                if (nodes.Count > 0)
                {
                    configurations = new IConfigurationElement[nodes.Count];
                    nodes.CopyTo(configurations);
                    // Destroy xml text when the configurations were built.
                    configurationXml = null;
                }
            }
        }

        /// <summary>
        /// Builds a configuration element from an xml node.
        /// </summary>
        private IConfigurationElement BuildConfiguration(XmlNode node, object parent)
        {
            ConfigurationElement config = new ConfigurationElement(parent);
            config.Name = node.LocalName;
            if (node.Attributes.Count > 0)
            {
                ArrayList names = new ArrayList();
                ArrayList values = new ArrayList();
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    names.Add(attribute.LocalName);
                    values.Add(attribute.Value);
                }
                string[] nameArray = new string[names.Count];
                names.CopyTo(nameArray);
                string[] valueArray = new string[values.Count];
                values.CopyTo(valueArray);
                config.SetAttributes(nameArray, valueArray);
            }
            // If there are child nodes, cycle recursivelly otherwise just set the value as is.
            if (node.HasChildNodes)
            {
                ArrayList children = new ArrayList();
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Only element and text children are used. If there are several text nodes,
                    // the last one sets the value, and other node types are ignored.
                    if (child.NodeType == XmlNodeType.Element)
                        children.Add(BuildConfiguration(child, config));
                    else if (child.NodeType == XmlNodeType.Text)
                        config.ValueAsIs = child.Value;
                }
                // An element with only text children still gets an empty Children array, not null.
                IConfigurationElement[] childrenArray = new IConfigurationElement[children.Count];
                children.CopyTo(childrenArray);
                config.Children = childrenArray;
            }
            // Just set the value as is.
            else config.ValueAsIs = node.Value;
            return config;
        }
    }
}
