/*
 * A metric holding a total time as a TimeSpan, zero by default and with the unit "unknown". It
 * carries a TimeSpanConverter and editor attributes for the grid, and it is stored as TimeSpan
 * text that FromStoredData parses back.
 */
using System;
using System.ComponentModel;
using LANRITEC.Metrics.PropertyEditors.Time;

namespace LANRITEC.Metrics.Properties.Time
{
	[TypeConverter (typeof (TimeSpanConverter))]
	[Editor (typeof (MetricsTypeEditor), typeof (TotalTimeEditor))]
	public class TotalTime : WrappedMetrics
	{
		#region Protected variables

		protected TimeSpan totalTime;
		protected string measurementUnit;
		protected TimeSpan defaultValue = new TimeSpan(0);

		#endregion

		#region Constructors

		public TotalTime()
		{
			measurementUnit = "unknown";
		}

		#endregion

		#region Override properties

		public override System.Type Type
		{
			get 
			{
				return typeof (TimeSpan);
			}
		}

		public override object Default
		{
			get 
			{
				return defaultValue;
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

		[TypeConverter (typeof (TimeSpanConverter))]
		public override object Value
		{
			get
			{
				return totalTime;
			}
			set 
			{
			}
		}

		#endregion

		#region Override methods

		/// <summary>
		/// Ignores cultureInfo and parses with TimeSpan.Parse, which throws FormatException on text
		/// it cannot read; the result is returned, not kept in this instance.
		/// </summary>
		public override object FromStoredData(string data, System.Globalization.CultureInfo cultureInfo)
		{	
			return TimeSpan.Parse(data);
		}

		/// <summary>
		/// Writes the TimeSpan's default text, for example "1.02:00:00" for one day and two hours
		/// or "01:30:00" for ninety minutes; cultureInfo is not used.
		/// </summary>
		public override string ToStoredData(System.Globalization.CultureInfo cultureInfo)
		{	
			return totalTime.ToString();
		}

		#endregion
	}
}
