/*
 * Holds an external volume as a double with a free-text measurement unit, starting at 0 with unit
 * "unknown", and converts it to and from stored text. Parsing and formatting use the given
 * culture, or the current culture when none is passed.
 */
using System;
using System.Globalization;

namespace LANRITEC.Metrics.Properties.Volume
{
	public class ExternVolume:WrappedMetrics
	{
		protected double externVolume;
		protected string measurementUnit;
		protected double defaultValue = 0;

		public ExternVolume()
			: base()
		{
			externVolume = 0;
			measurementUnit = "unknown";
		}

		public override Type Type
		{
			get { return typeof(double); }
		}

		public override object Default
		{
			get { return defaultValue; }
			// The cast unboxes, so only a boxed double is accepted; a boxed int throws
			// InvalidCastException.
			set { defaultValue = (double)value; }
		}

		public override string MeasurementUnit
		{
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		public override object Value
		{
			get { return externVolume; }
			set { externVolume = (double)value; }
		}

		/// <summary>
		/// Returns the parsed number without changing Value.
		/// </summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo)
		{
			if (cultureInfo != null)
				return double.Parse(data, cultureInfo); 
			else
				return double.Parse(data);
		}

		public override string ToStoredData(CultureInfo cultureInfo)
		{
			if (cultureInfo != null)
				return externVolume.ToString(cultureInfo);
			else
				return externVolume.ToString();
		}
	}
}
