/*
 * Reads the "LANRITEC.Metrics" registry entries named "Metrics" from the platform plugin registry
 * and registers each one with a manager. ReadPropertyContributors stores the manager before
 * calling ReadRegistry. The manager must be set first because both Process methods use it.
 * ReadElement sends a "properties" element to be registered under its object-class attribute and a
 * "types" element under its type-id attribute.
 */
using System;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Internal.Registry;

namespace LANRITEC.Metrics
{
	internal class ObjectPropertyContributorReader : RegistryReader
	{
		public const string tagObjectTypes = "types";
		public const string tagObjectProperties = "properties";
		private const string attObjectClass = "object-class";
		private const string attTypeId = "type-id";

		private ObjectPropertyManager manager;

		protected void ProcessTypeContribution(IConfigurationElement element)
		{
			string typeId = element.GetAttribute(attTypeId);
			// An element without the required attribute is logged and skipped, so nothing is
			// registered for it.
			if (typeId == null) {
				LogMissingAttribute(element, attTypeId);
				return;
			}

			IObjectPropertyContributor  contributor = new ObjectPropertyContributor(element);
			manager.RegisterType(contributor, typeId);
		}

		protected void ProcessObjectContribution(IConfigurationElement element)
		{
			string objClass = element.GetAttribute(attObjectClass);
			if (objClass == null) {
				LogMissingAttribute(element, attObjectClass);
				return;
			}
			
			IObjectPropertyContributor  contributor = new ObjectPropertyContributor(element);
			manager.RegisterContributor(contributor, objClass);
		}

		protected override bool ReadElement(IConfigurationElement element)
		{
			string tag = element.Name;
			if (tag.Equals(tagObjectProperties)) {
				ProcessObjectContribution(element);
				return true;
			}
			if (tag.Equals(tagObjectTypes)) {
				ProcessTypeContribution(element);
				return true;
			}
			// Returning false reports any other tag as not handled by this reader.
			return false;
		}

		public void ReadPropertyContributors(ObjectPropertyContributorManager manager)
		{
			this.manager = manager;

			IPluginRegistry registry = Platform.PluginRegistry;
			ReadRegistry(registry, "LANRITEC.Metrics", "Metrics");
		}
	}
}
