using System;


namespace LANRITEC.Metrics
{
    /// <summary>
    /// Metrics
    /// </summary>
    public abstract class WrappedMetrics : Metrics.IMetrics
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected WrappedMetrics()
        {
        }

        #region IMetrics Members

        /// <summary>
        /// Type
        /// </summary>
        public virtual Type Type
        {
            // The base reports no type, so every concrete metric must override this for callers
            // that need the value's runtime type.
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Value
        /// </summary>
        public virtual object Value
        {
            get
            {
                // Setters in this base drop the value, so a subclass that overrides only the
                // getter reads back null.
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// MeasurementUnit
        /// </summary>
        public virtual string MeasurementUnit
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Default
        /// </summary>
        public virtual object Default
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// FromStoredData
        /// value is stored in repository dbs, this method
        /// transferred the format to metrics value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual object FromStoredData(string value, System.Globalization.CultureInfo cultureInfo)
        {
            // Returning null here means a subclass that does not override this cannot be read back
            // from storage.
            return null;
        }
        /// <summary>
        /// ToStoredData
        /// value is used to storage in repository dbs
        /// </summary>
        /// <returns></returns>
        public virtual string ToStoredData(System.Globalization.CultureInfo cultureInfo)
        {
            // A null result means nothing is stored for metrics that keep this default.
            return null;
        }

        #endregion
    }
}
