/*
 * Declares the read side of a group of BPD_Diagram objects: count, locking hooks, array copying
 * and a typed enumerator that foreach can use by pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_DiagramCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram[] array, int arrayIndex);
        
        IBPD_DiagramEnumerator GetEnumerator();
    }
}
