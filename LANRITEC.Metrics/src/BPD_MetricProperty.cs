/*
 * Subclasses BPD_Property so that getVisibleInTree always returns false for metric properties.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Metrics
{
    public class BPD_MetricProperty:BPD_Property
    {
        protected override bool getVisibleInTree()
        {
            return false;
        }
    }
}
