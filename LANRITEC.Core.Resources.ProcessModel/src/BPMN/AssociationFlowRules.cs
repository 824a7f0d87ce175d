/*
 * Decides whether an association may join two model objects, using a static table of allowed
 * source and target types built once in the static constructor. The table is only read after that.
 */
using System;
using System.Xml.Serialization;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
  public class AssociationFlowRules
  {
    public AssociationFlowRules()
    {
    }

    /// <summary>
    /// Compares exact runtime types, so a subclass does not match its base type's row. For example,
    /// from a BPD_Task to a BPD_Artifact matches the tasks row, where index 1 is BPD_Artifact, and
    /// gives true. A null 'to' throws at the GetType call.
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

    private static Type[] artifacts;
    private static Type[] tasks;
    private static Type[] connection;

    private static Type[] processes;

    private static Type[] events;

    private static Type[][] targets;

    /// <summary>
    /// Index 0 of each row is the source type and the rest are allowed targets. An artifact may
    /// link to processes, tasks, events and sequence flows, and each of those may link back only to
    /// an artifact.
    /// </summary>
    static AssociationFlowRules()
    {
      artifacts = new Type[5] {typeof(Document.BPD_Artifact), typeof(Process.BPD_Process), typeof(Process.BPD_Task),
                                 typeof(Event.BPD_Event), typeof(Connection.BPD_SequenceFlow)};
      tasks = new Type[2] { typeof(Process.BPD_Task), typeof(Document.BPD_Artifact) };
      connection = new Type[2] { typeof(Connection.BPD_SequenceFlow), typeof(Document.BPD_Artifact) };
      processes = new Type[2] { typeof(Process.BPD_Process), typeof(Document.BPD_Artifact) };
      events = new Type[2] { typeof(Event.BPD_Event), typeof(Document.BPD_Artifact) };

      targets = new Type[][] {artifacts,tasks,connection,processes,events};
    }
  }
}
