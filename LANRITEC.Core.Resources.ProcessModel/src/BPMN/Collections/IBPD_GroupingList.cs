using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of BPD_Grouping items to the grouping collection contract, by position and
    /// by value. The members mirror the non-generic IList, typed to groupings.
    /// </summary>
    public interface IBPD_GroupingList : IBPD_GroupingCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        /// <summary>
        /// Reads or overwrites the entry at a zero-based index, in the IList indexer shape; Insert
        /// is the member that shifts later items.
        /// </summary>
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping value);
        
        void RemoveAt(int index);
    }
}
