using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the measure point collection contract with list editing of BPD_MeasurePoint items,
    /// with the non-generic IList member set typed to measure points.
    /// </summary>
    public interface IBPD_MeasurePointList : IBPD_MeasurePointCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int like the non-generic IList.Add, which there reports the index where the
        /// item was placed.
        /// </summary>
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint value);
        
        /// <summary>
        /// Removes by value, while RemoveAt removes by index.
        /// </summary>
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint value);
        
        void RemoveAt(int index);
    }
}
