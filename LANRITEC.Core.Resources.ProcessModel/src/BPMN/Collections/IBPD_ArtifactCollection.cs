/*
 * Declares the read side of a group of BPD_Artifact objects. The typed GetEnumerator is enough for
 * foreach, which C# binds by pattern rather than through IEnumerable.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_ArtifactCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact[] array, int arrayIndex);
        
        IBPD_ArtifactEnumerator GetEnumerator();
    }
}
