/*
 * Wraps a TimeSpan metric with a zero default and a measurement unit that starts as "unknown".
 * Value keeps the field's zero TimeSpan, because assignments through the setter are dropped.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Metrics;

namespace LANRITEC.Metrics.Properties.Time
{
	/// <summary>
	/// Summary description for WaitTime.
	/// </summary>
	public class WaitTime : WrappedMetrics
	{
		protected TimeSpan waitTime;
		protected string measurementUnit;
		protected TimeSpan defaultValue = new TimeSpan(0);	
		
		public WaitTime() : base()
		{
			measurementUnit = "unknown";
		}
		
		public override Type Type
		{
			get
			{
				return typeof(TimeSpan);
			}
		}
		
		/// <summary>
		/// Default has only a getter, unlike the other wrapped metrics here, so it always stays
		/// zero ticks.
		/// </summary>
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
		
		public override object Value
		{
			get
			{
				return waitTime;
			}
			set
			{
				// This property is calculated, so its value is not set.
			}
		}
		
		/// <summary>
		/// The culture argument is not used. ToStoredData writes the constant format, such as
		/// 01:30:00, which TimeSpan.Parse reads back.
		/// </summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo)
		{
			return TimeSpan.Parse(data);
		}
		
		public override string ToStoredData(CultureInfo cultureInfo)
		{
			return waitTime.ToString();
		}
	}
}
