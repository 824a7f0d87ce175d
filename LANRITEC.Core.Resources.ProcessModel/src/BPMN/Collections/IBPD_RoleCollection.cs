/*
 * Declares the read side of a group of BPD_Role objects: count, locking hooks, array copying and a
 * typed enumerator for foreach.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_RoleCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        /// <summary>
        /// An object callers can lock on for access across threads, in the manner of ICollection's
        /// SyncRoot.
        /// </summary>
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role[] array, int arrayIndex);
        
        IBPD_RoleEnumerator GetEnumerator();
    }
}
