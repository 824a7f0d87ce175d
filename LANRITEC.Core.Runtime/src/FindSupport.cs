using System;
using System.Collections;
using System.IO;
using LANRITEC.Core.Runtime.Impl;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Finds a file that belongs to a plug-in: an absolute path as it is, a relative one in the
	/// plug-in's install folder, with its ${...} segments expanded (most specific first).
	/// </summary>
	public static class FindSupport
	{
		public static IPath Find(IPluginDescriptor descriptor, IPath path)
		{
			return Find(descriptor, path, null);
		}

		/// <summary>
		/// As <see cref="Find(IPluginDescriptor, IPath)"/>; a segment that is a key of the overrides
		/// (for example "${uiCulture}") is replaced by its value before the expansion.
		/// </summary>
		public static IPath Find(IPluginDescriptor descriptor, IPath path, Hashtable overrides)
		{
			if (path == null)
				return null;
			if (overrides != null && overrides.Count > 0)
			{
				IPath replaced = path.IsAbsolute ? path.RemoveLastSegments(path.SegmentCount) : Path.Empty;
				for (int i = 0; i < path.SegmentCount; i++)
				{
					string seg = path.GetSegment(i);
					replaced = replaced.Append(overrides.ContainsKey(seg) ? Convert.ToString(overrides[seg]) : seg);
				}
				path = replaced;
			}
			IPath full = path.IsAbsolute || descriptor == null || descriptor.InstallLocation == null ? path : descriptor.InstallLocation.Append(path);
			foreach (IPath candidate in InternalPlatform.ExpandPathVariables(full))
			{
				string os = candidate.ToOSString();
				if (File.Exists(os) || Directory.Exists(os))
					return candidate;
			}
			return null;
		}
	}
}
