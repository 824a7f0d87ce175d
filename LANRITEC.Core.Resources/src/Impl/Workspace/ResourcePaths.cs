using System;
using System.IO;
using IOPath = System.IO.Path;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// Path arithmetic of the workspace: absolute locations, paths relative to a project folder and
	/// their comparison.
	/// </summary>
	internal static class ResourcePaths
	{
		/// <summary>
		/// The full, normalized form of a location (no trailing separator).
		/// </summary>
		public static string Full(string uri)
		{
			if (string.IsNullOrEmpty(uri))
				return uri;
			string full = IOPath.GetFullPath(uri.Replace('\\', IOPath.DirectorySeparatorChar));
			return full.Length > 1 ? full.TrimEnd(IOPath.DirectorySeparatorChar) : full;
		}

		/// <summary>
		/// The location of <paramref name="uri"/>, taken relative to <paramref name="baseDir"/> unless
		/// it is rooted.
		/// </summary>
		public static string Absolute(string baseDir, string uri)
		{
			if (string.IsNullOrEmpty(uri))
				return Full(baseDir);
			uri = uri.Replace('\\', IOPath.DirectorySeparatorChar);
			return Full(IOPath.IsPathRooted(uri) ? uri : IOPath.Combine(baseDir, uri));
		}

		/// <summary>
		/// The path of <paramref name="uri"/> below <paramref name="baseDir"/> with '/' separators,
		/// or null when it lies outside.
		/// </summary>
		public static string Relative(string baseDir, string uri)
		{
			string b = Full(baseDir);
			string u = Full(uri);
			if (Same(b, u))
				return string.Empty;
			string prefix = b.EndsWith(IOPath.DirectorySeparatorChar.ToString()) ? b : b + IOPath.DirectorySeparatorChar;
			if (!u.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				return null;
			return u.Substring(prefix.Length).Replace(IOPath.DirectorySeparatorChar, '/');
		}

		public static bool Same(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// True when <paramref name="uri"/> is <paramref name="dir"/> or lies below it.
		/// </summary>
		public static bool IsPrefix(string dir, string uri)
		{
			return Relative(dir, uri) != null;
		}
	}
}
