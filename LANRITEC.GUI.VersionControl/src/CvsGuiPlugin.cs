using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.Core.VersionControl.Model;
using LANRITEC.GUI.VersionControl.Adapters;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl
{
	/// <summary>
	/// The plug-in of the version control GUI: messages, the workbench adapters of repository
	/// entries and diff items, and the plug-in's licence (read by SettingsHelper).
	/// </summary>
	public sealed class CvsGuiPlugin : LANRITEC.Core.Runtime.Plugin, ILic
	{
		public const string Identifier = "LANRITEC.GUI.VersionControl";
		public const string MessageBaseName = Identifier + ".Messages";

		private static CvsGuiPlugin instance = null;
		private CvsEntryWorkbenchAdapterFactory entryAdapters = new CvsEntryWorkbenchAdapterFactory();
		private CvsDiffWorkbenchAdapterFactory diffAdapters = new CvsDiffWorkbenchAdapterFactory();

		public CvsGuiPlugin() : base()
		{
			LANRITEC.Util.Assert.IsValid(instance == null, "You shouldn't create multiple instances of the Version Control GUI plugin class");
			instance = this;
		}

		public static CvsGuiPlugin Instance
		{
			get
			{
				LANRITEC.Util.Assert.IsNotNull(instance, "The Version Control GUI plugin should be initialized before the first call to Instance.");
				return instance;
			}
		}

		public static CvsGuiPlugin Plugin
		{
			get { return Instance; }
		}

		public static MessageResourceManager Message
		{
			get { return Instance.MessageManager; }
		}

		public static void Log(Exception exception)
		{
			CoreException coreException = exception as CoreException;
			Instance.Log(coreException != null ? coreException.Status : new Status(StatusSeverities.Error, Identifier, 0, exception.Message, exception));
		}

		public override void Startup()
		{
			base.Startup();
			SetMessageBaseName(MessageBaseName);
			Platform.AdapterManager.RegisterAdapters(entryAdapters, typeof(ICvsRemoteEntry));
			Platform.AdapterManager.RegisterAdapters(diffAdapters, typeof(DiffProjectNode));
			Platform.AdapterManager.RegisterAdapters(diffAdapters, typeof(DiffNodeBPDItem));
		}

		public override void Shutdown()
		{
			Platform.AdapterManager.UnregisterAdapters(entryAdapters);
			Platform.AdapterManager.UnregisterAdapters(diffAdapters);
			base.Shutdown();
		}

		#region Licensing

		/// <summary>
		/// The plug-in's licence, once SettingsHelper has found one, or null.
		/// </summary>
		public EncryptedLicense GetInfo()
		{
			return SettingsHelper.GetInfo();
		}

		/// <summary>
		/// Checks a licence key and installs it in the state folder; false when the key is refused.
		/// </summary>
		public bool InstallKey(string key)
		{
			return EncryptedLicenseProvider.InstallKey(key, StateLocation.Append(SettingsHelper.LICENSE_FILE).ToOSString(), SettingsHelper.LICENSE_PARAMETERS);
		}

		#endregion
	}
}
