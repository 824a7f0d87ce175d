/*
 * Declares the read side of a group of BPD_Entity objects. The typed GetEnumerator makes it usable
 * in foreach without IEnumerable.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_EntityCollection {
        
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
        /// arrayIndex is where in the destination array the first entity goes.
        /// </summary>
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity[] array, int arrayIndex);
        
        IBPD_EntityEnumerator GetEnumerator();
    }
}
