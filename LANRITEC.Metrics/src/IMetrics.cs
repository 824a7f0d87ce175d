/*
 * Defines a typed metric: its value type, unit, default and current value, plus conversion to and
 * from stored text with an optional culture.
 */
using System;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Metrics
{
	public interface IMetrics
	{
		Type Type { get;}
		
		string MeasurementUnit {get; set;}

		object FromStoredData(string value, System.Globalization.CultureInfo cultureInfo);

		string ToStoredData(System.Globalization.CultureInfo cultureInfo);

		object Default {
			set;
			get;
		}

		object Value {
			get;
			set;
		}
	}
}
