/*
 * Decides whether two process-model objects are equal by comparing their fields, optionally
 * descending into their Children collections to a chosen depth. Equals stores the second object in
 * the other field, clears result and calls Accept on the first, relying on Accept to reach the
 * Visit overload for that object's type, which writes its verdict into result. Each Visit casts
 * other to its own type, runs the overload for its base type first and then checks its own fields,
 * so a BPD_Task is checked through the BPD_Activity, BPD_Base, BPD_Object and BPObject overloads
 * in turn. Because nested Equals calls reuse the same other and result fields, Equals saves and
 * restores other around each call.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
    /// <summary>
    /// Summary description for BPEquals.
    /// </summary>
    public class BPEquals : BP_BaseVisitor,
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
        BP_Visitor<BP_Role>
		{
        /// <summary>
        /// Level value that compares only the two objects themselves and none of their children.
        /// </summary>
        public const int NoChildren = 0;
        /// <summary>
        /// Level value that compares the whole subtree; any positive level n compares n generations
        /// of children, each one level lower, so level 2 checks children at level 1, grandchildren
        /// at level 0, and stops there.
        /// </summary>
        public const int AllChildren = -1;

        /// <summary>
        /// Counterpart of the object being visited in the current Equals call; read by every Visit
        /// overload and put back when the call returns.
        /// </summary>
        protected BPObject other;
        /// <summary>
        /// Verdict written by the Visit overloads; each overload starts it at false and sets it
        /// true only after all its checks pass.
        /// </summary>
        protected bool result;
        /// <summary>
        /// Compares whole subtrees by passing AllChildren.
        /// </summary>
        public bool Equals(BPObject one, BPObject other)
        {
            return Equals(one, other, AllChildren);
        }
        public bool Equals(BPObject one, BPObject other, int level)
        {
            // Two nulls are equal and a single null is not, so Accept is only called on a non-null
            // object.
            if (one == null)
                return (other == null);
            else if (other == null)
                return false;

            // Saved because Visit(BPD_Base) and Visit(BPD_PropertySet) call Equals again for
            // property sets and properties, and the child loop below recurses; the restore lets
            // the enclosing call still see its own counterpart in this field.
            BPObject oldOther = this.other;
            try
            {
                this.other = other;
                // If Accept reaches no Visit overload, result stays false and the objects count as
                // unequal.
                result = false;
                one.Accept(this);
                // Children are compared only when the objects themselves match and the level
                // allows it.
                if (!result || (level == NoChildren))
                    return result;

                BPObjectCollection xChildren = one.Children;
                BPObjectCollection yChildren = other.Children;
                // Different child counts fail at once; equal counts plus the key-by-key lookup
                // below pair every child of one with the child under the same key in the other.
                if (xChildren.Count != yChildren.Count)
                    return false;
                // AllChildren stays at -1 for every generation; a positive level counts down
                // toward NoChildren.
                int nextLevel = (level == AllChildren) ? AllChildren : level - 1;
                foreach (string key in xChildren.Keys)
                {
                    BPObject xChild = xChildren[key], yChild = yChildren[key];
                    // && binds tighter than ||, so a pair matches when both children are non-null
                    // and equal at nextLevel, or when both are null; anything else ends the
                    // comparison with false.
                    if (xChild != null && yChild != null && Equals(xChild, yChild, nextLevel) || 
                        xChild == null && yChild == null)
                        continue;
                    else
                        return false;
                }
                // Reached only when every child pair matched.
                return true;
            }
            finally
            {
                // Restored in finally so an exception from a Visit overload or a Children lookup
                // still leaves other as the enclosing call set it.
                this.other = oldOther;
            }
        }

        /// <summary>
        /// Root check reached by every other overload through its base-type calls: Description,
        /// Name and Persistence must match under their types' != operators.
        /// </summary>
        public void Visit(BPObject one)
        {
            result = false;
            // Equals rejects a null counterpart before calling Accept, so this only returns early
            // when Visit is called outside Equals.
            if (other == null)
                return;

            // The checks run in order and stop at the first mismatch, leaving result false; every
            // overload below follows this pattern.
            if (one.Description != other.Description)
                return;

            if (one.Name != other.Name)
                return;

            if (one.Persistence != other.Persistence)
                return;

            result = true;
        }

        public void Visit(BPD_Object one)
        {
            result = false;
            // The as-cast fails, and result stays false, when other is not a BPD_Object; an other
            // of a more derived type passes, and only the fields known to this overload's type are
            // compared.
            BPD_Object other = this.other as BPD_Object;
            if (other == null)
                return;

            // The explicit cast selects the BPObject overload at compile time, so base fields are
            // checked before this type's own.
            Visit((BPObject)one);
            if (!result)
                return;

            // Reset because the base overload left result true; only reaching the end of the
            // checks below sets it true again.
            result = false;
            if (one.Documentation != other.Documentation)
                return;

            result = true;
        }

        public void Visit(BPD_Base one)
        {
            result = false;
            BPD_Base other = this.other as BPD_Base;
            if (other == null)
                return;

            Visit((BPD_Object)one);
            if (!result)
                return;

            result = false;
            // Categories must match position by position, so the same names in a different order,
            // such as {a, b} against {b, a}, are unequal.
            string[] xCategories = one.Categories, yCategories = other.Categories;
            if (xCategories.Length != yCategories.Length)
                return;
            int i = 0, n = xCategories.Length;
            for (; i < n; i++)
            {
                if(xCategories[i] != yCategories[i])
                    return;
            }

            BPD_PropertySet xPropertySet = one.PropertySet;
            BPD_PropertySet yPropertySet = other.PropertySet;
            // A set missing on one side only fails here or in the Equals below, which returns
            // false when just its second argument is null; two missing sets pass.
            if (xPropertySet == null && yPropertySet != null)
                return;
            // NoChildren limits the nested check to the property set's own fields; the nested call
            // leaves result set to its own verdict.
            if (!Equals(xPropertySet, yPropertySet, NoChildren))
                return;
            // Cleared again because a matching nested Equals leaves result true.
            result = false;

            BPD_PropertyCollection xProperties = one.Property;
            BPD_PropertyCollection yProperties = other.Property;
            // Equal counts plus every key of one being found in the other means both collections
            // hold the same keys, matched by key rather than by position.
            if (xProperties.Count != yProperties.Count)
                return;
            foreach (string key in xProperties.Keys)
            {
                // Reset on each pass because the previous nested Equals left result true.
                result = false;
                if (!yProperties.ContainsKey(key))
                    return;
                BPD_Property xProperty = xProperties[key], yProperty = yProperties[key];
                if (!Equals(xProperty, yProperty, NoChildren))
                    return;
            }

            result = true;
        }

        /// <summary>
        /// Compares CategoryID and the Properties collection with the same key-by-key rule as
        /// Visit(BPD_Base); property sets are checked through the BPD_Object chain, not BPD_Base.
        /// </summary>
        public void Visit(BPD_PropertySet one)
        {
            result = false;
            BPD_PropertySet other = this.other as BPD_PropertySet;
            if (other == null)
                return;

            Visit((BPD_Object)one);
            if (!result)
                return;

            result = false;
            if (one.CategoryID != other.CategoryID)
                return;

            BPD_PropertyCollection xProperties = one.Properties;
            BPD_PropertyCollection yProperties = other.Properties;
            if (xProperties.Count != yProperties.Count)
                return;
            foreach (string key in xProperties.Keys)
            {
                result = false;
                if (!yProperties.ContainsKey(key))
                    return;
                BPD_Property xProperty = xProperties[key], yProperty = yProperties[key];
                // Each property is compared with NoChildren, so only its own fields and the
                // BPD_Object chain count.
                if (!Equals(xProperty, yProperty, NoChildren))
                    return;
            }

            result = true;
        }

        public void Visit(BPD_Property one)
        {
            result = false;
            BPD_Property other = this.other as BPD_Property;
            if (other == null)
                return;

            Visit((BPD_Object)one);
            if (!result)
                return;

            result = false;
            // Type is checked before Value, so properties of different types fail without their
            // values being compared.
            if (one.Type != other.Type)
                return;

            // Compares the value objects; a null Value matches only another null Value.
            if (!object.Equals(one.Value, other.Value))
                return;
            
            if (one.CategoryID != other.CategoryID)
                return;

            if (one.IsXPDLDataField != other.IsXPDLDataField)
                return;

            if (one.IsWFField != other.IsWFField)
                return;

            if (one.Correlation != other.Correlation)
                return;

            result = true;
        }

        /// <summary>
        /// Measure points add no fields of their own, so they match whenever the BPD_Base checks
        /// pass.
        /// </summary>
        public void Visit(BPD_MeasurePoint one)
        {
            result = false;
            BPD_MeasurePoint other = this.other as BPD_MeasurePoint;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            result = true;
        }

        /// <summary>
        /// Diagrams add author, language, creation date, expression and query languages and
        /// document settings to the BPD_Base checks.
        /// </summary>
        public void Visit(BPD_Diagram one)
        {
            result = false;
            BPD_Diagram other = this.other as BPD_Diagram;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            if (one.Author != other.Author)
                return;

            if (one.Language != other.Language)
                return;

            if (one.CreationDate != other.CreationDate)
                return;

            if (one.ExpressionLanguage != other.ExpressionLanguage)
                return;

            if (one.QueryLanguage != other.QueryLanguage)
                return;

            if (one.DocumentSettings != other.DocumentSettings)
                return;

            result = true;
        }

        /// <summary>
        /// Activities add the loop and multi-instance settings plus TestTime and AssignTime; the
        /// task and sub-process overloads build on this one.
        /// </summary>
        public void Visit(BPD_Activity one)
        {
            result = false;
            BPD_Activity other = this.other as BPD_Activity;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            if (one.LoopType != other.LoopType)
                return;

            if (one.LoopConditionID != other.LoopConditionID)
                return;

            if (one.LoopCounter != other.LoopCounter)
                return;

            if (one.LoopMaximum != other.LoopMaximum)
                return;

            if (one.MIOrdering != other.MIOrdering)
                return;

            if (one.MIConditionID != other.MIConditionID)
                return;

            if (one.ComplexMIFlowConditionID != other.ComplexMIFlowConditionID)
                return;

            if (one.MIFlowCondition != other.MIFlowCondition)
                return;

            if (one.TestTime != other.TestTime)
                return;

            if (one.AssignTime != other.AssignTime)
                return;

            result = true;
        }

        public void Visit(BPD_Task one)
        {
            result = false;
            BPD_Task other = this.other as BPD_Task;
            if (other == null)
                return;

            // A task fails here if any activity setting differs, before TaskType is looked at.
            Visit((BPD_Activity)one);
            if (!result)
                return;

            result = false;
            if (one.TaskType != other.TaskType)
                return;

            if (one.Status != other.Status)
                return;

            if (one.StartQuantity != other.StartQuantity)
                return;

            result = true;
        }

        /// <summary>
        /// Besides the activity checks, sub-processes compare status, start quantity, ad hoc
        /// settings, the diagram and process reference IDs, transaction flag and loop-flow
        /// settings.
        /// </summary>
        public void Visit(BPD_SubProcess one)
        {
            result = false;
            BPD_SubProcess other = this.other as BPD_SubProcess;
            if (other == null)
                return;

            Visit((BPD_Activity)one);
            if (!result)
                return;

            result = false;
            if (one.Status != other.Status)
                return;

            if (one.StartQuantity != other.StartQuantity)
                return;

            if (one.AdHoc != other.AdHoc)
                return;

            if (one.AdHocOrdering != other.AdHocOrdering)
                return;

            if (one.AdHocCompletionConditionID != other.AdHocCompletionConditionID)
                return;

            if (one.SubProcessType != other.SubProcessType)
                return;

            if (one.DiagramRefID != other.DiagramRefID)
                return;

            if (one.ProcessRefID != other.ProcessRefID)
                return;

            if (one.SubProcessRefID != other.SubProcessRefID)
                return;

            if (one.ProcessName != other.ProcessName)
                return;

            if (one.IsATransaction != other.IsATransaction)
                return;

            if (one.Maximum != other.Maximum)
                return;

            if (one.Counter != other.Counter)
                return;

            if (one.LoopFlowCondition != other.LoopFlowCondition)
                return;

            if (one.InstanceGeneration != other.InstanceGeneration)
                return;

            if (one.LoopFlowComplexExpressionID != other.LoopFlowComplexExpressionID)
                return;

            result = true;
        }


        /// <summary>
        /// Groupings add DepartmentID and RoleID to the BPD_Base checks; pools and swimlanes extend
        /// this overload.
        /// </summary>
        public void Visit(BPD_Grouping one)
        {
            result = false;
            BPD_Grouping other = this.other as BPD_Grouping;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            if (one.DepartmentID != other.DepartmentID)
                return;

            if (one.RoleID != other.RoleID)
                return;

            result = true;
        }

        /// <summary>
        /// Pools add only BoundaryVisible.
        /// </summary>
        public void Visit(BPD_Pool one)
        {
            result = false;
            BPD_Pool other = this.other as BPD_Pool;
            if (other == null)
                return;

            Visit((BPD_Grouping)one);
            if (!result)
                return;

            result = false;
            if (one.BoundaryVisible != other.BoundaryVisible)
                return;

            result = true;
        }

        /// <summary>
        /// Swimlanes add no fields beyond BPD_Grouping.
        /// </summary>
        public void Visit(BPD_Swimlane one)
        {
            result = false;
            BPD_Swimlane other = this.other as BPD_Swimlane;
            if (other == null)
                return;

            Visit((BPD_Grouping)one);
            if (!result)
                return;

            result = false;
            result = true;
        }

        /// <summary>
        /// Gateways compare GateKind; the AND, OR, XOR and Complex overloads run this first.
        /// </summary>
        public void Visit(BPD_Gateway one)
        {
            result = false;
            BPD_Gateway other = this.other as BPD_Gateway;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            if (one.GateKind != other.GateKind)
                return;

            result = true;
        }

        /// <summary>
        /// Gates chain straight to BPD_Base and add no fields of their own.
        /// </summary>
        public void Visit(BPD_Gate one)
        {
            result = false;
            BPD_Gate other = this.other as BPD_Gate;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            result = true;
        }

        /// <summary>
        /// AND, OR and Complex gateways add no fields, so each matches whenever Visit(BPD_Gateway)
        /// does.
        /// </summary>
        public void Visit(BPD_AND one)
        {
            result = false;
            BPD_AND other = this.other as BPD_AND;
            if (other == null)
                return;

            Visit((BPD_Gateway)one);
            if (!result)
                return;

            result = false;
            result = true;
        }

        public void Visit(BPD_OR one)
        {
            result = false;
            BPD_OR other = this.other as BPD_OR;
            if (other == null)
                return;

            Visit((BPD_Gateway)one);
            if (!result)
                return;

            result = false;
            result = true;
        }

        /// <summary>
        /// XOR gateways also compare XORType and MarkerVisible.
        /// </summary>
        public void Visit(BPD_XOR one)
        {
            result = false;
            BPD_XOR other = this.other as BPD_XOR;
            if (other == null)
                return;

            Visit((BPD_Gateway)one);
            if (!result)
                return;

            result = false;
            if (one.XORType != other.XORType)
                return;

            if (one.MarkerVisible != other.MarkerVisible)
                return;

            result = true;
        }

        public void Visit(BPD_Complex one)
        {
            result = false;
            BPD_Complex other = this.other as BPD_Complex;
            if (other == null)
                return;

            Visit((BPD_Gateway)one);
            if (!result)
                return;

            result = false;
            result = true;
        }

        /// <summary>
        /// Events add IsBoundaryEvent and Trigger to the BPD_Base checks; start, intermediate and
        /// end events build on this.
        /// </summary>
        public void Visit(BPD_Event one)
        {
            result = false;
            BPD_Event other = this.other as BPD_Event;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            if (one.IsBoundaryEvent != other.IsBoundaryEvent)
                return;

            if (one.Trigger != other.Trigger)
                return;

            result = true;
        }

        /// <summary>
        /// Event triggers chain to BPD_Base, not BPD_Event, and compare implementation, timer,
        /// time, process, message, exception, compensation, rule and link settings in turn,
        /// stopping at the first mismatch.
        /// </summary>
        public void Visit(BPD_EventTrigger one)
        {
            result = false;
            BPD_EventTrigger other = this.other as BPD_EventTrigger;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            if (one.Implementation != other.Implementation)
                return;

            if (one.EventTimer != other.EventTimer)
                return;

            if (one.TimeDate != other.TimeDate)
                return;

            if (one.TimeCycleSeconds != other.TimeCycleSeconds)
                return;

            if (one.TimeCycle != other.TimeCycle)
                return;

            if (one.ProcessRefID != other.ProcessRefID)
                return;

            if (one.MessageID != other.MessageID)
                return;

            if (one.Exception != other.Exception)
                return;

            if (one.Compensation != other.Compensation)
                return;

            if (one.Trigger != other.Trigger)
                return;

            if (one.Timer != other.Timer)
                return;

            if (one.RuleID != other.RuleID)
                return;

            if (one.Link !=other.Link)
                return;

            result =  true;
        }

        /// <summary>
        /// Start events add nothing beyond Visit(BPD_Event).
        /// </summary>
        public void Visit(BPD_StartEvent one)
        {
            result = false;
            BPD_StartEvent other = this.other as BPD_StartEvent;
            if (other == null)
                return;

            Visit((BPD_Event)one);
            if (!result)
                return;

            result = false;
            result = true;
        }

        /// <summary>
        /// Intermediate events also compare ActivityID and Errorcode.
        /// </summary>
        public void Visit(BPD_IntermediateEvent one)
        {
            result = false;
            BPD_IntermediateEvent other = this.other as BPD_IntermediateEvent;
            if (other == null)
                return;

            Visit((BPD_Event)one);
            if (!result)
                return;

            result = false;
            if (one.ActivityID != other.ActivityID)
                return;

            if (one.Errorcode != other.Errorcode)
                return;

            result = true;
        }

        /// <summary>
        /// End events also compare Result and ErrorCode.
        /// </summary>
        public void Visit(BPD_EndEvent one)
        {
            result = false;
            BPD_EndEvent other = this.other as BPD_EndEvent;
            if (other == null)
                return;

            Visit((BPD_Event)one);
            if (!result)
                return;

            result = false;
            if (one.Result != other.Result)
                return;

            if (one.ErrorCode != other.ErrorCode)
                return;

            result = true;
        }

        /// <summary>
        /// Artifacts add state, type, annotation, template, text and the RequiredForStart and
        /// ProducedAtCompletion flags to the BPD_Base checks.
        /// </summary>
        public void Visit(BPD_Artifact one)
        {
            result = false;
            BPD_Artifact other = this.other as BPD_Artifact;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            if (one.State != other.State)
                return;

            if (one.ArtifactType != other.ArtifactType)
                return;

            if (one.Annotation != other.Annotation)
                return;

            if (one.Template != other.Template)
                return;

            if (one.Text != other.Text)
                return;

            if (one.RequiredForStart != other.RequiredForStart)
                return;

            if (one.ProducedAtCompletion != other.ProducedAtCompletion)
                return;

            result = true;
        }
  
        /// <summary>
        /// Connections compare source with source and target with target, so a connection with its
        /// ends swapped is unequal; association, sequence flow and message flow build on this.
        /// </summary>
        public void Visit(BPD_Connection one)
        {
            result = false;
            BPD_Connection other = this.other as BPD_Connection;
            if (other == null)
                return;

            Visit((BPD_Base)one);
            if (!result)
                return;

            result = false;
            if (one.TargetID != other.TargetID)
                return;

            if (one.SourceID != other.SourceID)
                return;

            result = true;
        }

        /// <summary>
        /// Associations add Direction.
        /// </summary>
        public void Visit(BPD_Association one)
        {
            result = false;
            BPD_Association other = this.other as BPD_Association;
            if (other == null)
                return;

            Visit((BPD_Connection)one);
            if (!result)
                return;

            result = false;
            if (one.Direction != other.Direction)
                return;

            result = true;
        }

        /// <summary>
        /// Sequence flows add condition type, quantity, condition expression ID and the
        /// exception-flow flag.
        /// </summary>
        public void Visit(BPD_SequenceFlow one)
        {
            result = false;
            BPD_SequenceFlow other = this.other as BPD_SequenceFlow;
            if (other == null)
                return;

            Visit((BPD_Connection)one);
            if (!result)
                return;

            result = false;
            if (one.ConditionType != other.ConditionType)
                return;

            if (one.Quantity != other.Quantity)
                return;

            if (one.ConditionExpressionID != other.ConditionExpressionID)
                return;

            if (one.IsExceptionFlow != other.IsExceptionFlow)
                return;

            result = true;
        }

        /// <summary>
        /// Message flows add MessageID.
        /// </summary>
        public void Visit(BPD_MessageFlow one)
        {
            result = false;
            BPD_MessageFlow other = this.other as BPD_MessageFlow;
            if (other == null)
                return;

            Visit((BPD_Connection)one);
            if (!result)
                return;

            result = false;
            if (one.MessageID != other.MessageID)
                return;

            result = true;
        }

        /// <summary>
        /// Departments chain straight to the BPObject root, skipping the BPD_Object and BPD_Base
        /// checks, and add Ghost and Code.
        /// </summary>
        public void Visit(BP_Department one)
        {
            result = false;
            BP_Department other = this.other as BP_Department;
            if (other == null)
                return;

            Visit((BPObject)one);
            if (!result)
                return;

            result = false;
            if (one.Ghost != other.Ghost)
                return;

            if (one.Code != other.Code)
                return;

            result = true;            
        }
        /// <summary>
        /// Roles use the same checks as departments: the BPObject fields, then Ghost and Code.
        /// </summary>
        public void Visit(BP_Role one)
        {
            result = false;
            BP_Role other = this.other as BP_Role;
            if (other == null)
                return;

            Visit((BPObject)one);
            if (!result)
                return;

            result = false;
            if (one.Ghost != other.Ghost)
                return;

            if (one.Code != other.Code)
                return;

            result = true;            
        }
    }
}
