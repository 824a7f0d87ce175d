/*
 * Declares the COM message filter interface for interop, so managed code can implement it and be
 * called through COM.
 */
using System;
using System.Runtime.InteropServices;

namespace LANRITEC.Export.MSProject
{
	/// <summary>
	/// The COM message filter interface (OleIdl.h) that <see cref="MessageFilter"/> registers.
	/// </summary>
	[ComImport, Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IOleMessageFilter
	{
		/// <summary>
		/// PreserveSig passes each int result straight back to COM instead of mapping failures to
		/// exceptions.
		/// </summary>
		[PreserveSig]
		int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);

		[PreserveSig]
		int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);

		[PreserveSig]
		int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
	}
}
