/*
 * A BPD_EventTrigger subtype with a parameterless constructor and no added state. Its one override
 * passes BPD_EndEventResult, rather than BPD_EventTrigger, as the type argument of Accept when a
 * visitor is applied.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event
{
    using System;
    using System.Xml.Serialization;
    using System.Data.OleDb;

    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

    [Serializable]
    public class BPD_EndEventResult : BPD_EventTrigger
    {
        //Constructor
        public BPD_EndEventResult() { }

        public override void Accept(BP_BaseVisitor visitor) { Accept<BPD_EndEventResult>(this, visitor); }
    }
}
