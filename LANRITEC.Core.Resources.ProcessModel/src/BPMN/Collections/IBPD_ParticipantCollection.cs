/*
 * Declares the read side of a group of BPD_Participant objects: count, locking hooks, array
 * copying and a typed enumerator that foreach can use by pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_ParticipantCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant[] array, int arrayIndex);
        
        IBPD_ParticipantEnumerator GetEnumerator();
    }
}
