/*
 * Walks BPD_Expression items in turn; as with IEnumerator, Current is read after MoveNext has
 * returned true, and Reset starts the walk again.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_ExpressionEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
