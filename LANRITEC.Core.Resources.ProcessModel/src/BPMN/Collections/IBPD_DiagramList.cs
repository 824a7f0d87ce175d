using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the diagram collection contract with list editing of BPD_Diagram items by position
    /// and by value. The members mirror the non-generic IList with diagram-typed parameters.
    /// </summary>
    public interface IBPD_DiagramList : IBPD_DiagramCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram value);
        
        /// <summary>
        /// Removes by value, while RemoveAt removes by index; choose by whether the caller holds
        /// the item or its position.
        /// </summary>
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram value);
        
        void RemoveAt(int index);
    }
}
