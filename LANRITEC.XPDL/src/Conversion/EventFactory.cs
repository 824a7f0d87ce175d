/*
 * Converts BPMN events between the XPDL activity model and the diagram model, in both directions.
 * ToEvent reads an XPDL Activity whose event choice holds a start, intermediate or end element. It
 * runs the matching create transaction under the parent, or under the activity's enclosing lane,
 * then copies the id and name onto the new event and records it with IDHelper. ToXPDL goes the
 * other way: it appends an Activity to the process and fills the matching event element with a
 * trigger or result from the private mapping methods. It then hands the implementation, boundary
 * compensation, graphics and metrics to helpers.
 */
using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.XPDL;

namespace LANRITEC.XPDL.Conversion {
    public class EventFactory {
        public EventFactory() { }
        /// <summary>
        /// Only an intermediate event that is a boundary event and has a Target gets a
        /// ResultCompensation, whose ActivityId is the id IDHelper gives that target. Start and end
        /// events leave act unchanged. It expects the matching event element to be set already, as
        /// ToXPDL does before calling it.
        /// </summary>
        private static void ComposeEventResult(BPD_Event bpe, Activity act) {
            if (bpe != null && act.Activity_Choice != null && act.Activity_Choice.event_ != null) {
                if (bpe is BPD_StartEvent) { }
                else if (bpe is BPD_IntermediateEvent) {
                    BPD_IntermediateEvent bpd_IntermediateEvent = bpe as BPD_IntermediateEvent;
                    if (bpd_IntermediateEvent != null && bpd_IntermediateEvent.Target != null && bpd_IntermediateEvent.IsBoundaryEvent) {
                        act.Activity_Choice.event_.IntermediateEvent.ResultCompensation = new ResultCompensation();
                        act.Activity_Choice.event_.IntermediateEvent.ResultCompensation.ActivityId = IDHelper.Id(bpd_IntermediateEvent.Target);
                    }
                }
                else if (bpe is BPD_EndEvent) { }
            }
        }
        /// <summary>
        /// Returns the mapped value boxed as object, so a trigger with no case here (for example
        /// Cancel, Exception or Terminate) yields null.
        /// </summary>
        private static object TriggerToXPDLStart(BPD_StartEvent t) {
            object res = null;
            switch (t.Trigger) {
                case BPD_EventTrigger.BPD_Triggers.Link: res = StartEvent_Trigger.Link; break;
                case BPD_EventTrigger.BPD_Triggers.Message: res = StartEvent_Trigger.Message; break;
                case BPD_EventTrigger.BPD_Triggers.Multiple: res = StartEvent_Trigger.Multiple; break;
                case BPD_EventTrigger.BPD_Triggers.None: res = StartEvent_Trigger.None; break;
                case BPD_EventTrigger.BPD_Triggers.Rule: res = StartEvent_Trigger.Rule; break;
                case BPD_EventTrigger.BPD_Triggers.Timer: res = StartEvent_Trigger.Timer; break;
            }
            return res;
        }
        /// <summary>
        /// Same mapping for intermediate events; unlisted triggers such as Terminate return null.
        /// </summary>
        private static object TriggerToXPDLIntermediate(BPD_IntermediateEvent t) {
            object res = null;
            switch (t.Trigger) {
                case BPD_EventTrigger.BPD_Triggers.Cancel: res = IntermediateEvent_Trigger.Cancel; break;
                case BPD_EventTrigger.BPD_Triggers.Compensation: res = IntermediateEvent_Trigger.Compensation; break;
                // The diagram's Exception trigger corresponds to XPDL's Error.
                case BPD_EventTrigger.BPD_Triggers.Exception: res = IntermediateEvent_Trigger.Error; break;
                case BPD_EventTrigger.BPD_Triggers.Link: res = IntermediateEvent_Trigger.Link; break;
                case BPD_EventTrigger.BPD_Triggers.Message: res = IntermediateEvent_Trigger.Message; break;
                case BPD_EventTrigger.BPD_Triggers.Multiple: res = IntermediateEvent_Trigger.Multiple; break;
                case BPD_EventTrigger.BPD_Triggers.None: res = IntermediateEvent_Trigger.None; break;
                case BPD_EventTrigger.BPD_Triggers.Rule: res = IntermediateEvent_Trigger.Rule; break;
                case BPD_EventTrigger.BPD_Triggers.Timer: res = IntermediateEvent_Trigger.Timer; break;
            }
            return res;
        }
        /// <summary>
        /// End events map to an XPDL result rather than a trigger, and Terminate is accepted only
        /// here.
        /// </summary>
        private static object TriggerToXPDLEnd(BPD_EndEvent ee) {
            object res=null;
            switch (ee.Trigger) {
                case BPD_EventTrigger.BPD_Triggers.Cancel: res = EndEvent_Result.Cancel; break;
                case BPD_EventTrigger.BPD_Triggers.Compensation: res = EndEvent_Result.Compensation; break;
                case BPD_EventTrigger.BPD_Triggers.Exception: res = EndEvent_Result.Error; break;
                case BPD_EventTrigger.BPD_Triggers.Link: res = EndEvent_Result.Link; break;
                case BPD_EventTrigger.BPD_Triggers.Message: res = EndEvent_Result.Message; break;
                case BPD_EventTrigger.BPD_Triggers.Multiple: res = EndEvent_Result.Multiple; break;
                case BPD_EventTrigger.BPD_Triggers.None: res = EndEvent_Result.None; break;
                case BPD_EventTrigger.BPD_Triggers.Terminate: res = EndEvent_Result.Terminate; break;
                // Timer has no end result value, so res stays null.
                case BPD_EventTrigger.BPD_Triggers.Timer: break;
            }
            return res;
        }
        /// <summary>
        /// Returns null when the activity has no event choice, or when the choice has none of the
        /// three event elements.
        /// </summary>
        public static BPD_Event ToEvent(BPD_Base parent, Activity act, WorkflowProcess proc) {
            if (act.Activity_Choice != null && act.Activity_Choice.event_ != null) 
            {
                BPD_Event evnt = null;
                // An enclosing lane replaces the parent the caller passed in, so the event is
                // created inside the lane.
                if (ActivityHelper.EnclosingLane(act) != null) parent = ActivityHelper.EnclosingLane(act);
                if (act.Activity_Choice.event_.StartEvent != null) 
                {
                    BPD_CreateStartEventTransaction t = null;
                    // With ImportExternalIDs on, act.Id is handed to the transaction. The trigger
                    // is not read from the XPDL here; it is fixed to None.
                    if (Preferences.ImportExternalIDs) t = new BPD_CreateStartEventTransaction("Create start event", parent.Tree as BPMNTree, parent, "", BPD_EventTrigger.BPD_Triggers.None/*Dummy*/, parent.ParentDiagram, act.Id);
                    else t = new BPD_CreateStartEventTransaction("Create start event", parent.Tree as BPMNTree, parent, "", BPD_EventTrigger.BPD_Triggers.None/*Dummy*/, parent.ParentDiagram);
                    // Do runs the transaction, and TargetObject is the object it created; the as
                    // cast leaves evnt null if that object is not a BPD_Event.
                    t.Do();
                    evnt = t.TargetObject as BPD_Event;                    
                }
                else if (act.Activity_Choice.event_.IntermediateEvent != null) 
                {
                    BPD_CreateIntermediateEventTransaction t = null;
                    if (Preferences.ImportExternalIDs) t = new BPD_CreateIntermediateEventTransaction("Create intermediate event", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
                    else t = new BPD_CreateIntermediateEventTransaction("Create intermediate event", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
                    t.Do();
                    evnt = t.TargetObject as BPD_Event;                    
                }
                else if (act.Activity_Choice.event_.EndEvent != null) 
                {
                    BPD_CreateEndEventTransaction t = null;
                    if (Preferences.ImportExternalIDs) t = new BPD_CreateEndEventTransaction("Create end event", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
                    else t = new BPD_CreateEndEventTransaction("Create end event", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
                    t.Do();
                    evnt = t.TargetObject as BPD_Event;
                }

                if (evnt != null) 
                {
                    // ID is set from act.Id whichever branch of the ImportExternalIDs preference
                    // ran. A null Name keeps whatever name the transaction gave.
                    evnt.ID = act.Id;
                    if (act.Name != null) evnt.Name = act.Name;
                    // Records act.Id against the event, so later conversions can resolve this id
                    // back to the object.
                    IDHelper.Add(act.Id, evnt);
                }
                return evnt;
            }
            return null;
        }
        /// <summary>
        /// Always returns null; the real output is the Activity added to proc.Activities as a side
        /// effect.
        /// </summary>
        public static event_ ToXPDL(BPD_Event evnt, WorkflowProcess proc) 
        {           
            // The Activity returned by Add is filled in place, with a fresh event choice and event
            // element.
            Activity act = proc.Activities.Activity.Add();
            act.Activity_Choice = new Activity_Choice();
            act.Activity_Choice.event_ = new event_();
            act.Name = evnt.Name;
            // The XPDL id comes from IDHelper.Id(evnt), not from evnt.ID directly.
            act.Id = IDHelper.Id(evnt);
            if (evnt is BPD_StartEvent) 
            {
                act.Activity_Choice.event_.StartEvent = new StartEvent(); 
                // The cast unboxes the mapped enum value returned as object.
                act.Activity_Choice.event_.StartEvent.Trigger = (StartEvent_Trigger)TriggerToXPDLStart(evnt as BPD_StartEvent);
                ImplementationHelper.Implementation(act.Activity_Choice.event_.StartEvent, evnt);
            }
            else if (evnt is BPD_IntermediateEvent) 
            {
                act.Activity_Choice.event_.IntermediateEvent = new IntermediateEvent();
                act.Activity_Choice.event_.IntermediateEvent.Trigger = (IntermediateEvent_Trigger)TriggerToXPDLIntermediate(evnt as BPD_IntermediateEvent);
                // ImplementationHelper picks its branch from the XPDL element type and reads the
                // implementation from evnt.
                ImplementationHelper.Implementation(act.Activity_Choice.event_.IntermediateEvent, evnt);
            }
            else if (evnt is BPD_EndEvent) 
            {
               act.Activity_Choice.event_.EndEvent = new EndEvent();
               // End events fill Result, not Trigger, from the same trigger field on the diagram
               // object.
               act.Activity_Choice.event_.EndEvent.Result = (EndEvent_Result)TriggerToXPDLEnd(evnt as BPD_EndEvent);
               ImplementationHelper.Implementation(act.Activity_Choice.event_.EndEvent, evnt);
            }

            // Must come after the event element is created, since ComposeEventResult writes into
            // IntermediateEvent.
            ComposeEventResult(evnt, act);
            
            // Graphics and metrics are added last, once the activity's id and event element are in
            // place.
            NodeGraphicsHelper.Graphics(act, evnt);
            MetricsHelper.MetricsOf(evnt, act);

            return null;
        }
    }
}
