/*
 * Wraps one double metric value with a default of 0 and a measurement unit that starts as
 * "unknown", and converts the value to and from stored text.
 */
using System;
using System.Globalization;
using LANRITEC.Metrics;

namespace LANRITEC.Metrics.Properties.General
{
	/// <summary>
	/// Summary description for MonthHours.
	/// </summary>
	public class MonthHours : WrappedMetrics
	{
		protected double monthHours;
		protected string measurementUnit;
		protected double defaultValue;
		
		public MonthHours() : base()
		{
			monthHours = 0;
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
				defaultValue = (double) value;
			}
		}

		public override object Value
		{
			get
			{
				return monthHours;
			}
			set
			{
				// An unboxing cast, so a boxed int such as 160 throws InvalidCastException instead
				// of becoming 160.0.
				monthHours = (double) value;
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
		
		/// <summary>
		/// With no culture, double.Parse follows the current culture, so text like "1,5" can read
		/// differently depending on the machine's settings.
		/// </summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo)
		{
			if (cultureInfo != null)
				return double.Parse(data, cultureInfo);
			return double.Parse(data);
		}
		
		public override string ToStoredData(CultureInfo cultureInfo)
		{
			if (cultureInfo != null)
			{
				return monthHours.ToString(cultureInfo);
			}
			return monthHours.ToString();
		}
	}
}
