/*
 * Steps through BPD_Diagram items; following IEnumerator, Current is read after MoveNext returns
 * true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_DiagramEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
