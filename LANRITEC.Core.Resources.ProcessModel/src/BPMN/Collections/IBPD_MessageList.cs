using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of BPD_Message items to the message collection contract. Its members copy
    /// the non-generic IList set, typed to messages.
    /// </summary>
    public interface IBPD_MessageList : IBPD_MessageCollection {
        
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
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message value);
        
        /// <summary>
        /// Takes the target position before the item; in IList terms, items from that index onward
        /// move up by one.
        /// </summary>
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message value);
        
        void RemoveAt(int index);
    }
}
