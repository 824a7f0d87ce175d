/*
 * Yields BPD_Gate items one at a time; by the IEnumerator convention, Current is read after
 * MoveNext returns true.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_GateEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
