using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the role collection contract with list editing of BPD_Role items. The members copy
    /// the non-generic IList set, typed to roles.
    /// </summary>
    public interface IBPD_RoleList : IBPD_RoleCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int like the non-generic IList.Add, which reports the index of the added
        /// item.
        /// </summary>
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role value);
        
        /// <summary>
        /// Takes the position before the item; in IList terms, later items shift up by one.
        /// </summary>
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role value);
        
        void RemoveAt(int index);
    }
}
