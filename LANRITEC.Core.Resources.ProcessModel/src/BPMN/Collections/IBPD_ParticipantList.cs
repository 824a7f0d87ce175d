using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the participant collection contract with list editing of BPD_Participant items. The
    /// members mirror the non-generic IList with participant-typed parameters.
    /// </summary>
    public interface IBPD_ParticipantList : IBPD_ParticipantCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant this[int index] {
            get;
            set;
        }
        
        /// <summary>
        /// Returns an int, as IList.Add does, where that value is the index the new participant was
        /// placed at.
        /// </summary>
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant value);
        
        /// <summary>
        /// Gives a position where Contains gives only yes or no; IList reports -1 for an absent
        /// item.
        /// </summary>
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant value);
        
        void RemoveAt(int index);
    }
}
