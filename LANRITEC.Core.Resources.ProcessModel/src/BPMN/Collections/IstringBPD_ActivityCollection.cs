/*
 * Declares the read side of a group of stringBPD_ActivityEntry items: count, locking hooks, array
 * copying, and a typed enumerator foreach can use by pattern.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IstringBPD_ActivityCollection {
        
        int Count {
            get;
        }
        
        bool IsSynchronized {
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        void CopyTo(stringBPD_ActivityEntry[] array, int arrayIndex);
        
        IstringBPD_ActivityEnumerator GetEnumerator();
    }
}
