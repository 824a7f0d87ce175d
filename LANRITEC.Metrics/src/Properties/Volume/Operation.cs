using System;
using System.Globalization;

using LANRITEC.Core.Resources;

namespace LANRITEC.Metrics.Properties.Volume
{
	/// <summary>
	/// An operation is a multiplier used to convert metrics volume (i.e. the volume)
	/// of an object.
	/// </summary>
	public class Operation : WrappedMetrics
	{
		/// <summary>
		/// Multiply is 0 and divide is 1; these integers are what FromStoredData returns.
		/// </summary>
		public enum enumOperation:int {multiply, divide};
		protected int operation;
		protected string measurementUnit;
		protected enumOperation defaultValue = enumOperation.multiply;

		/// <summary>
		/// Default constructor.  Assigns the operation to 0 and the measurement unit text
		/// to be of "unknown".
		/// </summary>
		public Operation()
		{
			operation = 0;
			measurementUnit = "unknown";
		}
	
		/// <summary>
		/// Returns the type of the property (i.e. how it should be interpreted).
		/// </summary>
		public override Type  Type 
		{ 
			get
			{
				return typeof(enumOperation); 
			}
		}

		/// <summary>
		/// Returns the current default value of the object.
		/// </summary>
		public override object  Default 
		{ 
			get
			{
				return defaultValue; 
			}			
		}

		/// <summary>
		/// Returns or sets the measurement unit text.
		/// </summary>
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
		
		/// <summary>
		/// Returns or sets the value of the object.
		/// </summary>
		public override object Value
		{
			get 
			{
				return operation;
			}

			set
			{
				operation = (int)value;
			}
		}
		
		/// <summary>
		/// Converts stored text into the object value.
		/// </summary>
		/// <param name="data">The textual representation of the operation.</param>
		public override object FromStoredData(string data, CultureInfo cultureInfo)
		{
			// Matching is exact and case-sensitive; any other text, including an empty string,
			// falls back to the default, multiply.
			int defaultInt = (int)defaultValue;
			if(data.Equals("multiply"))
				defaultInt = (int)enumOperation.multiply;
			else if(data.Equals("divide"))
				defaultInt = (int)enumOperation.divide;
			return defaultInt;
		}

		/// <summary>
		/// Converts the object's value into storable text the text.
		/// </summary>
		public override string ToStoredData(CultureInfo cultureInfo)
		{
			// This writes the name, "multiply" or "divide", that
			// FromStoredData recognises.
			return ((enumOperation)operation).ToString();
		}
	}
}
