/*
 * Walks BPD_Grouping items in turn; as with IEnumerator, Current is read once MoveNext has
 * returned true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_GroupingEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
