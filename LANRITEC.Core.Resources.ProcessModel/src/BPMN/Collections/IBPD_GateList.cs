using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of BPD_Gate items to the gate collection contract. The members copy the
    /// non-generic IList set, typed to gates.
    /// </summary>
    public interface IBPD_GateList : IBPD_GateCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int, as IList.Add does, where that value is the index of the added gate.
        /// </summary>
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate value);
        
        /// <summary>
        /// Takes the position before the item; in IList terms, later items shift up by one.
        /// </summary>
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate value);
        
        void RemoveAt(int index);
    }
}
