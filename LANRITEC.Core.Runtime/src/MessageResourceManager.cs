using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// A resource manager for a plug-in's message table, with <see cref="Format"/> to fill the
	/// placeholders of a message. A missing table or key gives null from GetString and the key
	/// itself from Format, so that a missing text never stops the caller.
	/// </summary>
	public class MessageResourceManager : ResourceManager
	{
		public MessageResourceManager(string baseName, Assembly assembly)
			: base(baseName, assembly != null ? assembly : Assembly.GetCallingAssembly())
		{
		}

		public override string GetString(string name, CultureInfo culture)
		{
			try
			{
				return base.GetString(name, culture);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the message of the key formatted with the arguments (String.Format).
		/// </summary>
		public string Format(string key, params object[] args)
		{
			string format = GetString(key);
			if (format == null)
				return args == null || args.Length == 0 ? key : key + ": " + String.Join(", ", Array.ConvertAll(args, delegate(object a) { return a == null ? "null" : a.ToString(); }));
			if (args == null || args.Length == 0)
				return format;
			try
			{
				return String.Format(CultureInfo.CurrentCulture, format, args);
			}
			catch (FormatException)
			{
				return format;
			}
		}
	}
}
