/*
 * Plugin entry point that keeps the first instance constructed as a static singleton and, on
 * Startup, gives the message manager the "LANRITEC.GUI.AssociatedDocuments.Messages" base name.
 * The static Instance, Plugin and Message properties all go through that singleton and assert that
 * it exists, so they work only after the runtime has constructed the plugin.
 */
using LANRITEC.Util;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;

namespace LANRITEC.GUI.AssociatedDocuments
{
	public sealed class AssociatedDocumentsViewsPlugin : LANRITEC.Core.Runtime.Plugin
	{
		// Required identifier for plugin operation for GUI registry and factory mechanism.
		public const string Identifier = "LANRITEC.GUI.AssociatedDocuments";

		public const string PI_VIEWS			= Identifier;
		public const string MessageBaseName		= Identifier+".Messages";
		
        // Manages the real instantiation of assocDocView singleton.
        private static AssociatedDocumentsViewsPlugin instance = null;

		// Constructors
		public AssociatedDocumentsViewsPlugin() : base()
		{
			// Later instances do not replace the first one, so Instance keeps returning the
			// earliest plugin object.
			if (instance == null)
				instance = this;
		}

		public override void Startup()
		{
			base.Startup ();
			SetMessageBaseName(MessageBaseName);
		}

		// Properties
		public static AssociatedDocumentsViewsPlugin Instance 
		{
			get 
			{
				Assert.IsNotNull(instance, "Associated documents view plugin should be initialized "
					+"before the first call to Instance.");
				return instance;
			}
		}

		public static AssociatedDocumentsViewsPlugin Plugin 
		{
			get { return Instance; }
		}

		public static MessageResourceManager Message 
		{
			get { return Instance.MessageManager; }
		}
	}
}
