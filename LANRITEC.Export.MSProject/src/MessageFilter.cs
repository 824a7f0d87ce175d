using System;
using System.Runtime.InteropServices;

namespace LANRITEC.Export.MSProject
{
	/// <summary>
	/// COM message filter that retries calls rejected by a busy server.
	/// </summary>
	internal class MessageFilter : IOleMessageFilter
	{
		/// <summary>
		/// CoRegisterMessageFilter is per thread, so the filter only covers COM calls made from the
		/// thread that calls Register.
		/// </summary>
		[DllImport("Ole32.dll")]
		private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

		public static void Register()
		{
			// Without Windows' COM (Mono elsewhere) there is no filter to register.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return;
			IOleMessageFilter newFilter = new MessageFilter();
			IOleMessageFilter oldFilter = null;
			// The previous filter returned in oldFilter is dropped, so Revoke cannot put it back.
			CoRegisterMessageFilter(newFilter, out oldFilter);
		}
		public static void Revoke()
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return;
			IOleMessageFilter oldFilter=null;
			// Registering null removes whatever filter is current on this thread and leaves none
			// installed.
			CoRegisterMessageFilter(null, out oldFilter);
		}
		#region IOleMessageFilter Members

		int IOleMessageFilter.HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
		{
			//Return the flag SERVERCALL_ISHANDLED.
			return 0;
		}

		/// <summary>
		/// Returning 0 to 99 makes COM retry after that many milliseconds, so 99 retries almost at
		/// once while the server answers "retry later"; -1 makes the call fail.
		/// </summary>
		int IOleMessageFilter.RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
		{
			// This should be 99 to align with the constant defined in OleIdl.h.
			if (dwRejectType == 2)// SERVERCALL_RETRYLATER
			{
				// Retry the thread call immediately if return >=0 & 
				// <100.
				return 99;
			}
			// Too busy; cancel call.
			return -1;
		}

		/// <summary>
		/// Returning 2 lets the default message processing run while an outgoing call waits.
		/// </summary>
		int IOleMessageFilter.MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
		{
			//Return the flag PENDINGMSG_WAITDEFPROCESS.
			return 2;
		}

		#endregion
	}
}
