using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the expression collection contract with list editing of BPD_Expression items. Its
    /// members mirror the non-generic IList with expression-typed parameters.
    /// </summary>
    public interface IBPD_ExpressionList : IBPD_ExpressionCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        /// <summary>
        /// Reads or overwrites the item at a zero-based index, in the IList indexer shape; Insert
        /// is the member that shifts later items.
        /// </summary>
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression value);
        
        /// <summary>
        /// Removes by value, while RemoveAt removes by position; pick by whether the caller holds
        /// the item or only its index.
        /// </summary>
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression value);
        
        void RemoveAt(int index);
    }
}
