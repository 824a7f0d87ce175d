/*
 * Declares the read side of a group of InputSet objects: count, locking hooks, array copying and a
 * typed enumerator that foreach can use.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IInputSetCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        void CopyTo(InputSet[] array, int arrayIndex);
        
        IInputSetEnumerator GetEnumerator();
    }
}
