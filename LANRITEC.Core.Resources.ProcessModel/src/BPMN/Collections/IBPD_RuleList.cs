using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of BPD_Rule items to the rule collection contract, by position and by
    /// value, with the non-generic IList member set typed to rules.
    /// </summary>
    public interface IBPD_RuleList : IBPD_RuleCollection {
        
        /// <summary>
        /// Let a caller check whether the list accepts Add, Insert or Remove, as IList's flags of
        /// the same names do.
        /// </summary>
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule value);
        
        /// <summary>
        /// Gives a position where Contains gives only yes or no; IList uses -1 when absent.
        /// </summary>
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule value);
        
        void RemoveAt(int index);
    }
}
