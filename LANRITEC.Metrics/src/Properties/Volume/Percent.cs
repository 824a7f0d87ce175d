/*
 * Holds a percentage as a double with a measurement unit label and converts it to and from stored
 * text with the given or current culture. Its default is 100.0, yet Value starts at 0.0.
 */
using System;
using System.Globalization;

using LANRITEC.GUI.Editors;


namespace  LANRITEC.Metrics.Properties.Volume {
	public class Percent : WrappedMetrics {
		protected double percent;

		protected string measurementUnit;
		protected double defaultValue;

		public Percent() {
			percent = 0.0;
			measurementUnit = "unknown";
			// This class never copies the default into percent, so a fresh instance stores "0"
			// until Value is set.
			defaultValue = 100.0;
		}

		public override Type Type {
			get { return typeof(double); }
		}

		public override object Default {
			get { return defaultValue; }
			// Only a boxed double is accepted; a boxed int such as 100 throws
			// InvalidCastException.
			set { defaultValue = (double)value; }
		}

		/// <summary>MeasurementUnit</summary>
		public override string MeasurementUnit {
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		/// <summary>Value</summary>
		public override object Value {
			get { return percent; }
			set { percent = (double)value; }
		}

		/// <summary>FromStoredData</summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo) {
			// Returns the parsed value without storing it in percent. Text that is not a number
			// throws from Double.Parse.
			if(cultureInfo != null) {
				return Double.Parse(data, cultureInfo);
			}
			else {
				return Double.Parse(data);
			}
		}

		/// <summary>ToStoredData</summary>
		public override string ToStoredData(CultureInfo cultureInfo) {
			// Formats percent, not the default.
			if(cultureInfo != null) {
				return percent.ToString(cultureInfo);
			}
			else {
				return percent.ToString();
			}
		}
	}
}
