/*
 * Steps through BPD_Message items; following IEnumerator, Current is read after MoveNext has
 * returned true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_MessageEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
