/*
 * Steps through BPD_Role items; following IEnumerator, Current is read after MoveNext has returned
 * true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_RoleEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
