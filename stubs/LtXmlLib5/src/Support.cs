// Stand-in for LiquidTechnologies.LtXmlLib5 (commercial XML data-binding runtime, not served by any registry):
// conversions, whitespace rules, the big-integer type, exceptions and the serialization context.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LiquidTechnologies.LtXmlLib5
{
	/// <summary>
	/// The schema language the bound classes came from; only Xsd is used.
	/// </summary>
	public enum SchemaType
	{
		Xsd
	}

	/// <summary>
	/// Prefix-to-namespace pairs written on the root element of a document.
	/// </summary>
	public class NamespaceAliasCol : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly List<KeyValuePair<string, string>> _aliases = new List<KeyValuePair<string, string>>();

		/// <summary>
		/// Adds (or replaces) the prefix for a namespace URI.
		/// </summary>
		public void Add(string prefix, string namespaceUri)
		{
			_aliases.RemoveAll(a => a.Key == prefix);
			_aliases.Add(new KeyValuePair<string, string>(prefix, namespaceUri));
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return _aliases.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Settings for one read or write: namespace prefixes and the leniency flags of the reader.
	/// </summary>
	public class XmlSerializationContext
	{
		private static readonly XmlSerializationContext ms_default = new XmlSerializationContext();

		/// <summary>
		/// The shared context used when none is given.
		/// </summary>
		public static XmlSerializationContext Default
		{
			get { return ms_default; }
		}

		public SchemaType SchemaType { get; set; }
		public NamespaceAliasCol NamespaceAliases { get; } = new NamespaceAliasCol();
		/// <summary>Collections with too few or too many items pass.</summary>
		public bool IgnoreInvalidCollectionCounts { get; set; }
		/// <summary>An element whose content is a choice may hold none of its options.</summary>
		public bool IgnoreMissingChoice { get; set; }
		/// <summary>Mandatory child elements may be absent.</summary>
		public bool IgnoreMissingMandatoryElements { get; set; }
		/// <summary>Elements match by local name alone.</summary>
		public bool IgnoreNamespaces { get; set; }
		/// <summary>Attributes the class does not know are skipped.</summary>
		public bool IgnoreUnknownAttributes { get; set; }
		/// <summary>Elements the class does not know are skipped.</summary>
		public bool IgnoreUnknownElements { get; set; }
	}

	/// <summary>
	/// The whitespace handling of a simple value.
	/// </summary>
	public static class WhitespaceUtils
	{
		/// <summary>
		/// Preserve keeps text as it is, Replace turns tabs and line breaks into spaces, Collapse also trims and folds
		/// runs of spaces.
		/// </summary>
		public enum WhitespaceRule
		{
			Preserve = 0,
			Replace = 1,
			Collapse = 2
		}

		public static string Preserve(string value)
		{
			return value;
		}

		public static string Replace(string value)
		{
			return value == null ? null : value.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
		}

		public static string Collapse(string value)
		{
			return value == null ? null : Regex.Replace(Replace(value), " {2,}", " ").Trim(' ');
		}

		public static string ApplyRule(WhitespaceRule rule, string value)
		{
			switch (rule)
			{
				case WhitespaceRule.Collapse: return Collapse(value);
				case WhitespaceRule.Replace: return Replace(value);
				default: return Preserve(value);
			}
		}
	}

	/// <summary>
	/// Text conversions of the simple XSD types.
	/// </summary>
	public class Conversions
	{
		/// <summary>
		/// The XSD type of a simple value. The reader and writer convert by the bound property's type, so these names
		/// only document the schema.
		/// </summary>
		public enum ConversionType
		{
			type_string = 0,
			type_token = 1,
			type_anyURI = 2,
			type_integer = 3,
			type_boolean = 4,
			type_double = 5
		}

		public static bool booleanFromString(string value)
		{
			return booleanFromString(value, WhitespaceUtils.WhitespaceRule.Collapse);
		}

		public static bool booleanFromString(string value, WhitespaceUtils.WhitespaceRule rule)
		{
			switch (WhitespaceUtils.ApplyRule(rule, value))
			{
				case "true": case "1": return true;
				case "false": case "0": return false;
			}
			throw new LtInvalidValueException("'" + value + "' is not a boolean");
		}

		public static BigInteger integerFromString(string value, WhitespaceUtils.WhitespaceRule rule)
		{
			System.Numerics.BigInteger result;
			if (!System.Numerics.BigInteger.TryParse(WhitespaceUtils.ApplyRule(rule, value), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result))
				throw new LtInvalidValueException("'" + value + "' is not an integer");
			return new BigInteger(result);
		}

		/// <summary>
		/// Converts element or attribute text to a value of the given property type.
		/// </summary>
		internal static object FromString(string text, Type type, WhitespaceUtils.WhitespaceRule rule)
		{
			if (type == typeof(string))
				return WhitespaceUtils.ApplyRule(rule, text);
			text = WhitespaceUtils.Collapse(text);
			if (type == typeof(bool))
				return booleanFromString(text, rule);
			if (type == typeof(BigInteger))
				return integerFromString(text, rule);
			try
			{
				if (type == typeof(DateTime))
					return System.Xml.XmlConvert.ToDateTime(text, System.Xml.XmlDateTimeSerializationMode.RoundtripKind);
				if (type == typeof(double))
					return System.Xml.XmlConvert.ToDouble(text);
				return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
			{
				throw new LtInvalidValueException("'" + text + "' is not a valid " + type.Name, e);
			}
		}

		/// <summary>
		/// Formats a property value as XML text.
		/// </summary>
		internal static string ToString(object value)
		{
			if (value == null)
				return "";
			if (value is bool)
				return (bool)value ? "true" : "false";
			if (value is double)
				return System.Xml.XmlConvert.ToString((double)value);
			if (value is DateTime)
				return System.Xml.XmlConvert.ToString((DateTime)value, System.Xml.XmlDateTimeSerializationMode.RoundtripKind);
			IFormattable f = value as IFormattable;
			return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}
	}

	/// <summary>
	/// An integer of any size (xs:integer), convertible to and from int.
	/// </summary>
	public struct BigInteger : IFormattable
	{
		private readonly System.Numerics.BigInteger _value;

		public BigInteger(System.Numerics.BigInteger value)
		{
			_value = value;
		}

		public static implicit operator BigInteger(int value)
		{
			return new BigInteger(value);
		}

		public static implicit operator BigInteger(long value)
		{
			return new BigInteger(value);
		}

		public static implicit operator int(BigInteger value)
		{
			return (int)value._value;
		}

		public override string ToString()
		{
			return _value.ToString(CultureInfo.InvariantCulture);
		}

		public string ToString(string format, IFormatProvider provider)
		{
			return _value.ToString(format, provider);
		}
	}

	/// <summary>
	/// Base of the errors the runtime and the bound classes raise.
	/// </summary>
	public class LtException : Exception
	{
		public LtException(string message) : base(message)
		{
		}

		public LtException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	/// <summary>
	/// A property was read while not valid, or a document does not fit the bound classes.
	/// </summary>
	public class LtInvalidStateException : LtException
	{
		public LtInvalidStateException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A value is not allowed for its type.
	/// </summary>
	public class LtInvalidValueException : LtException
	{
		public LtInvalidValueException(string message) : base(message)
		{
		}

		public LtInvalidValueException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	/// <summary>
	/// A method was called with a bad argument.
	/// </summary>
	public class LtInvalidParamException : LtException
	{
		public LtInvalidParamException(string message) : base(message)
		{
		}
	}
}
