/*
 * Decides whether a sequence flow may run from one model object to another. It looks up the
 * source's exact runtime type in a static table of allowed targets, built once by the static
 * constructor.
 */
using System;
using System.Xml.Serialization;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
  public class SequenceFlowRules
  {
    public SequenceFlowRules()
    {
    }

    /// <summary>
    /// Every row is scanned, and result stays true once any match is found. For example, from a
    /// BPD_StartEvent to a BPD_Task matches row 0, where index 2 is BPD_Task, and returns true. A
    /// source type with no row, or a subclass of a listed type, gives false.
    /// </summary>
    public static Boolean CanConnectoTo(BPObject from, BPObject to)
    {
      Boolean result = false;
      Type totype = to.GetType();
      for (int i = 0; i < targets.Length; i++)
      {
        if (from.GetType() == targets[i][0])
        {
          for (int j = 1; j < targets[i].Length; j++)
          {
            if (targets[i][j] == totype) result = true;
          }
        }
      }
      return result;
    }

    private static Type[] startevents;
    private static Type[] processes;
    private static Type[] tasks;
    private static Type[] gateways;
    private static Type[] intermediates;
    private static Type[] ends;

    private static Type[][] targets;

    /// <summary>
    /// Index 0 of each row is the source type and the rest are its allowed targets. BPD_StartEvent
    /// appears in no target list, so nothing can flow into a start event.
    /// </summary>
    static SequenceFlowRules()
    {
      startevents = new Type[6] {
          typeof(Event.BPD_StartEvent), 
          typeof(Process.BPD_Process), 
          typeof(Process.BPD_Task), 
          typeof(Gateway.BPD_Gateway), 
          typeof(Event.BPD_IntermediateEvent), 
          typeof(Event.BPD_EndEvent)
      };

      // The process row repeats BPD_Process because index 0 is the source key and index 1 is a
      // target. Processes may therefore connect to other processes.
      processes = new Type[6] {
          typeof(Process.BPD_Process), 
          typeof(Process.BPD_Process), 
          typeof(Process.BPD_Task), 
          typeof(Gateway.BPD_Gateway), 
          typeof(Event.BPD_IntermediateEvent), 
          typeof(Event.BPD_EndEvent)
      };

      tasks = new Type[6] { 
          typeof(Process.BPD_Task), 
          typeof(Process.BPD_Process), 
          typeof(Process.BPD_Task), 
          typeof(Gateway.BPD_Gateway), 
          typeof(Event.BPD_IntermediateEvent), 
          typeof(Event.BPD_EndEvent)
      };

      gateways = new Type[6] { 
          typeof(Gateway.BPD_Gateway), 
          typeof(Process.BPD_Process), 
          typeof(Process.BPD_Task), 
          typeof(Gateway.BPD_Gateway), 
          typeof(Event.BPD_IntermediateEvent), 
          typeof(Event.BPD_EndEvent)
      };

      intermediates = new Type[6] { 
          typeof(Event.BPD_IntermediateEvent), 
          typeof(Process.BPD_Process), 
          typeof(Process.BPD_Task), 
          typeof(Gateway.BPD_Gateway), 
          typeof(Event.BPD_IntermediateEvent), 
          typeof(Event.BPD_EndEvent)
      };

      // This row has only its source key, so the inner loop never runs and an end event can
      // connect to nothing.
      ends = new Type[1] { typeof(Event.BPD_EndEvent) };

      targets = new Type[][] { startevents, processes, tasks, gateways, intermediates, ends };
    }
  }
}
