/*
 * Decides whether a message flow may join two BPMN objects by looking up the source's exact
 * runtime type in a fixed table of rows. Each row lists a source type first and then the types it
 * may connect to, and CanConnectoTo scans every row for a match.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
  public class MessageFlowRules
  {
    /// <summary>
    /// Element 0 of each row is the source type; the rest are the permitted target types.
    /// </summary>
    static Type[] startevents = { typeof(BPD_StartEvent) };
    static Type[] pools = { typeof(BPD_Pool), typeof(BPD_StartEvent), typeof(BPD_Process), 
                              typeof(BPD_Task), typeof(BPD_Gateway), typeof(BPD_IntermediateEvent) };
    static Type[] processes = { typeof(BPD_Process), typeof(BPD_StartEvent),
                                  typeof(BPD_Process), typeof(BPD_Task), typeof(BPD_Gateway), typeof(BPD_IntermediateEvent) };
    static Type[] tasks = { typeof(BPD_Task), typeof(BPD_StartEvent),
                              typeof(BPD_Process), typeof(BPD_Task), typeof(BPD_Gateway), typeof(BPD_IntermediateEvent) };
    static Type[] intermediates = { typeof(BPD_IntermediateEvent), typeof(BPD_StartEvent), typeof(BPD_Process), typeof(BPD_Task),
    typeof(BPD_Gateway), typeof(BPD_IntermediateEvent)};
    static Type[] ends = { typeof(BPD_EndEvent), typeof(BPD_StartEvent), typeof(BPD_Process), typeof(BPD_Task),
                             typeof(BPD_Gateway), typeof(BPD_IntermediateEvent) };
    static Type[][] targets = {startevents,pools,processes, tasks,
                                 intermediates, ends};


    public static bool CanConnectoTo(BPObject from, BPObject to)
    {
      bool retval = false;
      // A null from or to throws NullReferenceException at GetType.
      Type totype = to.GetType();
      for (int i = 0; i <= targets.GetUpperBound(0); i++)
      {
        // Types are compared exactly, so a subclass of a listed type matches no row; a source type
        // that heads no row, such as BPD_Gateway, returns false.
        if (from.GetType() == targets[i][0])
        {
          // For a BPD_Task source and a BPD_Gateway target, the tasks row matches and its fourth
          // target entry sets retval to true; a BPD_StartEvent source matches a one-element row,
          // so this loop never runs and the result is false.
          for (int j = 1; j < targets[i].Length; j++)
          // Skip the first element- that's the item being matched 
          {
            if (targets[i][j] == totype)
              retval = true;
          }
        }
      }
      return retval;
    }

  }
}
