/*
 * Exposes copying of a 28-byte native transform block through Module1.fkc, plus a matching release
 * entry point.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal unsafe struct CODTransform
{
	public static unsafe void AssignTransform(CODTransform* target, CODTransform* source)
	{
		Module1.fkc(target, source);
	}

	public static unsafe void ReleaseTransform(CODTransform* transform)
	{
	}
}
