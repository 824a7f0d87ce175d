/*
 * Yields BPD_Connection items in turn; by the IEnumerator convention, Current holds an item only
 * after MoveNext has returned true.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_ConnectionEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
