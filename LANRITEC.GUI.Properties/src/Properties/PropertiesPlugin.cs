/*
 * Keeps the single PropertiesPlugin object in a static field that its constructor sets, and
 * exposes that object and its message manager through static properties. Startup points the
 * manager at the plugin's message resources, so Message lookups depend on Startup having run
 * first.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Util;

namespace LANRITEC.GUI.Properties
{
	public class PropertiesPlugin : Core.Runtime.Plugin
	{
		public const string Identifier = "LANRITEC.GUI.Properties";
		public const string PI_PROPERTIES = Identifier;
		public const string MessageBaseName = "LANRITEC.GUI.Properties.Messages";

		public PropertiesPlugin()
		{
			Assert.IsValid(instance == null, "You shouldn't create multiple instances of PropertiesPlugin");
			instance = this;
		}

		static PropertiesPlugin instance = null;

		public static PropertiesPlugin Instance {
			get {
				// Instance and its synonym Plugin work only after the constructor has stored the
				// object; before that this assertion is hit.
				Assert.IsNotNull(instance, "PropertiesPlugin should be initialized before the first call to Instance.");
				return instance;
			}
		}

		// Synonym for Instance
		public static PropertiesPlugin Plugin {
			get {
				return Instance;
			}
		}

		public static MessageResourceManager Message {
			get { return Instance.MessageManager; }
		}

		public override void Startup() {
			base.Startup ();
			// load plugin resources
			SetMessageBaseName(MessageBaseName);
		}
	}
}
