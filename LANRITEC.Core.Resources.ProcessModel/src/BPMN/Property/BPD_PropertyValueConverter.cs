/*
 * Claims it can convert from any source type and returns the incoming value unchanged, while
 * conversion to other types follows the base TypeConverter.
 */
using System;
using System.Globalization;
using System.ComponentModel;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property
{
	
	public class BPD_PropertyValueConverter : TypeConverter
	{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return true;
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        return value;
    }

  }
}
