/*
 * Gives an 80-byte native font-property block copy and reset helpers; CloneFontProperties receives
 * the target first, then the source.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80)]
internal unsafe struct CODFontProperties
{
	public static unsafe void AssignFontProperties(CODFontProperties* target, CODFontProperties* source)
	{
		Module1.CloneFontProperties(target, source);
	}

	public static unsafe void ReleaseFontProperties(CODFontProperties* properties)
	{
		Module1.ResetFontProperties(properties);
	}
}
