/*
 * Yields BPD_MeasurePoint items one by one; by the IEnumerator convention, Current is read after
 * MoveNext returns true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_MeasurePointEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
