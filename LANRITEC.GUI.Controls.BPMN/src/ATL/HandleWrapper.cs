/*
 * Wraps a 4-byte native handle with static helpers that copy one instance onto another or release
 * it, both forwarding to Module1.
 */
using System.Runtime.InteropServices;
namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal unsafe struct HandleWrapper
	{
		public static unsafe void AssignHandleWrapper(HandleWrapper* target, HandleWrapper* source)
		{
			Module1.fbh(target, source);
		}

		public static unsafe void ReleaseHandleWrapper(HandleWrapper* wrapper)
		{
			Module1.DestroyStringBuffer(wrapper);
		}
	}
}
