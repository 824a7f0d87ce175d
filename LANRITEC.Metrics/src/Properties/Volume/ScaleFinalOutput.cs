/*
 * Boolean flag metric with a false default, stored as "True" or "False".
 */
namespace LANRITEC.Metrics.Properties.Volume
{
	using System;

	public class ScaleFinalOutput : WrappedMetrics
	{   
		protected bool scaleFinaleOutput;
		protected string measurementUnit;
		protected bool defaultValue = false;

		public ScaleFinalOutput()
		{
			scaleFinaleOutput = false;
			measurementUnit = "unknown";
		}

		public override System.Type Type
		{
			get { return typeof(bool); }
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
			get { return scaleFinaleOutput; }
			// Assignments are ignored, so in this class the value stays false and ToStoredData
			// returns "False".
			set { return; }
		}

		public override object FromStoredData(string data, System.Globalization.CultureInfo cultureInfo)
		{
			// Convert.ToBoolean accepts "true" or "false" in any letter case and ignores
			// cultureInfo; any other text throws FormatException.
			return System.Convert.ToBoolean(data);
		}

		public override string ToStoredData(System.Globalization.CultureInfo cultureInfo)
		{
			return scaleFinaleOutput.ToString();
		}
	}
}
