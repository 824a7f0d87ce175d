/*
 * Declares the read side of a group of BPD_Rule objects. The typed GetEnumerator lets foreach
 * iterate it without IEnumerable.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_RuleCollection {
        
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
        /// arrayIndex is where in the destination array the first rule is written.
        /// </summary>
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule[] array, int arrayIndex);
        
        IBPD_RuleEnumerator GetEnumerator();
    }
}
