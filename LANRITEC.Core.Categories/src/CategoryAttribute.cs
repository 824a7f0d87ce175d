using System;
using System.Drawing;
using System.Xml;

namespace LANRITEC.Core.Categories
{
	/// <summary>
	/// An attribute of the categories of a set: its id, its label, its type and an optional
	/// default value. Values travel as strings in the categories file.
	/// </summary>
	public class CategoryAttribute
	{
		/// <summary>Id of the attribute that holds a category's id.</summary>
		public const string DefaultIdAttributeId = "id";
		/// <summary>Id of the attribute that holds a category's name.</summary>
		public const string DefaultNameAttributeId = "name";

		public static readonly string StringDefaultValue = string.Empty;
		public static readonly decimal DecimalDefaultValue = 0m;
		public static readonly Color ColorDefaultValue = Color.White;

		/// <summary>
		/// The value a new category gets for an attribute without default, indexed by
		/// <see cref="CategoryAttributeType"/>.
		/// </summary>
		public static readonly object[] DefaultValues = new object[] { StringDefaultValue, false, DecimalDefaultValue, ColorDefaultValue };

		private string id;
		private string name;
		private CategoryAttributeType type;
		private object defaultValue;

		public CategoryAttribute()
		{
		}

		public CategoryAttribute(string id, string name, CategoryAttributeType type)
		{
			this.id = id;
			this.name = name;
			this.type = type;
		}

		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// The label shown for the attribute.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public CategoryAttributeType Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// The value of categories that store none; null when the attribute has no default.
		/// </summary>
		public object DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		/// <summary>
		/// Parses a value of this attribute's type; null gives null.
		/// </summary>
		public object ValueFromString(string value)
		{
			if (value == null)
				return null;
			switch (type)
			{
				case CategoryAttributeType.Bool:
					return XmlConvert.ToBoolean(value);
				case CategoryAttributeType.Decimal:
					return XmlConvert.ToDecimal(value);
				case CategoryAttributeType.Color:
					return ColorTranslator.FromHtml(value);
				default:
					return value;
			}
		}

		/// <summary>
		/// Formats a value of this attribute's type as <see cref="ValueFromString"/> reads it; null
		/// gives null.
		/// </summary>
		public string ValueToString(object value)
		{
			if (value == null)
				return null;
			switch (type)
			{
				case CategoryAttributeType.Bool:
					return XmlConvert.ToString((bool)value);
				case CategoryAttributeType.Decimal:
					return XmlConvert.ToString((decimal)value);
				case CategoryAttributeType.Color:
					return ColorTranslator.ToHtml((Color)value);
				default:
					return value.ToString();
			}
		}
	}
}
