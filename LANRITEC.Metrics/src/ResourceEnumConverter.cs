namespace LANRITEC.Metrics
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using LANRITEC.Core.Runtime;

	/// <summary>
	/// Enum converter whose display texts come from a message table, under the key
	/// "&lt;enum type name&gt;.&lt;member&gt;"; a member without a text shows its own name.
	/// </summary>
	public class ResourceEnumConverter : EnumConverter
	{
		private MessageResourceManager messages;

		public ResourceEnumConverter(Type type, MessageResourceManager messages) : base(type)
		{
			this.messages = messages;
		}

		private string Text(object value)
		{
			string text = messages != null ? messages.GetString(EnumType.Name + "." + value) : null;
			return text != null ? text : value.ToString();
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
				return Text(value);
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				foreach (object member in Enum.GetValues(EnumType))
					if (Text(member) == (string)value)
						return member;
			return base.ConvertFrom(context, culture, value);
		}
	}
}
