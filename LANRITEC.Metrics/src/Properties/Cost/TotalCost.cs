/*
 * Wraps one double metric value with a default of 0 and a measurement unit that starts as
 * "unknown", and converts the value to and from stored text.
 */
using System;
using System.Globalization;
using LANRITEC.Metrics;

namespace LANRITEC.Metrics.Properties.Cost
{
	/// <summary>
	/// Summary description for TotalCost.
	/// </summary>
	public class TotalCost : WrappedMetrics
	{
		protected double totalCost;
		protected string measurementUnit;
		protected double defaultValue;
		
		public TotalCost() : base()
		{
			totalCost = 0;
			measurementUnit = "unknown";
			defaultValue = 0.0;
		}
		
		public override Type Type
		{
			get
			{
				return typeof(double);
			}
		}
		
		public override object Default
		{
			get
			{
				return defaultValue;
			}
			set
			{
				// An unboxing cast, so a boxed int such as 0 throws InvalidCastException rather
				// than converting.
				defaultValue = (double) value;
			}
		}
		
		public override string MeasurementUnit
		{
			get
			{
				return measurementUnit;
			}
			set
			{
				measurementUnit = value;
			}
		}
		
		public override object Value
		{
			get
			{
				return totalCost;
			}
			set
			{
				totalCost = (double) value;
			}
		}
		
		/// <summary>
		/// Uses the given culture when one is supplied and the current culture otherwise; text that
		/// is not a number makes double.Parse throw.
		/// </summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo)
		{
			if (cultureInfo != null)
				return double.Parse(data, cultureInfo);
			return double.Parse(data);
		}
		
		public override string ToStoredData(CultureInfo cultureInfo)
		{
			// Uses the same culture choice as FromStoredData, so stored text parses back to the
			// same value.
			if (cultureInfo != null)
			{
				return totalCost.ToString(cultureInfo);
			}
			return totalCost.ToString();
		}
	}
}
