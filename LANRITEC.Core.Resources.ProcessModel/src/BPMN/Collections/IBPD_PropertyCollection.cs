/*
 * Declares the read side of a group of BPD_Property objects. The typed GetEnumerator is enough for
 * foreach, which C# binds by pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_PropertyCollection {
        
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
        /// arrayIndex is the first destination slot in the array.
        /// </summary>
        void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property[] array, int arrayIndex);
        
        IBPD_PropertyEnumerator GetEnumerator();
    }
}
