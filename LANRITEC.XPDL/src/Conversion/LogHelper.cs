using System;
using LANRITEC.Core.Runtime;

namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Static logging helpers that send status entries under this plug-in's id to the plug-in log.
	/// </summary>
	public class LogHelper
	{
		public LogHelper()
		{
		}

		public static void Exception(Exception e)
		{
			string inner = "";
			if (e.InnerException != null)
				inner = e.InnerException.Message;
			Log(new Status(StatusSeverities.Error, XPDLPlugin.Identifier, 0, e.Message + "(" + inner + ")", e));
		}

		public static void Log(IStatus status)
		{
			XPDLPlugin.Plugin.Log(status);
		}

		public static void Info(string message)
		{
			Log(new Status(StatusSeverities.Info, XPDLPlugin.Identifier, 0, message, null));
		}

		public static void Error(string message)
		{
			Log(new Status(StatusSeverities.Error, XPDLPlugin.Identifier, 0, message, null));
		}
	}
}
