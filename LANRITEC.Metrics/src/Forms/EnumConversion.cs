/*
 * Turns a string property into a drop-down of fixed choices: GetStandardValues offers whatever
 * array SetData last stored.
 */
using System.ComponentModel;

namespace LANRITEC.Metrics.Forms
{
	internal class EnumConversion : StringConverter
	{
		protected string[] members = null;
		
		
		public void SetData(string[] data)
		{
			members = data;
		}
		
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new TypeConverter.StandardValuesCollection(members);
		}
	}
}
