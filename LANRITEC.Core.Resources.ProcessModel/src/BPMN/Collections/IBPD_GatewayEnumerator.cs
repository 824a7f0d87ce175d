/*
 * Steps through BPD_Gateway items; following IEnumerator, Current is read after MoveNext has
 * returned true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_GatewayEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
