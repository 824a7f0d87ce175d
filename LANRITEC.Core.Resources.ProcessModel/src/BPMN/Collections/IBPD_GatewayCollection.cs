/*
 * Declares the read side of a group of BPD_Gateway objects: count, locking hooks, array copying
 * and a typed enumerator for foreach.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_GatewayCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        /// <summary>
        /// An object callers can lock on across threads, following ICollection's SyncRoot.
        /// </summary>
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway[] array, int arrayIndex);
        
        IBPD_GatewayEnumerator GetEnumerator();
    }
}
