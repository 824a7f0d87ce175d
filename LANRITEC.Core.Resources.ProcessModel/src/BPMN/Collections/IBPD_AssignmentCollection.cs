/*
 * Declares the read side of a group of BPD_Assignment objects: count, locking hooks, array copying
 * and a typed enumerator.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_AssignmentCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        /// <summary>
        /// An object callers can lock on to coordinate access across threads, following
        /// ICollection's SyncRoot.
        /// </summary>
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment[] array, int arrayIndex);
        
        IBPD_AssignmentEnumerator GetEnumerator();
    }
}
