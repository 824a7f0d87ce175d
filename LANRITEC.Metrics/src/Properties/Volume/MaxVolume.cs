/*
 * Holds a maximum volume as a double with a measurement unit label and a default of 0.0. It
 * converts the value to and from stored text using the given culture, or the current culture when
 * null is passed.
 */
using System;
using System.Globalization;

using LANRITEC.GUI.Editors;


namespace  LANRITEC.Metrics.Properties.Volume {
	public class MaxVolume : WrappedMetrics {
		protected double maxVolume;

		protected string measurementUnit;
		protected double defaultValue;

		public MaxVolume() {
			maxVolume = 0.0;
			measurementUnit = "unknown";
			defaultValue = 0.0;
		}

		public override Type Type {
			get { return typeof(double); }
		}

		public override object Default {
			get { return defaultValue; }
			// The cast unboxes, so only a boxed double is accepted; a boxed int throws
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
			get { return maxVolume; }
			// Same unboxing rule as Default.
			set { maxVolume = (double)value; }
		}

		/// <summary>FromStoredData</summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo) {
			// Returns the parsed value without storing it in maxVolume. Text that is not a number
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
			// Formats maxVolume, not the default, so a fresh instance yields "0".
			if(cultureInfo != null) {
				return maxVolume.ToString(cultureInfo);
			}
			else {
				return maxVolume.ToString();
			}
		}
	}
}
