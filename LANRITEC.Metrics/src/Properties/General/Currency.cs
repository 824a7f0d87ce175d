/*
 * Holds a currency label as plain text whose default is "US$". Storing and loading pass the text
 * through unchanged and ignore the culture argument.
 */
using System;
using System.Globalization;

using LANRITEC.GUI.Editors;


namespace  LANRITEC.Metrics.Properties.General {
	public class Currency : WrappedMetrics {
		protected string currency;

		protected string measurementUnit;
		protected string defaultValue;
		

		public Currency() {
			// Value starts as null rather than the default, so ToStoredData returns null until a
			// value is assigned.
			currency = null;
			measurementUnit = "unknown";
			defaultValue = "US$";

		}

		public override System.Type Type {
			get { return typeof(string); }
		}

		public override string MeasurementUnit {
			get { return measurementUnit; }
			set { measurementUnit = value; }
		}

		public override object Default {
			get { return defaultValue; }
			set { defaultValue = (string)value; }
		}

		public override object Value {
			get { return currency; }
			set { currency = (string)value; }
		}

		public override object FromStoredData(string data, CultureInfo cultureInfo) {
			// Returns the input as it is without assigning currency.
			return data;
		}

		public override string ToStoredData(CultureInfo cultureInfo) {
			return currency;
		}
	}
}
