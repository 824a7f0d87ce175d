using System;
using System.Xml.Serialization;


namespace LANRITEC.Metrics.Properties.General
{
    /// <summary>
    /// WeekHours
    /// </summary>
    public class WeekHours : WrappedMetrics
    {
        #region Members

        /// <summary>
        /// week hours
        /// </summary>
        protected double weekHours;
        /// <summary>
        /// measurementUnit
        /// </summary>
        protected string measurementUnit;
        /// <summary>
        /// defaultValue
        /// </summary>
        protected double defaultValue;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public WeekHours()
            : base()
        {
            // New instances start at zero hours with zero as the default, so an unset metric
            // stores "0".
            weekHours = 0.0;
            // Placeholder unit until a caller sets one.
            measurementUnit = "unknown";

            defaultValue = 0.0;
        }

        #region override IMetrics Members

        /// <summary>
        /// Type
        /// </summary>
        public override System.Type Type
        {
            get
            {
                return typeof(double);
            }
        }
        /// <summary>
        /// Default
        /// </summary>
        public override object Default
        {
            get
            {
                return defaultValue;
            }
            set
            {
                // The cast throws on anything but a boxed double, including null or a boxed int.
                defaultValue = (double)value;
            }
        }
        /// <summary>
        /// Value
        /// </summary>
        public override object Value
        {
            get
            {
                return weekHours;
            }
            set
            {
                // Same rule as Default: only a boxed double is accepted, so 40 must be passed as
                // 40.0.
                weekHours = (double)value;
            }
        }
        /// <summary>
        /// MeasurementUnit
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
        /// FromStoredData
        /// value is stored in repository dbs, this method
        /// transferred the format to metrics value
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override object FromStoredData(string data, System.Globalization.CultureInfo cultureInfo)
        {
            // Parse and ToStoredData must use the same culture, or "37,5" written under one
            // culture may read back as 375 or fail. Null falls back to the current thread culture;
            // an empty or malformed string throws.
            if (cultureInfo != null)
                return double.Parse(data, cultureInfo);
            else
                return double.Parse(data);
        }
        /// <summary>
        /// ToStoredData
        /// value is used to storage in repository dbs
        /// </summary>
        /// <returns></returns>
        public override string ToStoredData(System.Globalization.CultureInfo cultureInfo)
        {
            // Writing and reading must pass the same culture for a round trip to reproduce the
            // value.
            if (cultureInfo != null)
                return weekHours.ToString(cultureInfo);
            else
                return weekHours.ToString();
        }

        #endregion

    }


}
