/*
 * Declares the read side of a group of BPD_MeasurePoint objects: count, locking hooks, array
 * copying and a typed enumerator usable in foreach.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_MeasurePointCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint[] array, int arrayIndex);
        
        IBPD_MeasurePointEnumerator GetEnumerator();
    }
}
