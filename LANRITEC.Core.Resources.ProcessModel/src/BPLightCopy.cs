/*
 * Copies the field values of one process-model object onto another, using the visitor pattern.
 * Copy stores the source in the field other and calls destination.Accept(this), so the Visit
 * overload for the destination's type reads from other. Each overload first calls the overload for
 * its base type, so values are assigned from the most general level down. A level's own fields are
 * copied only when the source also has that type. Copy then recurses into children with the same
 * key, up to a requested depth, and the property collections are rebuilt from new BPD_Property
 * objects.
 */
using System;

using LANRITEC.Core.Runtime;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects {
  public class BPLightCopy : BP_BaseVisitor,
    BP_Visitor<BPObject>,
    BP_Visitor<BPD_Object>,
    BP_Visitor<BPD_Base>,
    BP_Visitor<BPD_Property>,
    BP_Visitor<BPD_PropertySet>,
    BP_Visitor<BPD_MeasurePoint>,
    BP_Visitor<BPD_Diagram>,
    BP_Visitor<BPD_Activity>,
    BP_Visitor<BPD_Task>,
    BP_Visitor<BPD_SubProcess>,
    BP_Visitor<BPD_Grouping>,
    BP_Visitor<BPD_Pool>,
    BP_Visitor<BPD_Swimlane>,
    BP_Visitor<BPD_Gateway>,
    BP_Visitor<BPD_Gate>,
    BP_Visitor<BPD_AND>,
    BP_Visitor<BPD_OR>,
    BP_Visitor<BPD_XOR>,
    BP_Visitor<BPD_Complex>,
    BP_Visitor<BPD_Event>,
    BP_Visitor<BPD_EventTrigger>,
    BP_Visitor<BPD_StartEvent>,
    BP_Visitor<BPD_IntermediateEvent>,
    BP_Visitor<BPD_EndEvent>,
    BP_Visitor<BPD_Connection>,
    BP_Visitor<BPD_Association>,
    BP_Visitor<BPD_SequenceFlow>,
    BP_Visitor<BPD_MessageFlow>,
    BP_Visitor<BPD_Artifact>,
    BP_Visitor<BP_Department>,
    BP_Visitor<BP_Role> {
    /// <summary>
    /// Level value that copies only the object itself and none of its children.
    /// </summary>
    public const int NoChildren = 0;
    /// <summary>
    /// Level value that is passed down unchanged, so recursion reaches every depth. Any other
    /// negative level also never reaches zero; for example, -2 becomes -3, then -4.
    /// </summary>
    public const int AllChildren = -1;

    /// <summary>
    /// Source for the Visit calls in progress. Nested Copy calls for children, property sets and
    /// properties replace it, so each call saves and restores it.
    /// </summary>
    protected BPObject other;

    public bool Copy(BPObject source, BPObject destination) {
      return Copy(source, destination, AllChildren);
    }
    /// <summary>
    /// Returns false when only the source is null, or when any exception is thrown. Nested calls
    /// catch their own failures, and their results are ignored here. Example: with level 2 the node
    /// is copied, its children get level 1, and their children get 0 (NoChildren), so those copy
    /// only their own fields.
    /// </summary>
    public bool Copy(BPObject source, BPObject destination, int level) {
      // Two nulls count as success. A null destination with a non-null source fails.
      if (destination == null) return source == null;
      if (source == null) return false;
      BPObject prev = other;
      try {
        other = source;
        // Accept routes to the Visit overload that matches the destination's runtime type, and
        // that overload reads the source from other.
        destination.Accept(this);
        if (level == NoChildren) return true;
        BPObjectCollection dest = destination.Children;
        BPObjectCollection src = source.Children;
        // AllChildren passes through unchanged; any other level counts down by one per generation.
        int l = (level == AllChildren ? AllChildren : level - 1);
        // Keys are taken from the destination, so children found only in the source are not
        // created and children found only in the destination are left alone. A pair is copied only
        // when both sides hold a BPObject under the key.
        foreach (string key in dest.Keys) {
          BPObject bp2 = dest[key] as BPObject;
          BPObject bp1 = src[key] as BPObject;
          if (bp2 != null && bp1 != null) Copy(bp1, bp2, l);
        }
      } catch (Exception) {
        return false;
      } finally {
        // Restores the saved source on every exit, including the early return for NoChildren and
        // the exception path, so an enclosing Copy keeps reading from its own source.
        other = prev;
      }
      return true;
    }
    #region BP_Visitor Members

    /// <summary>
    /// Root of every chain, reached through base-type casts. When called outside Copy, other is
    /// null and nothing changes. ID is not among the copied values.
    /// </summary>
    public void Visit(BPObject one) {
      if (other == null) return;
      one.Description = other.Description;
      one.Name = other.Name;
      one.Persistence = other.Persistence;
    }
    #endregion
    #region BP_Visitor<BPD_Object> Members

    public void Visit(BPD_Object one) {
      Visit((BPObject)one);
      // Each level casts the source with as and stops when the cast fails. Example: copying a
      // BPD_Task onto a BPD_SubProcess runs through the BPObject, BPD_Object, BPD_Base and
      // BPD_Activity levels. It then stops at the BPD_SubProcess cast, so Status and StartQuantity
      // are not copied even though both types have them.
      BPD_Object bpd = other as BPD_Object;
      if (bpd == null) return;
      one.Documentation = bpd.Documentation;
    }
    #endregion
    #region BP_Visitor<BPD_Base> Members

    public void Visit(BPD_Base one) {
      Visit((BPD_Object)one);
      BPD_Base bpd = other as BPD_Base;
      if (bpd == null) return;
      one.Categories = bpd.Categories;
      // Copy Custom subobjects
      BPD_PropertySet one_ps = one.PropertySet;
      // The property set is copied with NoChildren: its own fields and Properties collection, but
      // not its Children. It is skipped when either side has no property set.
      BPD_PropertySet othr_ps = bpd.PropertySet;
      if (one_ps != null && othr_ps != null)
        Copy(othr_ps, one_ps, NoChildren);
      // Copy Properties
      BPD_PropertyCollection one_Props = one.Property;
      BPD_PropertyCollection othr_Props = bpd.Property;
      // Cleared first so that properties the destination had before, but the source lacks, do not
      // remain.
      one_Props.Clear();
      foreach (string key in othr_Props.Keys) {
        if (one_Props.ContainsKey(key)) continue;
        // A new property per key keeps the two objects from sharing property instances. ID is set
        // here because the BPObject level does not copy it.
        BPD_Property one_prop = new BPD_Property();
        one_prop.ID = key;
        BPD_Property othr_prop = othr_Props[key];
        Copy(othr_prop, one_prop, NoChildren);
        one_Props.Add(key, one_prop);
        // Runs after the property has its copied values and is already in the destination
        // collection.
        one_prop.OnCollect();
      }
    }
    #endregion
    #region BP_Visitor<BPD_PropertySet> Members

    public void Visit(BPD_PropertySet one) {
      Visit((BPD_Object)one);
      BPD_PropertySet bpd = other as BPD_PropertySet;
      if (bpd == null) return;
      one.CategoryID = bpd.CategoryID;
      // Copy Properties
      BPD_PropertyCollection one_Props = one.Properties;
      BPD_PropertyCollection othr_Props = bpd.Properties;
      // Same rebuild as at the BPD_Base level, but applied to the property set's Properties
      // collection rather than the Property collection.
      one_Props.Clear();
      foreach (string key in othr_Props.Keys) {
        if (one_Props.ContainsKey(key)) continue;
        BPD_Property one_prop = new BPD_Property();
        one_prop.ID = key;
        BPD_Property othr_prop = othr_Props[key];
        Copy(othr_prop, one_prop, NoChildren);
        one_Props.Add(key, one_prop);
        one_prop.OnCollect();
      }
    }
    #endregion
    #region BP_Visitor<BPD_Property> Members

    public void Visit(BPD_Property one) {
      Visit((BPD_Object)one);
      BPD_Property bpd = other as BPD_Property;
      if (bpd == null) return;
      one.Type = bpd.Type;
      one.Value = bpd.Value;
      one.CategoryID = bpd.CategoryID;
      one.IsXPDLDataField = bpd.IsXPDLDataField;
      one.IsWFField = bpd.IsWFField;
      one.Correlation = bpd.Correlation;
    }
    #endregion
    #region BP_Visitor<BPD_MeasurePoint> Members

    public void Visit(BPD_MeasurePoint one) {
      // Measure points take all their copied state from the BPD_Base level and below.
      Visit((BPD_Base)one);
      BPD_MeasurePoint bpd = other as BPD_MeasurePoint;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_Diagram> Members

    public void Visit(BPD_Diagram one) {
      Visit((BPD_Base)one);
      BPD_Diagram bpd = other as BPD_Diagram;
      if (bpd == null) return;
      one.Author = bpd.Author;
      one.Language = bpd.Language;
      one.CreationDate = bpd.CreationDate;
      one.ExpressionLanguage = bpd.ExpressionLanguage;
      one.QueryLanguage = bpd.QueryLanguage;
      one.DocumentSettings = bpd.DocumentSettings;
    }
    #endregion
    #region BP_Visitor<BPD_Activity> Members

    public void Visit(BPD_Activity one) {
      Visit((BPD_Base)one);
      BPD_Activity bpd = other as BPD_Activity;
      if (bpd == null) return;
      // Only scalar loop and multi-instance settings are copied here; conditions are carried as
      // IDs.
      one.LoopType = bpd.LoopType;
      one.LoopConditionID = bpd.LoopConditionID;
      one.LoopCounter = bpd.LoopCounter;
      one.LoopMaximum = bpd.LoopMaximum;
      one.MIOrdering = bpd.MIOrdering;
      one.MIConditionID = bpd.MIConditionID;
      one.ComplexMIFlowConditionID = bpd.ComplexMIFlowConditionID;
      one.MIFlowCondition = bpd.MIFlowCondition;
      one.TestTime = bpd.TestTime;
      one.AssignTime = bpd.AssignTime;
    }

    #endregion
    #region BP_Visitor<BPD_Task> Members

    public void Visit(BPD_Task one) {
      Visit((BPD_Activity)one);
      BPD_Task bpd = other as BPD_Task;
      if (bpd == null) return;
      one.TaskType = bpd.TaskType;
      one.Status = bpd.Status;
      one.StartQuantity = bpd.StartQuantity;
    }
    #endregion
    #region BP_Visitor<BPD_SubProcess> Members

    public void Visit(BPD_SubProcess one) {
      Visit((BPD_Activity)one);
      BPD_SubProcess bpd = other as BPD_SubProcess;
      if (bpd == null) return;
      one.Status = bpd.Status;
      one.StartQuantity = bpd.StartQuantity;
      one.AdHoc = bpd.AdHoc;
      one.AdHocOrdering = bpd.AdHocOrdering;
      one.AdHocCompletionConditionID = bpd.AdHocCompletionConditionID;
      one.SubProcessType = bpd.SubProcessType;
      // References to diagrams, processes and sub-processes are copied as stored IDs; they are not
      // resolved or remapped.
      one.DiagramRefID = bpd.DiagramRefID;
      one.ProcessRefID = bpd.ProcessRefID;
      one.SubProcessRefID = bpd.SubProcessRefID;
      one.ProcessName = bpd.ProcessName;
      one.IsATransaction = bpd.IsATransaction;
      one.Maximum = bpd.Maximum;
      one.Counter = bpd.Counter;
      one.LoopFlowCondition = bpd.LoopFlowCondition;
      one.InstanceGeneration = bpd.InstanceGeneration;
      one.LoopFlowComplexExpressionID = bpd.LoopFlowComplexExpressionID;
    }
    #endregion
    #region BP_Visitor<BPD_Grouping> Members

    public void Visit(BPD_Grouping one) {
      Visit((BPD_Base)one);
      BPD_Grouping bpd = other as BPD_Grouping;
      if (bpd == null) return;
      one.DepartmentID = bpd.DepartmentID;
      one.RoleID = bpd.RoleID;
    }
    #endregion
    #region BP_Visitor<BPD_Pool> Members

    public void Visit(BPD_Pool one) {
      Visit((BPD_Grouping)one);
      BPD_Pool bpd = other as BPD_Pool;
      if (bpd == null) return;
      one.BoundaryVisible = bpd.BoundaryVisible;
    }
    #endregion
    #region BP_Visitor<BPD_Swimlane> Members

    public void Visit(BPD_Swimlane one) {
      Visit((BPD_Grouping)one);
      BPD_Swimlane bpd = other as BPD_Swimlane;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_Gateway> Members

    public void Visit(BPD_Gateway one) {
      Visit((BPD_Base)one);
      BPD_Gateway bpd = other as BPD_Gateway;
      if (bpd == null) return;
      one.GateKind = bpd.GateKind;
    }
    #endregion
    #region BP_Visitor<BPD_Gate> Members

    public void Visit(BPD_Gate one) {
      // Chains to the BPD_Base level directly rather than through the BPD_Gateway overload, so
      // GateKind is not copied at this level.
      Visit((BPD_Base)one);
      BPD_Gate bpd = other as BPD_Gate;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_AND> Members

    public void Visit(BPD_AND one) {
      // AND, OR and Complex add no fields; the XOR overload also copies XORType and MarkerVisible.
      Visit((BPD_Gateway)one);
      BPD_AND bpd = other as BPD_AND;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_OR> Members

    public void Visit(BPD_OR one) {
      Visit((BPD_Gateway)one);
      BPD_OR bpd = other as BPD_OR;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_XOR> Members

    public void Visit(BPD_XOR one) {
      Visit((BPD_Gateway)one);
      BPD_XOR bpd = other as BPD_XOR;
      if (bpd == null) return;
      one.XORType = bpd.XORType;
      one.MarkerVisible = bpd.MarkerVisible;
    }
    #endregion
    #region BP_Visitor<BPD_Complex> Members

    public void Visit(BPD_Complex one) {
      Visit((BPD_Gateway)one);
      BPD_Complex bpd = other as BPD_Complex;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_Event> Members

    public void Visit(BPD_Event one) {
      Visit((BPD_Base)one);
      BPD_Event bpd = other as BPD_Event;
      if (bpd == null) return;
      one.IsBoundaryEvent = bpd.IsBoundaryEvent;
      // The destination receives the same Trigger value the source holds; no separate
      // BPD_EventTrigger copy is made here.
      one.Trigger = bpd.Trigger;
    }
    #endregion
    #region BP_Visitor<BPD_EventTrigger> Members

    public void Visit(BPD_EventTrigger one) {
      Visit((BPD_Base)one);
      BPD_EventTrigger bpd = other as BPD_EventTrigger;
      if (bpd == null) return;
      one.Implementation = bpd.Implementation;
      one.EventTimer = bpd.EventTimer;
      one.TimeDate = bpd.TimeDate;
      one.TimeCycleSeconds = bpd.TimeCycleSeconds;
      one.TimeCycle = bpd.TimeCycle;
      one.ProcessRefID = bpd.ProcessRefID;
      one.MessageID = bpd.MessageID;
      one.Exception = bpd.Exception;
      one.Compensation = bpd.Compensation;
      one.Trigger = bpd.Trigger;
      one.Timer = bpd.Timer;
      one.RuleID = bpd.RuleID;
      one.Link = bpd.Link;
    }
    #endregion
    #region BP_Visitor<BPD_StartEvent> Members

    public void Visit(BPD_StartEvent one) {
      Visit((BPD_Event)one);
      BPD_StartEvent bpd = other as BPD_StartEvent;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_IntermediateEvent> Members

    public void Visit(BPD_IntermediateEvent one) {
      Visit((BPD_Event)one);
      BPD_IntermediateEvent bpd = other as BPD_IntermediateEvent;
      if (bpd == null) return;
      one.ActivityID = bpd.ActivityID;
      one.Errorcode = bpd.Errorcode;
    }
    #endregion
    #region BP_Visitor<BPD_EndEvent> Members

    public void Visit(BPD_EndEvent one) {
      Visit((BPD_Event)one);
      BPD_EndEvent bpd = other as BPD_EndEvent;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_Artifact> Members

    public void Visit(BPD_Artifact one) {
      Visit((BPD_Base)one);
      BPD_Artifact bpd = other as BPD_Artifact;
      if (bpd == null) return;
      one.State = bpd.State;
      one.ArtifactType = bpd.ArtifactType;
      one.Annotation = bpd.Annotation;
      one.Template = bpd.Template;
      one.Text = bpd.Text;
      one.RequiredForStart = bpd.RequiredForStart;
      one.ProducedAtCompletion = bpd.ProducedAtCompletion;
    }
    #endregion
    #region BP_Visitor<BPD_Connection> Members

    public void Visit(BPD_Connection one) {
      Visit((BPD_Base)one);
      BPD_Connection bpd = other as BPD_Connection;
      if (bpd == null) return;
      // Endpoint IDs are copied as they are, so the destination connection still names the
      // source's endpoints.
      one.TargetID = bpd.TargetID;
      one.SourceID = bpd.SourceID;
    }
    #endregion
    #region BP_Visitor<BPD_Association> Members

    public void Visit(BPD_Association one) {
      Visit((BPD_Connection)one);
      BPD_Association bpd = other as BPD_Association;
      if (bpd == null) return;
    }
    #endregion
    #region BP_Visitor<BPD_SequenceFlow> Members

    public void Visit(BPD_SequenceFlow one) {
      Visit((BPD_Connection)one);
      BPD_SequenceFlow bpd = other as BPD_SequenceFlow;
      if (bpd == null) return;
      one.ConditionType = bpd.ConditionType;
      one.Quantity = bpd.Quantity;
      one.ConditionExpressionID = bpd.ConditionExpressionID;
    }
    #endregion
    #region BP_Visitor<BPD_MessageFlow> Members

    public void Visit(BPD_MessageFlow one) {
      Visit((BPD_Connection)one);
      BPD_MessageFlow bpd = other as BPD_MessageFlow;
      if (bpd == null) return;
      one.MessageID = bpd.MessageID;
    }
    #endregion
    #region BP_Visitor<BP_Department> Members

    public void Visit(BP_Department one) {
      // Departments chain straight to the BPObject level and skip the BPD levels, so only
      // Description, Name, Persistence, Ghost and Code are copied.
      Visit((BPObject)one);
      BP_Department bpmn = other as BP_Department;
      if (bpmn == null) return;
      one.Ghost = bpmn.Ghost;
      one.Code = bpmn.Code;
    }
    #endregion
    #region BP_Visitor<BP_Role> Members

    public void Visit(BP_Role one) {
      // Same chain as for departments: BPObject-level values plus Ghost and Code.
      Visit((BPObject)one);
      BP_Role bpmn = other as BP_Role;
      if (bpmn == null) return;
      one.Ghost = bpmn.Ghost;
      one.Code = bpmn.Code;
    }
    #endregion

  }

}
