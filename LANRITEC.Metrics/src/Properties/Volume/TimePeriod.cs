/*
 * Time period metric that chooses month, week, day, hour or minute. The choice is kept as an int
 * index from 0 to 4 and stored as that number.
 */
namespace LANRITEC.Metrics.Properties.Volume
{
	using System;

	using LANRITEC.Core.Runtime;
	using LANRITEC.Util;

	public class TimePeriod : WrappedMetrics
	{   
		/// <summary>
		/// Member order sets the indices used by FromStoredData and by the Value cast, running from
		/// month 0 to minute 4.
		/// </summary>
		protected enum enumTimePeriod  { month, week, day, hour, minute};

		protected int timePeriod;
		protected string measurementUnit;
		protected enumTimePeriod defaultValue = enumTimePeriod.month;

		public TimePeriod()
		{
			timePeriod = 0;
			measurementUnit = "unknown";
		}

		public override System.Type Type
		{
			get { return typeof(enumTimePeriod); }
		}

		public override string MeasurementUnit
		{
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		public override object Default
		{
			get { return defaultValue; }
		}

		public override object Value
		{
			get { return (enumTimePeriod)timePeriod; }
			set { timePeriod = (int)value; }
		}

		public override object FromStoredData(string data, System.Globalization.CultureInfo cultureInfo)
		{
			int periodWert = (int)defaultValue;		
			// Names match only in exact lowercase, and any other text is read as a number, so the
			// "1" written by ToStoredData comes back as week. Parsing returns a boxed int, not the
			// enum.
			if (data.Equals("month"))
				periodWert = 0;
			else if (data.Equals("week"))
				periodWert = 1;
			else if (data.Equals("day"))
				periodWert = 2;
			else if (data.Equals("hour"))
				periodWert = 3;
			else if (data.Equals("minute"))
				periodWert = 4;
			else
			{	try
				{
					periodWert = System.Convert.ToInt16(data);
				}
				catch(System.Exception e)
				{
					// Unparsable text is logged as an error and yields the default, month (0).
					// Parsed numbers are not range-checked.
					MetricsPlugin.Log(StatusSeverities.ERROR, e.Message);
				}
			}
			return periodWert;
		}

		public override string ToStoredData(System.Globalization.CultureInfo cultureInfo)
		{
			return timePeriod.ToString();
		}
	}
}
