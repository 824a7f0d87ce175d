using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Adds list editing of OutputSet items to the output set collection contract, typed copies of
    /// the non-generic IList members.
    /// </summary>
    public interface IOutputSetList : IOutputSetCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        OutputSet this[int index] {
            get;
            set;
        }
        
        int Add(OutputSet value);
        
        void Clear();
        
        bool Contains(OutputSet value);
        
        int IndexOf(OutputSet value);
        
        /// <summary>
        /// Takes the position before the item; in IList terms, later items move up by one.
        /// </summary>
        void Insert(int index, OutputSet value);
        
        void Remove(OutputSet value);
        
        void RemoveAt(int index);
    }
}
