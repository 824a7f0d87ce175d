/*
 * Gives a 64-byte native fill-property block copy and release helpers that pass their raw pointers
 * unchanged to Module1 routines.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal unsafe struct CODFillProperties
{
	public static unsafe void AssignFillProperties(CODFillProperties* target, CODFillProperties* source)
	{
		Module1.fik(target, source);
	}

	public static unsafe void ReleaseFillProperties(CODFillProperties* properties)
	{
		Module1.ResetFillPropertiesAlt(properties);
	}
}
