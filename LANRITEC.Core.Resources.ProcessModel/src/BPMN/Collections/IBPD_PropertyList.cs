using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of BPD_Property items to the property collection contract, with the
    /// non-generic IList member set typed to properties.
    /// </summary>
    public interface IBPD_PropertyList : IBPD_PropertyCollection {
        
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
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property value);
        
        /// <summary>
        /// Removes by value, while RemoveAt removes by position.
        /// </summary>
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property value);
        
        void RemoveAt(int index);
    }
}
