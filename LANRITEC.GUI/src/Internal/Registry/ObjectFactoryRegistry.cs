/*
 * Resolves object factory ids to factory instances declared by plugins. At construction it reads
 * every "factory" element of the "LANRITEC.GUI.ObjectFactories" extension point once.
 * GetObjectFactory builds a factory from the element cached for an id. Unknown ids and creation
 * failures are logged and give null rather than an exception.
 */
namespace LANRITEC.GUI.Internal.Registry
{
	using System.Collections;
	using LANRITEC.GUI.Plugin;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Registry;

	internal class ObjectFactoryRegistry
	{
		#region Fields

		const string tagFactory = "factory";		
		const string attClass   = "class";
		const string attId      = "id";

		/// <summary>
		/// Keys are factory id strings and values are their IConfigurationElement. Only the element
		/// is kept here, never a created factory.
		/// </summary>
		private Hashtable cache = new Hashtable();

		#endregion

		#region Constructors / Destructor

		public ObjectFactoryRegistry()
		{
			IExtensionPoint extPoint = Platform.PluginRegistry.GetExtensionPoint("LANRITEC.GUI.ObjectFactories");
			// If the extension point is absent, the cache stays empty and every lookup logs and
			// returns null.
			if (extPoint != null)
			{
				IConfigurationElement[] configurations = extPoint.GetConfigurations(tagFactory);
				foreach (IConfigurationElement config in configurations)
				{
					string id       = config.GetAttribute(attId);
					string typeName = config.GetAttribute(attClass);
					// Elements lacking an id or a class are skipped. With duplicate ids, the later
					// element overwrites the earlier one.
					if (id != null      && id       != string.Empty &&
						typeName != null && typeName != string.Empty)
						cache[id] = config;
				}
			}
		}
		#endregion

		#region Methods

		public IObjectFactory GetObjectFactory(string factoryId)
		{
			if (factoryId == null || factoryId == string.Empty)
				return null;

			IConfigurationElement elem = cache[factoryId] as IConfigurationElement;
			if (elem == null)
			{
				GUIPlugin.Log("Unable to find object factory: " + factoryId);
				return null;
			}

			IObjectFactory objFactory = null;
			try
			{
				// The factory is created here on each call and not stored. An object of another
				// type becomes null through the cast, without a log entry.
				objFactory = GUIPlugin.CreateObject(elem, attClass) as IObjectFactory;
			}
			catch (CoreException e)
			{
				GUIPlugin.Log("Unable to create object factory.", e.Status);
				objFactory = null;
			}

			return objFactory;
		}
		#endregion
   }
}
