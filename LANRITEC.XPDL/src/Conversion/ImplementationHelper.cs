/*
 * Copies a diagram event's implementation kind onto an XPDL start, intermediate or end event
 * element. The runtime type of o chooses the branch, and a is cast with as to the matching diagram
 * event subtype, so the two are expected to agree. Unspecified, WebService and Other carry over
 * directly, while ActiveFlow has no XPDL value and becomes Other.
 */
using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.XPDL.Conversion {
    public class ImplementationHelper {
        public ImplementationHelper() { }
        public static void Implementation(object o, BPD_Event a) {
            // A null element is ignored, leaving nothing to set.
            if (o == null) return;

            if (o is StartEvent) {
                switch ((a as BPD_StartEvent).Implementation) {
                    case BPD_Object.Implementations.Unspecified: (o as StartEvent).Implementation = StartEvent_Implementation.Unspecified; break;
                    case BPD_Object.Implementations.WebService: (o as StartEvent).Implementation = StartEvent_Implementation.WebService; break;
                    case BPD_Object.Implementations.Other: (o as StartEvent).Implementation = StartEvent_Implementation.Other; break;
                    // The default sends any kind without its own case, such as ActiveFlow, to
                    // Other.
                    default:(o as StartEvent).Implementation = StartEvent_Implementation.Other; break;
                }
            } else if (o is IntermediateEvent) {
                switch ((a as BPD_IntermediateEvent).Implementation) {
                    case BPD_Object.Implementations.Unspecified: (o as IntermediateEvent).Implementation = IntermediateEvent_Implementation.Unspecified; break;
                    case BPD_Object.Implementations.WebService: (o as IntermediateEvent).Implementation = IntermediateEvent_Implementation.WebService; break;
                    case BPD_Object.Implementations.Other: (o as IntermediateEvent).Implementation = IntermediateEvent_Implementation.Other; break;
                    // ActiveFlow becomes Other here as well. This switch has no default, so any
                    // other value leaves Implementation as it was.
                    case BPD_Object.Implementations.ActiveFlow: (o as IntermediateEvent).Implementation = IntermediateEvent_Implementation.Other; break;
                }
            } else if (o is EndEvent) {
                switch ((a as BPD_EndEvent).Implementation) {
                    case BPD_Object.Implementations.Unspecified: (o as EndEvent).Implementation = EndEvent_Implementation.Unspecified; break;
                    case BPD_Object.Implementations.WebService: (o as EndEvent).Implementation = EndEvent_Implementation.WebService; break;
                    case BPD_Object.Implementations.Other: (o as EndEvent).Implementation = EndEvent_Implementation.Other; break;
                    // Same mapping for end events; without a default, unlisted kinds leave
                    // Implementation unchanged.
                    case BPD_Object.Implementations.ActiveFlow: (o as EndEvent).Implementation = EndEvent_Implementation.Other; break;
                }                
            }
        }
    }
}
