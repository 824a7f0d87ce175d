using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the assignment collection contract with list editing of BPD_Assignment items. Its
    /// members follow the non-generic IList set, typed to assignments.
    /// </summary>
    public interface IBPD_AssignmentList : IBPD_AssignmentCollection {
        
        /// <summary>
        /// Let a caller check, before Add, Insert or Remove, whether the list accepts changes, as
        /// IList's flags of the same names do.
        /// </summary>
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment value);
        
        /// <summary>
        /// Takes the target position before the item; in IList terms, items from that index onward
        /// move up by one.
        /// </summary>
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment value);
        
        void RemoveAt(int index);
    }
}
