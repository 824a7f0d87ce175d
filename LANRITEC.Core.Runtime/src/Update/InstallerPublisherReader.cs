/*
 * Handles configuration elements named "installer": each becomes an InstallerPublisher built from
 * the element and its description, and only publishers reporting IsValid are added to the
 * InstallerRegistry given to the constructor. ReadElement returns true for these elements and
 * false for every other name.
 */
using LANRITEC.Util.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Impl.Registry;
using LANRITEC.Core.Runtime.Impl;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime.Update
{
    internal class InstallerPublisherReader : RegistryReaderBase
    {
        private const string tagInstaller = "installer";
        private InstallerRegistry installerRegistry;

        public InstallerPublisherReader(InstallerRegistry installerRegistry)
        {
            this.installerRegistry = installerRegistry;
        }

        protected override bool ReadElement(IConfigurationElement element)
        {
            if (element.Name == tagInstaller)
            {
                ReadPublisher(element);
                return true;
            } 
            else
            {
                return false;
            }
        }

        private void ReadPublisher(IConfigurationElement element)
        {
            string description = GetDescription(element);
            InstallerPublisher publisher = new InstallerPublisher(element, description);
            // Invalid publishers are dropped without an error or any other signal.
            if (publisher.IsValid)
                installerRegistry.AddPublisher(publisher);
        }
    }
}
