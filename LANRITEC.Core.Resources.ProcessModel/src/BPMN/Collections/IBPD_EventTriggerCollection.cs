/*
 * Declares the read side of a group of BPD_EventTrigger objects. The typed GetEnumerator is enough
 * for foreach, which C# binds by pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_EventTriggerCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        /// <summary>
        /// An object to lock on for coordinated access across threads, in the manner of
        /// ICollection's SyncRoot.
        /// </summary>
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger[] array, int arrayIndex);
        
        IBPD_EventTriggerEnumerator GetEnumerator();
    }
}
