/*
 * Declares the read side of a group of BPD_Message objects. The typed GetEnumerator lets foreach
 * iterate it without IEnumerable.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_MessageCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        /// <summary>
        /// arrayIndex is where in the destination array the first message goes.
        /// </summary>
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message[] array, int arrayIndex);
        
        IBPD_MessageEnumerator GetEnumerator();
    }
}
