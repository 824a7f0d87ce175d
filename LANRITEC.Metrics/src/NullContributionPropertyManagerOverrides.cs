/*
 * Implements the overrides hook without taking a position: every item gets
 * OverridesEnableState.Undefined.
 */
using System.Windows.Forms;


using LANRITEC.GUI;

namespace LANRITEC.Metrics
{
    /// <summary>
    /// NullContributionPropertyManagerOverrides
    /// </summary>
    public class NullContributionPropertyManagerOverrides 
        : IContributionPropertyManagerOverrides
    {
        #region IContributionPropertyManagerOverrides Members

        /// <summary>
        /// GetEnabledState
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public OverridesEnableState GetEnabledState(IContributionPropertyItem item)
        {
            // The item is never read, so a null argument also returns Undefined.
            return OverridesEnableState.Undefined;
        }

        #endregion
    }
}
