/*
 * Steps through BPD_Artifact items one at a time; following IEnumerator, Current is read after
 * MoveNext returns true, and Reset rewinds.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_ArtifactEnumerator {
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
