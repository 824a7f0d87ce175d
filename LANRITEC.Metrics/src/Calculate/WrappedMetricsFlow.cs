using System;

namespace LANRITEC.Metrics.Calculate
{
    /// <summary>
    /// WrappedMetricsFlow
    /// </summary>
    public class WrappedMetricsFlow : IMetricsFlow
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public WrappedMetricsFlow() { }

        #endregion
        #region IMetricsFlow

        /// <summary>
        /// Flow
        /// </summary>
        /// <param name="objModified">Pointed Object</param>
        /// <param name="modifyValue"></param>
        public virtual void Flow(object objModified, bool modifyValue)
        {
        }

        #endregion
    }


}
