using System;
using System.Collections;
using System.Text;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// The default <see cref="IPath"/>. A path string may use '/' or '\' as separator; "." segments
	/// are dropped and ".." segments remove the segment before them (leading ".." of a relative
	/// path are kept). <see cref="ToString"/> gives the portable form with '/',
	/// <see cref="ToOSString"/> the form of the running system.
	/// </summary>
	public class Path : IPath
	{
		private const char SEPARATOR = '/';
		private const char DEVICE_SEPARATOR = ':';

		private static readonly string[] NoSegments = new string[0];

		/// <summary>The empty path.</summary>
		public static readonly IPath Empty = new Path(null, NoSegments, false, false, false);

		private readonly string device;
		private readonly string[] segments;
		private readonly bool absolute;
		private readonly bool trailing;
		private readonly bool unc;

		/// <exception cref="ArgumentNullException">The path is null.</exception>
		public Path(string fullPath)
		{
			if (fullPath == null)
				throw new ArgumentNullException("fullPath");
			string p = fullPath.Replace('\\', SEPARATOR);
			// A device is the text up to the first ':' when no separator comes before it ("C:").
			int colon = p.IndexOf(DEVICE_SEPARATOR);
			int slash = p.IndexOf(SEPARATOR);
			if (colon > 0 && (slash < 0 || colon < slash))
			{
				device = p.Substring(0, colon + 1);
				p = p.Substring(colon + 1);
			}
			unc = p.StartsWith("//");
			absolute = p.Length > 0 && p[0] == SEPARATOR;
			trailing = p.Length > 1 && p[p.Length - 1] == SEPARATOR;
			segments = Canonicalize(p.Split(new char[] { SEPARATOR }, StringSplitOptions.RemoveEmptyEntries), absolute);
			if (segments.Length == 0)
				trailing = false;
		}

		private Path(string device, string[] segments, bool absolute, bool trailing, bool unc)
		{
			this.device = device;
			this.segments = segments;
			this.absolute = absolute;
			this.trailing = trailing && segments.Length > 0;
			this.unc = unc;
		}

		private static string[] Canonicalize(string[] parts, bool absolute)
		{
			ArrayList list = new ArrayList(parts.Length);
			foreach (string part in parts)
			{
				if (part == ".")
					continue;
				if (part == "..")
				{
					if (list.Count > 0 && (string)list[list.Count - 1] != "..")
					{
						list.RemoveAt(list.Count - 1);
						continue;
					}
					// ".." above the root of an absolute path stays at the root.
					if (absolute)
						continue;
				}
				list.Add(part);
			}
			return (string[])list.ToArray(typeof(string));
		}

		/// <summary>
		/// Returns the name with every character that is not allowed in a file name replaced by
		/// '_', and without the leading and trailing blanks and trailing dots that Windows drops.
		/// </summary>
		public static string GetFilteredFileNameSmart(string name)
		{
			if (name == null)
				return String.Empty;
			char[] invalid = System.IO.Path.GetInvalidFileNameChars();
			StringBuilder sb = new StringBuilder(name.Length);
			foreach (char c in name)
				sb.Append(Array.IndexOf(invalid, c) >= 0 || c == '/' || c == '\\' || c == ':' || c == '*' || c == '?' || c == '"' || c == '<' || c == '>' || c == '|' ? '_' : c);
			return sb.ToString().Trim().TrimEnd('.');
		}

		public string Device
		{
			get { return device; }
		}

		public int SegmentCount
		{
			get { return segments.Length; }
		}

		public string LastSegment
		{
			get { return segments.Length == 0 ? null : segments[segments.Length - 1]; }
		}

		/// <summary>
		/// The text after the last '.' of the last segment, or null when there is none.
		/// </summary>
		public string FileExtension
		{
			get
			{
				string last = LastSegment;
				if (last == null || trailing)
					return null;
				int dot = last.LastIndexOf('.');
				return dot < 0 ? null : last.Substring(dot + 1);
			}
		}

		public bool IsAbsolute
		{
			get { return absolute; }
		}

		public bool IsEmpty
		{
			get { return segments.Length == 0 && !absolute && device == null; }
		}

		public bool HasTrailingSeparator
		{
			get { return trailing; }
		}

		public string GetSegment(int index)
		{
			return index < 0 || index >= segments.Length ? null : segments[index];
		}

		public IPath Append(string tail)
		{
			if (tail == null || tail.Length == 0)
				return this;
			return Append(new Path(tail));
		}

		/// <summary>
		/// Appends the segments of the tail; its device and leading separator are ignored, its
		/// trailing separator is kept. ".." segments of the tail remove segments of this path.
		/// </summary>
		public IPath Append(IPath tail)
		{
			if (tail == null || tail.SegmentCount == 0)
				return tail != null && tail.HasTrailingSeparator ? AddTrailingSeparator() : this;
			string[] all = new string[segments.Length + tail.SegmentCount];
			segments.CopyTo(all, 0);
			for (int i = 0; i < tail.SegmentCount; i++)
				all[segments.Length + i] = tail.GetSegment(i);
			return new Path(device, Canonicalize(all, absolute), absolute, tail.HasTrailingSeparator, unc);
		}

		public IPath AddFileExtension(string extension)
		{
			if (segments.Length == 0 || extension == null)
				return this;
			string[] copy = (string[])segments.Clone();
			copy[copy.Length - 1] = copy[copy.Length - 1] + "." + extension;
			return new Path(device, copy, absolute, trailing, unc);
		}

		public IPath AddTrailingSeparator()
		{
			if (trailing || segments.Length == 0)
				return this;
			return new Path(device, segments, absolute, true, unc);
		}

		/// <summary>
		/// Removes the first segments; the result is relative and has no device.
		/// </summary>
		public IPath RemoveFirstSegments(int count)
		{
			if (count <= 0)
				return this;
			if (count >= segments.Length)
				return Empty;
			string[] rest = new string[segments.Length - count];
			Array.Copy(segments, count, rest, 0, rest.Length);
			return new Path(null, rest, false, trailing, false);
		}

		/// <summary>
		/// Removes the last segments; the result has no trailing separator.
		/// </summary>
		public IPath RemoveLastSegments(int count)
		{
			if (count <= 0)
				return this;
			int keep = Math.Max(0, segments.Length - count);
			string[] rest = new string[keep];
			Array.Copy(segments, rest, keep);
			return new Path(device, rest, absolute, false, unc);
		}

		public IPath MakeAbsolute()
		{
			if (absolute)
				return this;
			return new Path(device, Canonicalize(segments, true), true, trailing, unc);
		}

		public IPath MakeRelative()
		{
			if (!absolute)
				return this;
			return new Path(device, segments, false, trailing, false);
		}

		/// <summary>
		/// Returns this path relative to the base path, with ".." for each base segment that is
		/// not shared. Paths on different devices are returned unchanged.
		/// </summary>
		public IPath RelativeTo(IPath basePath)
		{
			if (basePath == null || !String.Equals(device, basePath.Device, StringComparison.OrdinalIgnoreCase))
				return this;
			int common = 0;
			int max = Math.Min(segments.Length, basePath.SegmentCount);
			while (common < max && SegmentEquals(segments[common], basePath.GetSegment(common)))
				common++;
			int up = basePath.SegmentCount - common;
			string[] rel = new string[up + segments.Length - common];
			for (int i = 0; i < up; i++)
				rel[i] = "..";
			Array.Copy(segments, common, rel, up, segments.Length - common);
			return new Path(null, rel, false, trailing, false);
		}

		/// <summary>
		/// True when this path's device and segments start the other path.
		/// </summary>
		public bool IsPrefixOf(IPath other)
		{
			if (other == null || !String.Equals(device, other.Device, StringComparison.OrdinalIgnoreCase))
				return false;
			if (IsEmpty || (segments.Length == 0 && absolute))
				return absolute == other.IsAbsolute || IsEmpty;
			if (segments.Length > other.SegmentCount)
				return false;
			for (int i = 0; i < segments.Length; i++)
				if (!SegmentEquals(segments[i], other.GetSegment(i)))
					return false;
			return true;
		}

		private static bool SegmentEquals(string a, string b)
		{
			// File names are compared as the file system compares them.
			return String.Equals(a, b, System.IO.Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
		}

		private string Format(char separator)
		{
			StringBuilder sb = new StringBuilder();
			if (device != null)
				sb.Append(device);
			if (unc)
				sb.Append(separator);
			if (absolute)
				sb.Append(separator);
			for (int i = 0; i < segments.Length; i++)
			{
				if (i > 0)
					sb.Append(separator);
				sb.Append(segments[i]);
			}
			if (trailing)
				sb.Append(separator);
			return sb.ToString();
		}

		public string ToOSString()
		{
			return Format(System.IO.Path.DirectorySeparatorChar);
		}

		public override string ToString()
		{
			return Format(SEPARATOR);
		}

		public override bool Equals(object obj)
		{
			Path other = obj as Path;
			if (other == null)
				return false;
			if (absolute != other.absolute || unc != other.unc || segments.Length != other.segments.Length
				|| !String.Equals(device, other.device, StringComparison.OrdinalIgnoreCase))
				return false;
			for (int i = 0; i < segments.Length; i++)
				if (!SegmentEquals(segments[i], other.segments[i]))
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			return ToString().ToLowerInvariant().GetHashCode();
		}
	}
}
