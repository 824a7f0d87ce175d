/*
 * InstallerPublisher turns a "publisher" configuration element into a set of read-only values and
 * builds the address of that publisher's install manifest. The constructor copies the element's
 * attributes into properties with private setters and replaces missing attributes with empty
 * strings. IsValid requires a non-empty identifier, name and publisher. FromHttp joins Publisher
 * and Identifier into a ".xml" address and passes it to InstallerList.FromHttp to load the list.
 */
#region Using directives

using System;
using LANRITEC.Util;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime;

#endregion

namespace LANRITEC.Core.Runtime.Update
{
    public class InstallerPublisher
    {
        #region Constants

        private const string attId = "id";

        private const string attName = "name";

        private const string attIcon = "icon";

        private const string attPublisher = "publisher";

        #endregion Constants

        #region Instance fields

        private string identifier;

        private string name;
        
        private string publisher;

        private IPluginDescriptor declarationPlugin;

        private string iconLocation;

        private string description;

        #endregion Instance fields

        #region Constructors

        /// <summary>
        /// Construct a new publisher based on a
        /// configuration element of type "publisher".
        /// </summary>
        public InstallerPublisher(IConfigurationElement configElement, string description)
        {
            // Description is set before the null check, so it is never null, even when no element
            // is given; the other strings stay null in that case.
            this.Description = description ?? "";

            if (configElement == null) 
                return;
            this.Identifier = (configElement.GetAttribute(attId) ?? "");
            this.Name = (configElement.GetAttribute(attName) ?? "");
            this.IconLocation = (configElement.GetAttributeAsIs(attIcon) ?? "");
            this.Publisher = (configElement.GetAttribute(attPublisher) ?? "");
            // Records the descriptor of the plugin whose extension declared this element.
            this.DeclarationPlugin = configElement.Extension.PluginDescriptor;
        }

        #endregion Constructors

        #region Instance properties

        public string Identifier
        {
            get { return this.identifier; }
            private set { this.identifier = value; }
        }

        public string Name
        {
            get { return this.name; }
            private set { this.name = value; }
        }

        public string Publisher
        {
            get { return this.publisher; }
            private set { this.publisher = value; }
        }

        public IPluginDescriptor DeclarationPlugin
        {
            get { return this.declarationPlugin; }
            private set { this.declarationPlugin = value; }
        }

        public string IconLocation
        {
            get { return this.iconLocation; }
            private set { this.iconLocation = value; }
        }

        public string Description
        {
            get { return this.description; }
            private set { this.description = value; }
        }

        public bool IsValid
        {
            get
            {
                // A null configElement leaves these properties null, which String.IsNullOrEmpty
                // treats as empty, so IsValid is false.
                return (!String.IsNullOrEmpty(Identifier)
                    && !String.IsNullOrEmpty(Name)
                    && !String.IsNullOrEmpty(Publisher));
            }
        }

        #endregion Instance properties

        #region Instance methods

        /// <summary>
        /// Retrieves and loads an install manifest via HTTP request
        /// from the publisher's site.
        /// </summary>
        public InstallerList FromHttp()
        {
            // Publisher must be non-null here, which holds only when an element was given. A slash
            // is added only if one is missing: "pub/" with "acme" gives "pub/acme.xml", and "pub"
            // gives the same.
            string rootUri = Publisher.EndsWith("/") ?
                "{0}{1}.xml" : "{0}/{1}.xml";

            string uri = String.Format(rootUri,
                                       Publisher,
                                       Identifier);

            return InstallerList.FromHttp(uri);
        }

        #endregion Instance methods
    }
}
