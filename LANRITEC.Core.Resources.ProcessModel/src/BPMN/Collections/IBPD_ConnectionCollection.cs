using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Declares the read side of a group of BPD_Connection objects. The typed GetEnumerator lets
    /// foreach run over it without IEnumerable.
    /// </summary>
    public interface IBPD_ConnectionCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        /// <summary>
        /// arrayIndex is the slot in the destination array that receives the first item.
        /// </summary>
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection[] array, int arrayIndex);
        
        IBPD_ConnectionEnumerator GetEnumerator();
    }
}
