namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// A file system path made of segments, with an optional device ("C:"), a leading separator
	/// (absolute path) and a trailing separator. Paths are values: every operation returns a new
	/// path.
	/// </summary>
	public interface IPath
	{
		string Device { get; }
		int SegmentCount { get; }
		string LastSegment { get; }
		string FileExtension { get; }
		bool IsAbsolute { get; }
		bool IsEmpty { get; }
		bool HasTrailingSeparator { get; }

		string GetSegment(int index);
		IPath Append(string tail);
		IPath Append(IPath tail);
		IPath AddFileExtension(string extension);
		IPath AddTrailingSeparator();
		IPath RemoveFirstSegments(int count);
		IPath RemoveLastSegments(int count);
		IPath MakeAbsolute();
		IPath MakeRelative();
		IPath RelativeTo(IPath basePath);
		bool IsPrefixOf(IPath other);
		string ToOSString();
	}
}
