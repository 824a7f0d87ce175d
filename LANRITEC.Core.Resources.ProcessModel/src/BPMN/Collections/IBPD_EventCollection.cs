/*
 * Declares the read side of a group of BPD_Event objects: count, locking hooks, array copying and
 * a typed enumerator for foreach.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_EventCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event[] array, int arrayIndex);
        
        IBPD_EventEnumerator GetEnumerator();
    }
}
