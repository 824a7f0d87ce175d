using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the entry collection contract into a dictionary of BPD_Activity values keyed by
    /// string, in the shape of the non-generic IDictionary. Unlike the list contracts, Add returns
    /// nothing, and Contains and Remove take a key rather than an item.
    /// </summary>
    public interface IstringBPD_ActivityDictionary : IstringBPD_ActivityCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity this[string key] {
            get;
            set;
        }
        
        /// <summary>
        /// Keys and Values come back as separate typed collections, so each can be walked on its
        /// own with foreach.
        /// </summary>
        IstringCollection Keys {
            get;
        }
        
        IBPD_ActivityCollection Values {
            get;
        }
        
        void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity value);
        
        void Clear();
        
        bool Contains(string key);
        
        void Remove(string key);
    }
}
