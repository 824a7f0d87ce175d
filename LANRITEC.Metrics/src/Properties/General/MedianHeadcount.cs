/*
 * Holds a headcount as an int with a measurement unit label and a default of 0. It converts the
 * value to and from stored text using the given culture, or the current culture when null is
 * passed.
 */
using System;
using System.Globalization;

using LANRITEC.GUI.Editors;


namespace  LANRITEC.Metrics.Properties.General {
	public class MedianHeadcount : WrappedMetrics {
		protected int medianHeadcount;

		protected string measurementUnit;
		protected int defaultValue = 0;

		public MedianHeadcount() {
			medianHeadcount = 0;
			measurementUnit = "unknown";
		}

		public override Type Type {
			get { return typeof(int); }
		}

		public override object Default {
			get { return defaultValue; }
			// The cast unboxes, so only a boxed int is accepted; a boxed double such as 2.0 throws
			// InvalidCastException.
			set { defaultValue = (int)value; }
		}

		public override object Value {
			get { return medianHeadcount; }
			// Same rule here: a boxed double such as 2.5 throws InvalidCastException.
			set { medianHeadcount = (int)value; }
		}

		public override string MeasurementUnit {
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		/// <summary>FromStoredData</summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo) {
			if(cultureInfo != null) {
				// Returns the value without storing it. Int32.Parse rejects fractional text such
				// as "2.5" with FormatException and values beyond the Int32 range with
				// OverflowException.
				return Int32.Parse(data, cultureInfo);
			}
			else {
				return Int32.Parse(data);
			}
		}

		/// <summary>ToStoredData</summary>
		public override string ToStoredData(CultureInfo cultureInfo) {
			if(cultureInfo != null) {
				// Formats medianHeadcount, not the default.
				return medianHeadcount.ToString(cultureInfo);
			}
			else {
				return medianHeadcount.ToString();
			}
		}
	}
}
