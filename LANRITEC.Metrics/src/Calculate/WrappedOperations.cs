/*
 * WrappedOperations supplies an Execute that returns null; WTTC overrides it to read stored
 * strings from a PropertyTable, convert each through its property class, and write the wait-time
 * cost back into that table. Callers read the result from the table, not from the return value.
 */
using System;


namespace LANRITEC.Metrics.Calculate
{
    /// <summary>
    /// WrappedOperations
    /// </summary>
    public class WrappedOperations : IOperations
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public WrappedOperations() { }

        /// <summary>
        /// Execute
        /// </summary>
        public virtual object Execute(PropertyTable table) { return null; }

    }

    /// <summary>
    /// WTTC
    /// t1 * (v2 + v3) * c4
    /// t1: WaitTime; v2: ExternVolume; v3: InternVolume; c4: UnitCost
    /// </summary>
    public class WTTC : WrappedOperations
    {
        /// <summary>
        /// Execute
        /// </summary>
        public override object Execute(PropertyTable table)
        {
            if (table != null)
            {
                bool bWaitPerUnit = (bool)new Properties.Time.WaitPerUnit().FromStoredData(table["LANRITEC.Metrics.Properties.Time.WaitPerUnit"].ToString(), null);
                double v = 1.0;
                // When WaitPerUnit is false, v stays 1.0, so the cost is seconds times unit cost;
                // when true, v is extern plus intern volume, e.g. 90 s, volumes 2 and 3, and cost
                // 0.5 give 225.
                if (bWaitPerUnit)
                {
                    v = (double)new Properties.Volume.ExternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
                    v += (double)new Properties.Volume.InternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);

                }
                TimeSpan t1 = (TimeSpan)new Properties.Time.FormatedTime().FromStoredData(table["LANRITEC.Metrics.Properties.Time.WaitTime"].ToString(), null);
                double c4 = (double)new Properties.Cost.UnitCost().FromStoredData(table["LANRITEC.Metrics.Properties.Cost.UnitCost.WaitTime"].ToString(), null);

                // TotalSeconds keeps fractions of a second, and the product is formatted with the
                // current culture.
                table["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"] = (t1.TotalSeconds * v * c4).ToString();
            }
            return null;//time consuming = t1 * (v2 + v3) * c4
        }
    }
}
