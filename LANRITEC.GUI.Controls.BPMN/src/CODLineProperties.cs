/*
 * Gives a 64-byte native line-property block copy and reset helpers that hand their raw pointers
 * straight to Module1.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal unsafe struct CODLineProperties
{
	public static unsafe void AssignLineProperties(CODLineProperties* target, CODLineProperties* source)
	{
		Module1.fkx(target, source);
	}

	public static unsafe void ReleaseLineProperties(CODLineProperties* properties)
	{
		Module1.ResetLinePropertiesAlt(properties);
	}
}
