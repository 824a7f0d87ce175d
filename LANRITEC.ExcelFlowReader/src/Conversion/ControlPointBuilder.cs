/*
 * Declares ControlPointBuilder, a class whose only member is a parameterless constructor with an
 * empty body.
 */
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Bounds;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD.Pools;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.EventDefinitions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.ChoreographyActivity;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.DataObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Events;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateways;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SubProcess;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Tasks;

namespace LANRITEC.ExcelFlowReader.Conversion
{
    /// <summary>
    /// Holds no fields or state, so constructing an instance has no effect beyond allocation.
    /// </summary>
    public class ControlPointBuilder
    {
        public ControlPointBuilder()
        {
        }
    }
}
