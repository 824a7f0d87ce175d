/*
 * Registers this library as a plugin and keeps the first constructed instance as a static
 * singleton, which Instance, Plugin and Message all reach. Startup points the inherited message
 * manager at the "IXTADOR.AF.Utils.Messages" resource base name.
 */
using LANRITEC.Core.Runtime;

namespace IXTADOR.AF.Utils
{
	public sealed class UtilsPlugin : LANRITEC.Core.Runtime.Plugin
	{
		// Singleton instance of the plugin
		private static UtilsPlugin instance = null;

		// This will be used to get the messages from this plugin
		public const string Identifier = "IXTADOR.AF.Utils";
		public const string MessageBaseName = Identifier+".Messages";

		public UtilsPlugin()
		{
			// Later instances never replace the first, so Instance keeps the earliest plugin;
			// before any construction it is null, and Message would then throw
			// NullReferenceException.
			if (instance == null) instance = this;
		}

		public override void Startup()
		{
			base.Startup();
			// Define the message base name this plugin will use
			SetMessageBaseName(MessageBaseName);
		}

		/// <summary>
		/// Singleton instance accessor
		/// </summary>
		public static UtilsPlugin Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Plugin accessor
		/// </summary>
		public static UtilsPlugin Plugin
		{
			get
			{
				return Instance;
			}
		}

		/// <summary>
		/// Returns the object managing the messages for this plugin
		/// </summary>
		public static MessageResourceManager Message
		{
			get { return Instance.MessageManager; }
		}
	}
}
