/*
 * Wraps one integer metric value with a default of 0 and a measurement unit that starts as
 * "unknown", and converts the value to and from stored text.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Metrics;

namespace LANRITEC.Metrics.Properties.Volume
{
	/// <summary>
	/// Summary description for OperationValue.
	/// </summary>
	public class OperationValue : WrappedMetrics
	{
		protected int operationValue;
		
		protected string measurementUnit;
		
		protected int defaultValue = 0;
		
		public OperationValue() : base()
		{
			operationValue = 0;
			
			measurementUnit = "unknown";
		}
		
		public override Type Type
		{
			get
			{
				return typeof(int);
			}
		}
		
		public override object Default
		{
			get
			{
				return defaultValue;
			}
			set
			{
				// An unboxing cast, so a boxed double such as 3.0 throws InvalidCastException
				// instead of becoming 3.
				defaultValue = (int) value;
			}
		}
		
		public override string MeasurementUnit
		{
			get
			{
				return measurementUnit;
			}
			set
			{
				measurementUnit = value;
			}
		}
		
		public override object Value
		{
			get
			{
				return operationValue;
			}
			set
			{
				operationValue = (int) value;
			}
		}
		
		/// <summary>
		/// The culture decides the sign characters int.Parse accepts; text outside the Int32 range
		/// throws OverflowException, and a decimal such as "2.5" throws FormatException.
		/// </summary>
		public override object FromStoredData(string data, CultureInfo cultureInfo)
		{
			if (cultureInfo != null)
				return int.Parse(data, cultureInfo);
			return int.Parse(data);
		}
		
		public override string ToStoredData(CultureInfo cultureInfo)
		{
			if (cultureInfo != null)
			{
				// Written with the same culture choice as FromStoredData, so the text parses back
				// to the same integer.
				return operationValue.ToString(cultureInfo);
			}
			return operationValue.ToString();
		}
	}
}
