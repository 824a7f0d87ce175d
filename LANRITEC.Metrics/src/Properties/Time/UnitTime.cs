/*
 * TimeSpan metric for unit time, with a zero default.
 */
namespace LANRITEC.Metrics.Properties.Time
{
	using System;

	public class UnitTime : WrappedMetrics
	{   
		protected TimeSpan unitTime; 
		protected string measurementUnit;
		protected TimeSpan defaultValue = new TimeSpan(0);

		public UnitTime()
		{
			measurementUnit = "unknown";
		}

		public override System.Type Type
		{
			get { return typeof(TimeSpan); }
		}

		public override object Default
		{
			get { return defaultValue; }
		}

		public override string MeasurementUnit
		{
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		public override object Value
		{
			get { return unitTime; }
			// Assignments are ignored, so unitTime keeps its zero value and ToStoredData writes
			// "00:00:00".
			set { return; }
		}

		public override object FromStoredData(string data, System.Globalization.CultureInfo cultureInfo)
		{
			// Parses with TimeSpan.Parse regardless of cultureInfo and returns the result without
			// storing it in the field.
			return TimeSpan.Parse(data);
		}

		public override string ToStoredData(System.Globalization.CultureInfo cultureInfo)
		{
			return unitTime.ToString();
		}
	}
}
