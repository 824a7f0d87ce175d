/*
 * Holds an hours value as a double with a measurement unit label and a default of 0.0. It converts
 * the value to and from stored text using the given culture, or the current culture when null is
 * passed.
 */
using System;
using System.Globalization;

using LANRITEC.GUI.Editors;


namespace  LANRITEC.Metrics.Properties.General {
	public class DayHours : WrappedMetrics {
		protected double dayHours;

		protected string measurementUnit;
		protected double defaultValue = 0.0;

		public DayHours() {
			dayHours = 0.0;
			measurementUnit = "unknown";
		}

		public override Type Type {
			get { return typeof(double); }
		}

		public override string MeasurementUnit {
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}
		
		public override object Default {
			get { return defaultValue; }
			set { defaultValue = (double)value; }
		}

		public override object Value {
			get { return dayHours; }
			// Only a boxed double is accepted; a boxed int throws InvalidCastException.
			set { dayHours = (double)value; }
		}

		/// <summary>FromStoredData</summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo) {
			// Returns the parsed value without storing it. Non-numeric text throws from
			// Double.Parse.
			if(cultureInfo != null) {
				return Double.Parse(data, cultureInfo);
			}
			else {
				return Double.Parse(data);
			}
		}

		/// <summary>ToStoredData</summary>
		public override string ToStoredData(CultureInfo cultureInfo) {
			// Formats dayHours, not the default.
			if(cultureInfo != null) {			
				return dayHours.ToString(cultureInfo);
			}
			else {
				return dayHours.ToString();
			}
		}
	}
}
