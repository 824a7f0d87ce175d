using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the input set collection contract with list editing of InputSet items, typed copies
    /// of the non-generic IList members.
    /// </summary>
    public interface IInputSetList : IInputSetCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        InputSet this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int, as IList.Add does, where that value is the new item's index.
        /// </summary>
        int Add(InputSet value);
        
        void Clear();
        
        bool Contains(InputSet value);
        
        int IndexOf(InputSet value);
        
        void Insert(int index, InputSet value);
        
        void Remove(InputSet value);
        
        void RemoveAt(int index);
    }
}
