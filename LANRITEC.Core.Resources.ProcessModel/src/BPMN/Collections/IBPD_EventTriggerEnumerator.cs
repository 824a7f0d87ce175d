/*
 * Steps through BPD_EventTrigger items; following IEnumerator, Current is read once MoveNext has
 * returned true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_EventTriggerEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
