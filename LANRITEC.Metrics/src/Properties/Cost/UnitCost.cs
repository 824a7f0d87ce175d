/*
 * Holds a single double cost with a default and a measurement unit label, and converts it to and
 * from stored text. Parsing and formatting use the given culture, or the current culture when null
 * is passed, so both directions need the same culture to round-trip.
 */
using System;
using System.Globalization;

using LANRITEC.GUI.Editors;


namespace  LANRITEC.Metrics.Properties.Cost {
	public class UnitCost : WrappedMetrics {
		protected double unitCost;

		protected string measurementUnit;
		protected double defaultValue;

		public UnitCost() {
			unitCost = 0.0;
			measurementUnit = "unknown";
			defaultValue = 0.0;
		}

		public override Type Type {
			get { return typeof(double); }
		}

		public override object Default {
			get { return defaultValue; }
			// The cast unboxes, so only a boxed double is accepted; a boxed int such as 5 throws
			// InvalidCastException, while 5.0 works.
			set { defaultValue = (double)value; }
		}

		/// <summary>MeasurementUnit</summary>
		public override string MeasurementUnit {
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		/// <summary>Value</summary>
		public override object Value {
			get { return unitCost; }
			// Same unboxing rule as Default: only a boxed double is accepted.
			set { unitCost = (double)value; }
		}

		/// <summary>FromStoredData</summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo) {
			// The parsed value is returned without being stored in unitCost, so a caller must
			// assign Value to keep it. For example, "1,5" parses as 1.5 under a culture that uses
			// a comma as its decimal separator.
			if(cultureInfo != null) {
				return Double.Parse(data, cultureInfo);
			}
			else {
				return Double.Parse(data);
			}
		}

		/// <summary>ToStoredData</summary>
		public override string ToStoredData(CultureInfo cultureInfo) {
			// Formats the current value, not the default.
			if(cultureInfo != null) {
				return unitCost.ToString(cultureInfo);
			}
			else {
				return unitCost.ToString();
			}
		}
	}
}
