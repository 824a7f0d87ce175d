using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of BPD_EventTrigger items to the trigger collection contract, with the
    /// non-generic IList member set typed to triggers.
    /// </summary>
    public interface IBPD_EventTriggerList : IBPD_EventTriggerCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int like the non-generic IList.Add, which reports the index where the item
        /// landed.
        /// </summary>
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger value);
        
        /// <summary>
        /// Gives the item's position where Contains gives only yes or no; IList uses -1 for an
        /// absent item.
        /// </summary>
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger value);
        
        void RemoveAt(int index);
    }
}
