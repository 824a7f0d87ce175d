using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Walks dictionary entries; Current and Entry share one type, and Key and Value read the
    /// entry's parts without unpacking it.
    /// </summary>
    public interface IstringBPD_ActivityEnumerator {
        
        stringBPD_ActivityEntry Current {
            get;
        }
        
        stringBPD_ActivityEntry Entry {
            get;
        }
        
        string Key {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity Value {
            get;
        }
        
        /// <summary>
        /// By the IEnumerator convention, Key, Value, Entry and Current are read after this returns
        /// true.
        /// </summary>
        bool MoveNext();
        
        void Reset();
    }
}
