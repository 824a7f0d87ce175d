using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the event collection contract with list editing of BPD_Event items. The members
    /// follow the non-generic IList set, typed to events.
    /// </summary>
    public interface IBPD_EventList : IBPD_EventCollection {
        
        /// <summary>
        /// Let callers check whether Add, Insert and Remove are allowed before calling them, as
        /// IList's flags do.
        /// </summary>
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event value);
        
        /// <summary>
        /// Takes the position before the item; in IList terms, later items move up by one.
        /// </summary>
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event value);
        
        void RemoveAt(int index);
    }
}
