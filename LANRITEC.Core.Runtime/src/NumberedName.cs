using System;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Makes a name that is not yet taken by adding a number to a base name, in one of three
	/// styles: <see cref="After"/> ("Name2"), <see cref="Windows"/> ("Name (2)") and
	/// <see cref="WindowsFile"/> ("Name (2).ext"). Names are compared without case.
	/// </summary>
	public class NumberedName
	{
		public static readonly NumberedName After = new NumberedName("{0}{1}", false);
		public static readonly NumberedName Windows = new NumberedName("{0} ({1})", false);
		public static readonly NumberedName WindowsFile = new NumberedName("{0} ({1})", true);

		private readonly string format;
		private readonly bool keepExtension;

		private NumberedName(string format, bool keepExtension)
		{
			this.format = format;
			this.keepExtension = keepExtension;
		}

		/// <summary>
		/// Returns the base name if no existing name equals it, else the base name with the
		/// smallest number from 2 on that gives a free name.
		/// </summary>
		public string GetName(string baseName, string[] existing)
		{
			if (!IsTaken(baseName, existing))
				return baseName;
			string stem = baseName;
			string extension = String.Empty;
			if (keepExtension)
			{
				int dot = baseName.LastIndexOf('.');
				int sep = Math.Max(baseName.LastIndexOf('/'), baseName.LastIndexOf('\\'));
				if (dot > sep + 1)
				{
					stem = baseName.Substring(0, dot);
					extension = baseName.Substring(dot);
				}
			}
			for (int n = 2; ; n++)
			{
				string candidate = String.Format(format, stem, n) + extension;
				if (!IsTaken(candidate, existing))
					return candidate;
			}
		}

		private static bool IsTaken(string name, string[] existing)
		{
			if (existing != null)
				foreach (string s in existing)
					if (String.Equals(s, name, StringComparison.OrdinalIgnoreCase))
						return true;
			return false;
		}
	}

	/// <summary>
	/// Bits of a model tree's visibility mask for what is shown besides the model elements (the
	/// model's own bits end at 0x0040): the BPMN tree's SHOW_PROPERTIES and SHOW_CONNECTORS.
	/// </summary>
	public static class ModelTreeVisibilityMasks
	{
		public const long Properties = 0x0080;
		public const long Connections = 0x0200;
	}

	/// <summary>
	/// Whether data on the clipboard was copied or cut.
	/// </summary>
	public enum ClipboardOperation
	{
		clipboardCopy = 0,
		Cut = 1,
		CUT = Cut
	}
}
