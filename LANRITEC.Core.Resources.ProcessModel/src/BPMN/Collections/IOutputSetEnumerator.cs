/*
 * Steps through OutputSet items; as with IEnumerator, Current is read after MoveNext has returned
 * true.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    public interface IOutputSetEnumerator {
        
        OutputSet Current {
            get;
        }
        
        bool MoveNext();
        
        void Reset();
    }
}
