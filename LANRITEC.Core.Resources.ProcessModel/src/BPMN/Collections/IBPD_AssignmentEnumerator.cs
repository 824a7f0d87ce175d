/*
 * Walks BPD_Assignment items one by one; as with IEnumerator, Current is read once MoveNext has
 * returned true, and Reset starts the walk again.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_AssignmentEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
