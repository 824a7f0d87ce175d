/*
 * Double-valued flow volume metric whose value and default can both be set; the value is stored as
 * text.
 */
namespace LANRITEC.Metrics.Properties.Volume
{
	using System;

	public class FlowVolume : WrappedMetrics
	{   
		protected double flowVolume;
		protected string measurementUnit;
		protected double defaultValue;

		public FlowVolume()
		{
			flowVolume = 0.0;
			measurementUnit = "unknown";
			defaultValue = 0.0;
		}

		public override System.Type Type
		{
			get { return typeof(double); }
		}

		public override object Default
		{
			get { return defaultValue; }
			// Both setters cast the object to double, so they accept only a boxed double; a boxed
			// int throws InvalidCastException.
			set { defaultValue = (double)value; }
		}

		public override string MeasurementUnit
		{
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		public override object Value
		{
			get { return flowVolume; }
			set { flowVolume = (double)value; }
		}

		public override object FromStoredData(string data, System.Globalization.CultureInfo cultureInfo)
		{
			// With a culture, the text follows that culture's number format, so "1,5" reads as 1.5
			// under German. Without one, the current culture is used, both when reading and when
			// writing.
			if (cultureInfo != null)
				return double.Parse(data, cultureInfo);
			else
				return double.Parse(data);
		}

		public override string ToStoredData(System.Globalization.CultureInfo cultureInfo)
		{
			if (cultureInfo != null)
				return flowVolume.ToString(cultureInfo);
			else
				return flowVolume.ToString();
		}
	}
}
