using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of BPD_Connection items to the connection collection contract, with the
    /// non-generic IList member set typed to connections.
    /// </summary>
    public interface IBPD_ConnectionList : IBPD_ConnectionCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int like the non-generic IList.Add, which there reports the index of the
        /// added item.
        /// </summary>
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection value);
        
        /// <summary>
        /// Gives a position where Contains gives only yes or no; IList reports -1 for an absent
        /// item.
        /// </summary>
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection value);
        
        void RemoveAt(int index);
    }
}
