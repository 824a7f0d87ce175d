/*
 * Declares the read side of a group of BPD_Grouping objects. The typed GetEnumerator is enough for
 * foreach, which C# binds by pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_GroupingCollection {
        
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
        /// arrayIndex is the destination slot for the first grouping.
        /// </summary>
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping[] array, int arrayIndex);
        
        IBPD_GroupingEnumerator GetEnumerator();
    }
}
