/*
 * A yes/no metric, false by default, edited through a check box. When its row is edited, Fire
 * reruns the wait-time cost chain. It is stored as the bool's text and read back with
 * Convert.ToBoolean.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using LANRITEC.Metrics.PropertyEditors.Time;

namespace LANRITEC.Metrics.Properties.Time
{
	[Editor(typeof(CheckBoxTypeEditor), typeof (WaitPerUnitEditor))]
	public class WaitPerUnit : WrappedMetrics
	{
		#region Protected variables 

		protected bool waitPerUnit;
		protected string measurementUnit;
		protected bool defaultValue = false;

		#endregion

		#region Constructors

		public WaitPerUnit()
		{
			waitPerUnit = false;
			measurementUnit = "unknown";
		}

		#endregion

		#region Override properties

		public override System.Type Type
		{
			get 
			{
				return typeof(bool);
			}
		}

		public override object Default
		{
			get 
			{
				return defaultValue;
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

		[TypeConverter(typeof (BooleanConverter))]
		public override object Value
		{
			get
			{
				return waitPerUnit;
			}
			set 
			{
				// Unboxing cast: a value that is not a bool throws InvalidCastException.
				waitPerUnit = (bool) value;
			}
		}


		#endregion

		#region Override methods

		/// <summary>
		/// Accepts "True" or "False" in any letter case; null gives false and other text throws
		/// FormatException. cultureInfo is not used.
		/// </summary>
		public override object FromStoredData(string data, System.Globalization.CultureInfo cultureInfo)
		{
			return Convert.ToBoolean(data);
		}

		public override string ToStoredData(System.Globalization.CultureInfo cultureInfo)
		{
			// Writes "True" or "False", the text that FromStoredData reads back.
			return waitPerUnit.ToString();
		}

		#endregion
	}
}
