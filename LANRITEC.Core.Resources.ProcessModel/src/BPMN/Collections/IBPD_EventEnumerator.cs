/*
 * Yields BPD_Event items one by one; by the IEnumerator convention, Current is valid after
 * MoveNext returns true.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_EventEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
