/*
 * Holds a fixed-cost metric as a double, together with a measurement unit and a default value, and
 * converts the cost to and from its stored text.
 */
using System;
using System.Globalization;
using LANRITEC.Core.Runtime.Globalization;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.GUI.Editors;
using LANRITEC.Metrics.Properties;

namespace LANRITEC.Metrics.Properties.Cost
{
	/// <summary>
	/// Summary description for FixedCost.
	/// </summary>
	public class FixedCost : WrappedMetrics
	{
		protected double fixedCost = 0;
		protected string measurementUnit = "unknown";
		protected double defaultValue = 0;
        
	    public FixedCost()
			: base() 
		{
        }

		public override Type Type { get { return typeof(double); } }

		public override object Default {
            get { return defaultValue; }
			// Setting Default or Value with anything but a boxed double throws an
			// InvalidCastException on the unboxing cast.
			set { defaultValue = (double)value; }
		}
        
		public override string MeasurementUnit {
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		public override object Value {
			get { return fixedCost; }
			set { fixedCost = (double)value; }
		}
		
		public override object FromStoredData(string data, CultureInfo cultureInfo)
		{
			// Parsing uses the given culture, or the current culture when none is passed. For
			// example, "12,5" reads as 12.5 under a culture whose decimal separator is a comma.
			return (cultureInfo != null)
				? double.Parse(data, cultureInfo)
				: double.Parse(data);
		}

		public override string ToStoredData(CultureInfo cultureInfo)
		{
			return (cultureInfo != null)
				? this.fixedCost.ToString(cultureInfo)
				: this.fixedCost.ToString();
		}
	} //---- Fim da classe FixedCost ----
}
