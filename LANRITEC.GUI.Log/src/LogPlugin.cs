/*
 * Keeps one plug-in object in a static field, set by its constructor, and exposes it and its
 * message manager through static properties. Startup sets the message base name to the identifier
 * plus ".Messages".
 */
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Log;
using LANRITEC.Util;

namespace LANRITEC.GUI.Log
{
	/// <summary>
	/// Core GUI plug-in which provides the log view service.
	/// </summary>
	public class LogPlugin : LANRITEC.Core.Runtime.Plugin
	{
		public const string Identifier = "LANRITEC.GUI.Log";
		public const string MessageBaseName = Identifier + ".Messages";
		private static LogPlugin instance = null;

		public LogPlugin()
			: base()
		{
			// A second construction trips this assertion.
			Assert.IsValid(instance == null, "Log view plugin shouldn't be initialized more than once.");
			instance = this;
		}

		public static LogPlugin Instance
		{
			get
			{
				// Plugin and Message both read through this getter, so they also hit this check if
				// no instance exists yet.
				Assert.IsNotNull(instance, "Log view plugin should be initialized before the first call to Instance.");
				return instance;
			}
		}

		public static LogPlugin Plugin
		{
			get
			{
				return Instance;
			}
		}

		public override void Startup()
		{
			base.Startup();

			SetMessageBaseName(MessageBaseName);
		}

		public static MessageResourceManager Message
		{
			get
			{
				return Instance.MessageManager;
			}
		}
	}
}
