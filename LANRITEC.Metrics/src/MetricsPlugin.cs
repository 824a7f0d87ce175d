namespace LANRITEC.Metrics
{
	using System.Resources;
	
	using LANRITEC.Core.Runtime;
	using LANRITEC.Util;

	/**
	 * Plug-in-Klasse Metrics
	 */

	public class MetricsPlugin : Plugin
	{
		/// <summary>
		/// Used as the source of every logged status and as the prefix of the message base name.
		/// </summary>
		public const string Identifier = "LANRITEC.Metrics";

		// Basis-Name der Resource-Bundle-Datei = fully qualified name of this class without
		// the plugin version suffix number nor language suffix string containing ".properties"
		public const string MessageBaseName = Identifier + ".Messages";

		public const string extMetrics = "Metrics";

		private static MetricsPlugin instance = null;

		public MetricsPlugin()
		{
			// The first constructed plugin becomes the shared instance; later ones never replace
			// it.
			if (instance == null) instance = this;
		}

		public static MetricsPlugin Instance
		{
			get 
			{ 
				// Every static member here goes through Instance, so Log and Message require a
				// constructed plugin.
				Assert.IsNotNull(instance, "MetricsPlugin should be already initialized when calling Instance."); 
				return instance; 
			}
		}

		// Alias für Instance
		public static MetricsPlugin Plugin
		{
			get { return Instance; }
		}

		// @see Plugin#Startup
		//
		public override void Startup()
		{
			base.Startup();
			// Nur bei Verwendung von Plugin#Message wichtig, hier gar nicht nötig
			SetMessageBaseName(MessageBaseName);
		}

		// @see Plugin#Shutdown
		//
		public override void Shutdown() 
		{
			base.Shutdown();
		}

		public static MessageResourceManager Message
		{
			get { return Instance.MessageManager; }
		}

		/// <summary>
		/// Logs at INFORMATION severity. All overloads report status code OK.
		/// </summary>
		public static void Log(string message)
		{
			Log(new Status(LANRITEC.Core.Runtime.StatusSeverities.INFORMATION, Identifier, LANRITEC.Core.Runtime.StatusCodes.OK, message, null));
		}

		public static void Log(StatusSeverities severity, string message)
		{
			Log(new Status(severity, Identifier, LANRITEC.Core.Runtime.StatusCodes.OK, message, null));
		}

		/// <summary>
		/// The cast selects the base class's instance Log rather than recursing into this static
		/// overload.
		/// </summary>
		public static void Log(LANRITEC.Core.Runtime.IStatus status)
		{
			((LANRITEC.Core.Runtime.Plugin)Instance).Log(status);
		}
	}
}
