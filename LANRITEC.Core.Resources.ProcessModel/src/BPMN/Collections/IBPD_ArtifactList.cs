/*
 * Adds list editing of BPD_Artifact items to the artifact collection contract, by position and by
 * value. The members copy the non-generic IList set with artifact-typed parameters.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IBPD_ArtifactList : IBPD_ArtifactCollection {
        
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        /// <summary>
        /// Reads or overwrites the slot at a zero-based index, in the IList indexer shape; Insert
        /// is the member that shifts later items instead.
        /// </summary>
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact value);
        
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact value);
        
        /// <summary>
        /// Removes by value, while RemoveAt removes by position; pick by whether the caller holds
        /// the item or only its index.
        /// </summary>
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact value);
        
        void RemoveAt(int index);
    }
}
