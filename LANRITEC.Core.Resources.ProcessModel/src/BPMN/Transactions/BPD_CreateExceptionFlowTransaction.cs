/*
 * Adds an exception boundary event to an activity, together with an exception trigger and a
 * sequence flow from that event to a target, as one undoable step. Execute builds the three
 * objects only on the first run and reuses them afterwards, then attaches them, queues them as
 * additions to the tree, and queues the parent as modified. Unexecute detaches the same objects
 * and queues them as removals, so it depends on Execute having run first.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
  public class BPD_CreateExceptionFlowTransaction : BPTreeTransactionBase
  {
    string name;
    BPObject parent = null;
    BPD_Base target = null;
    BPD_IntermediateEvent newEvent = null;
    BPD_EventTrigger trigger = null;
    BPObjects.BPMN.Connection.BPD_SequenceFlow flow = null;
    string fid = null;

    public BPD_CreateExceptionFlowTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, BPD_Base itsTarget, System.Object itsContext)
      : base(CmdName, itsTree, itsContext)
    {
      name = itsName;
      parent = itsParent;
      flow = null;
      fTree = itsTree;
      newEvent = null;
      target = itsTarget;
    }

    /// <summary>
    /// The extra id is used only for the sequence flow.
    /// </summary>
    public BPD_CreateExceptionFlowTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, BPD_Base itsTarget, System.Object itsContext, string id)
      : base(CmdName, itsTree, itsContext)
    {
      name = itsName;
      parent = itsParent;
      flow = null;
      fTree = itsTree;
      newEvent = null;
      target = itsTarget;
      fid = id;
    }

    public override bool Execute()
    {
      // Created only on the first Execute, so running again after Unexecute reattaches the same
      // event with the same ID.
      if (newEvent == null)
      {
        newEvent = new BPD_IntermediateEvent(fTree as BPMNTree, "");
        // A supplied id names the sequence flow; the event and the trigger get their own IDs.
        newEvent.ID = newEvent.UniqueID();
      }

      newEvent.Name = "Exception flow";

      newEvent.OnCollect();
      newEvent.SetParentEx(parent);
      newEvent.IsBoundaryEvent = true;

      // The boundary event records its activity only when the parent is a BPD_Activity; any other
      // parent leaves Target unset.
      if (parent is BPD_Activity)
        newEvent.Target = parent as BPD_Activity;

      if (flow == null)
      {
        flow = new BPD_SequenceFlow(fTree as BPMNTree, "");
        if (fid == null)
          flow.ID = flow.UniqueID();
        else
          flow.ID = fid;
      }

      flow.Target = target;
      flow.Source = newEvent;
      flow.OnCollect();

      // The flow is parented to the new event, not to the activity, which ties it to the event's
      // detachment in Unexecute.
      flow.SetParentEx(newEvent);


      if (trigger == null)
      {
        // The trigger is made through the event so it starts out as an exception trigger belonging
        // to that event.
        trigger = newEvent.CreateTrigger(BPD_EventTrigger.BPD_Triggers.Exception, "1", "");
        trigger.ID = trigger.UniqueID();
      }

      trigger.SetParentEx(newEvent);

      trigger.Tree = fTree;
      trigger.OnCollect();

      TargetObject = newEvent;

      fTree.EnqueueAddition(newEvent);
      fTree.EnqueueAddition(trigger);
      fTree.EnqueueAddition(flow);
      // The parent is queued as modified because it gained a boundary event.
      fTree.EnqueueModification(parent);
      return base.Execute();
    }

    public BPD_SequenceFlow SequenceFlow
    {
      get
      {
        return flow;
      }
    }


    public BPD_Event Event
    {
      get
      {
        return newEvent;
      }
    }

    public override bool Unexecute()
    {
      // Detaches the trigger and the flow before the event, their parent, and leaves the reused
      // objects in the fields for a later Execute.
      trigger.DetachFromParent();
      flow.DetachFromParent();
      newEvent.DetachFromParent();

      fTree.EnqueueRemoval(trigger);
      fTree.EnqueueRemoval(flow);
      fTree.EnqueueRemoval(newEvent);
      fTree.EnqueueModification(parent);
      return base.Unexecute();
    }

  }
}
