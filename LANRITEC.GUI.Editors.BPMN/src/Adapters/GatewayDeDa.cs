/*
 * Drawing adapter for BPMN gateways: every gateway kind gets the same minimum size, and the
 * target's gateway class picks the adapter kind that ShapeType reports.
 */
using LANRITEC.GUI.Workbench;
using System.Drawing;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
    public class GatewayDeDa : BaseDeDa
    {
        /// <summary>
        /// Target and parent are handed to BaseDeDa unchanged.
        /// </summary>
        public GatewayDeDa(BPD_Object target, IParentDrawingAdapter parent)
            : base(target, parent) { }

        public override Size MinSize
        {
            get
            {
                // Same minimum for every gateway kind.
                return LayoutManagerConstants.MinimumGatewaySize;
            }
        }

        public override BPMNAdapterKind ShapeType
        {
            get
            {
                // Checked in this order and the first match wins. Every other target, including
                // unknown gateway types, reports XOR.
                if (target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Complex)
                    return BPMNAdapterKind.Complex;
                else if (target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_OR)
                    return BPMNAdapterKind.Or;
                else if (target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_AND)
                    return BPMNAdapterKind.And;
                else
                    return BPMNAdapterKind.XOR;
            }
        }

        /// <summary>
        /// Nested in the adapter, so other code names it as GatewayDeDa.XORTypes.
        /// </summary>
        public enum XORTypes
        {
            None, Data, Event
        }
    }
}
