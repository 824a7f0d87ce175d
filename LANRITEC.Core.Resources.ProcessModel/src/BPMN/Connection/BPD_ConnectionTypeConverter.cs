/*
 * Conversion hooks for BPD_Connection, applied through its TypeConverter attribute; each override
 * passes straight to the base TypeConverter, so conversion behaves exactly like the default
 * converter.
 */
using System;
using System.ComponentModel;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection
{
	public class BPD_ConnectionTypeConverter : TypeConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) 
		{ 
			return base.ConvertFrom (context, culture, value );
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			return base.CanConvertTo (context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			return base.CanConvertFrom(context, sourceType);
		}
    }
}
