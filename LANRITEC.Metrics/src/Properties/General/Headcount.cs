/*
 * Holds an integer headcount metric whose unit starts as "unknown" and whose default is 0. It
 * converts to and from stored text with int.Parse and ToString, using the given culture when it is
 * not null. The Value and Default setters cast to int, so they throw on values that are not boxed
 * ints.
 */
using System;

namespace LANRITEC.Metrics.Properties.General
{
	public class Headcount :  WrappedMetrics
	{	
		protected int headcount;
		protected string measurementUnit;
		protected int defaultValue = 0;
				
		public Headcount ()
		{
			headcount = 0;
			measurementUnit = "unknown";
		}

		public override Type Type {
			get {return typeof(int);}
		}
		public override object Default {
			get { return defaultValue; }
			set { defaultValue = (int)value; }
		}

		public override object Value
		{
			get { return this.headcount; }
			set	{ this.headcount = (int)value; }
		}

		public override string MeasurementUnit
		{
			get { return this.measurementUnit; }
			set { this.measurementUnit = value; }
		}

		public override object FromStoredData(string data, System.Globalization.CultureInfo cultureInfo)
		{
			return (cultureInfo!=null?int.Parse(data, cultureInfo):int.Parse(data));
		}

		public override string ToStoredData(System.Globalization.CultureInfo cultureInfo)
		{
			return (cultureInfo!=null?headcount.ToString(cultureInfo):headcount.ToString());
		}
	}
}
