using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Util;

namespace LANRITEC.XPDL
{
	/// <summary>
	/// The XPDL import/export plug-in: holds the plug-in's message table and its log.
	/// </summary>
	public sealed class XPDLPlugin : Core.Runtime.Plugin
	{
		public const string Identifier = "LANRITEC.XPDL";
		public const string MessageBaseName = "LANRITEC.XPDL.Messages";

		private static XPDLPlugin instance = null;

		public XPDLPlugin()
		{
			if (instance == null)
				instance = this;
		}

		public static XPDLPlugin Instance
		{
			get
			{
				Assert.IsNotNull(instance, "XPDLPlugin should be initialized before the first call to Instance.");
				return instance;
			}
		}

		/// <summary>
		/// Synonym for Instance.
		/// </summary>
		public static XPDLPlugin Plugin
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
		}
	}
}
