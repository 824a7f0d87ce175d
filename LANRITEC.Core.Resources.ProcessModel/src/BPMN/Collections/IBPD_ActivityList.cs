/*
 * Extends the activity collection contract with list editing of BPD_Activity items by position and
 * by value. Its members match the non-generic IList set but are typed to BPD_Activity, so callers
 * need no casts.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_ActivityList : IBPD_ActivityCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int, as the non-generic IList.Add does, where that value is the index the new
        /// item was placed at.
        /// </summary>
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Activity value);
        
        void RemoveAt(int index);
    }
}
