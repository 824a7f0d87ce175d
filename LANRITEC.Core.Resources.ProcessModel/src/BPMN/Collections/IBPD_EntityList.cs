using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of BPD_Entity items to the entity collection contract. Its members copy
    /// the non-generic IList set, typed to entities.
    /// </summary>
    public interface IBPD_EntityList : IBPD_EntityCollection {
        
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
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int, as IList.Add does, where that value is the new item's index.
        /// </summary>
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity value);
        
        void RemoveAt(int index);
    }
}
