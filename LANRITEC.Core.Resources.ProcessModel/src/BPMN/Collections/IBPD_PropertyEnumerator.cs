/*
 * Yields BPD_Property items in turn; by the IEnumerator convention, Current is read after MoveNext
 * returns true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_PropertyEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
