/*
 * Holds the intern volume as a double with a measurement unit label and a default of 0.0,
 * converting it to and from stored text with the given or current culture. UVC and VTC call
 * FromStoredData only as a parser and add the result to the extern volume.
 */
using System;
using System.Globalization;

using LANRITEC.GUI.Editors;


namespace  LANRITEC.Metrics.Properties.Volume {
	public class InternVolume : WrappedMetrics {
		protected double internVolume;

		protected string measurementUnit;
		
		protected double defaultValue = 0.0;

		public InternVolume() {
			internVolume = 0.0;
			measurementUnit = "unknown";
		}

		public override Type Type {
			get { return typeof(double); }
		}

		public override object Default {
			get { return defaultValue; }
			set { defaultValue = (double)value; }
		}

		/// <summary>MeasurementUnit</summary>
		public override string MeasurementUnit {
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		/// <summary>Value</summary>
		public override object Value {
			get { return internVolume; }
			// Only a boxed double is accepted; a boxed int throws InvalidCastException.
			set { internVolume = (double)value; }
		}

		/// <summary>FromStoredData</summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo) {
			// Returns the parsed value without storing it in internVolume. Text that is not a
			// number throws from Double.Parse.
			if(cultureInfo != null) {
				return Double.Parse(data, cultureInfo);
			}
			else {
				return Double.Parse(data);
			}
		}

		/// <summary>ToStoredData</summary>
		public override string ToStoredData(CultureInfo cultureInfo) {
			// Formats internVolume, not the default.
			if(cultureInfo != null) {
				return internVolume.ToString(cultureInfo);
			}
			else {
				return internVolume.ToString();
			}
		}
	}
}
