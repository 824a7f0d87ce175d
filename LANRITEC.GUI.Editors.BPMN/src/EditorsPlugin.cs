using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN
{
	/// <summary>
	/// The BPMN diagram editor plug-in: holds the plug-in's message table and its log.
	/// </summary>
	public class EditorsPlugin : Core.Runtime.Plugin
	{
		public const string PACKAGE_ID = "LANRITEC.GUI.Editors.BPMN";
		public const string MessageBaseName = "LANRITEC.GUI.Editors.BPMN.Messages";

		private static EditorsPlugin instance = null;

		public EditorsPlugin()
		{
			if (instance == null)
				instance = this;
		}

		public static EditorsPlugin Instance
		{
			get
			{
				Assert.IsNotNull(instance, "EditorsPlugin should be initialized before the first call to Instance.");
				return instance;
			}
		}

		/// <summary>
		/// Synonym for Instance.
		/// </summary>
		public static EditorsPlugin Plugin
		{
			get { return Instance; }
		}

		/// <summary>
		/// The plug-in's message table.
		/// </summary>
		public static MessageResourceManager Message
		{
			get { return Instance.MessageManager; }
		}

		public override void Startup()
		{
			base.Startup();
			SetMessageBaseName(MessageBaseName);
			// Objects of the process model get their drawing adapters here (from their stored
			// persistence where no editor shows them).
			Platform.AdapterManager.RegisterAdapters(Adapters.DrawingAdapterFactory.Instance, typeof(BPD_Object));
		}

		/// <summary>
		/// Logs an error message of the plug-in.
		/// </summary>
		public static void Log(string message)
		{
			Log(new Status(StatusSeverities.Error, PACKAGE_ID, 0, message, null));
		}

		/// <summary>
		/// Logs a status into the plug-in's log.
		/// </summary>
		public static new void Log(IStatus status)
		{
			((Core.Runtime.Plugin)Instance).Log(status);
		}
	}
}
