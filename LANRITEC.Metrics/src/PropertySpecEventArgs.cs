/*
 * Event data that pairs a PropertySpec with a value. The property is fixed at construction, while
 * the value can be replaced through its setter.
 */
namespace LANRITEC.Metrics
{
	using System;

	using LANRITEC.GUI.Editors;

	public class PropertySpecEventArgs : EventArgs
	{
		private PropertySpec property;

		private object val;

		public PropertySpecEventArgs(PropertySpec property, object val)
		{
			this.property = property;
			this.val = val;
		}

		public PropertySpec Property
		{
			get { return property; }
		}

		public object Value
		{
			get 
			{ 
				return val; 
			}
			set 
			{ 
				val = value;
			}
		}
	}
}
