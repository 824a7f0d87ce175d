using System;
using System.Globalization;

using LANRITEC.Core.Resources;

namespace LANRITEC.Metrics.Properties.Cost
{
	/// <summary>
	/// The variable part of an object's total cost.
	/// </summary>
	public class VariableTotalCost : WrappedMetrics
	{
		protected double variableTotalCost;
		protected string    measurementUnit;
		protected double    defaultValue;

		/// <summary>
		/// Default constructor.  Assigns the cost to 0 and the measurement unit text
		/// to be of "unknown".
		/// </summary>
		public VariableTotalCost()
		{
			variableTotalCost = 0.0;
			measurementUnit = "unknown";
			defaultValue = 0.0;
		}
	
		/// <summary>
		/// Returns the type of the property (i.e. how it should be interpreted).
		/// </summary>
		public override Type  Type 
		{ 
			get
			{
				return typeof(double); 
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
			set
			{
				defaultValue = (double)value;
			}
		}

		/// <summary>
		/// Returns or sets the measurement unit text for the cost.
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
				return variableTotalCost;
			}

			set
			{
				variableTotalCost = (double)value;
			}
		}
	
		/// <summary>
		/// Converts stored text into the object value.
		/// </summary>
		/// <param name="data">The textual representation of the cost.</param>
		public override object FromStoredData(string data, CultureInfo cultureInfo)
		{
			// A null culture parses with the current thread culture, so text written under one
			// culture may not parse under another.
			if(cultureInfo != null)
				return Double.Parse(data, cultureInfo);
			else
				return Double.Parse(data);
		}

		/// <summary>
		/// Converts the object's value into storable text the text.
		/// </summary>
		public override string ToStoredData(CultureInfo cultureInfo)
		{
			// Writing uses the same culture rule, so a value read back with the same culture it
			// was written with gives the same number.
			if(cultureInfo != null)
				return variableTotalCost.ToString(cultureInfo);
			else
				return variableTotalCost.ToString();
		}
	}
}
