using System;
using System.Collections.Generic;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Base of the property sources of reports and expressions: each answers the property names
	/// that start with one of its <see cref="Prefixes"/> ("Prefix.Name"), for a source object.
	/// </summary>
	public class PropertiesPrefixManager
	{
		private static readonly string[] NoPrefixes = new string[0];

		/// <summary>
		/// The prefixes this manager answers.
		/// </summary>
		public virtual string[] Prefixes
		{
			get { return NoPrefixes; }
		}

		/// <summary>
		/// Returns the value of the property for the source object, or null when this manager
		/// does not know it. The base knows none.
		/// </summary>
		public virtual object GetValue(Dictionary<string, object> context, string propertyName, object source)
		{
			return null;
		}

		/// <summary>
		/// Returns the part of the property name before the first '.', or an empty string.
		/// </summary>
		public static string GetPropertyPrefix(string propertyName)
		{
			int dot = propertyName == null ? -1 : propertyName.IndexOf('.');
			return dot < 0 ? String.Empty : propertyName.Substring(0, dot);
		}

		/// <summary>
		/// Returns the part of the property name after the first '.', or the whole name.
		/// </summary>
		public static string GetPropertyName(string propertyName)
		{
			int dot = propertyName == null ? -1 : propertyName.IndexOf('.');
			return dot < 0 ? propertyName : propertyName.Substring(dot + 1);
		}
	}
}
