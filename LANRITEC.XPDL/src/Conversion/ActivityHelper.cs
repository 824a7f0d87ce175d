/*
 * Converts activities between the BPMN object model and XPDL, in both directions. On import,
 * ToBPObject looks at which part of an xpdl.Activity's choice is filled and hands it to event,
 * gateway, subflow, block or task creation. Gateway, subprocess and task creation each run a tree
 * transaction, name the result and register it with IDHelper.Add under the XPDL id, and block
 * activities recurse through ActivitySetOf. On export, To_Activity, MakeActivitySet and MakeRoute
 * fill xpdl.Activity and ActivitySet objects, passing assignments, data fields, performers,
 * categories and metrics to the methods here and to other helpers. IDHelper's mapping between XPDL
 * ids and model objects is the state shared by both directions, and Preferences decides whether
 * external ids are kept and whether categories and metrics are written.
 */
using System;
using System.Text;
using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using xpdl = LANRITEC.XPDL.WfMC.Liquid.xpdl;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;	

namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Every member is static and the class holds no fields; the state these methods touch lives in
	/// IDHelper, DoLater and Preferences.
	/// </summary>
	public class ActivityHelper
	{
		public ActivityHelper()
		{

		}

		/// <summary>
		/// A null parent, or a parent of any type other than BPD_SubProcess, gives false because
		/// the as-cast then yields null.
		/// </summary>
		public static bool IsActivitySetMember(BPD_Activity act)
		{
			return (act.Parent as BPD_SubProcess)!=null;
		}

		/// <summary>
		/// Returns the first BPD_Activity child with SupplierCount 0, in the order Children
		/// enumerates, and skips children of other types. If several activities have no suppliers,
		/// only the first one found is returned. When none qualifies the result is null, which
		/// MakeActivitySet checks before it sets DefaultStartActivityId.
		/// </summary>
		public static BPD_Activity FindStartActivity(BPD_SubProcess container)
		{
			foreach(System.Collections.DictionaryEntry d in container.Children)
			{
				if (d.Value is BPD_Activity)
					if ((d.Value as BPD_Activity).SupplierCount == 0)
						return (d.Value as BPD_Activity);
			}
			return null;
		}

		/// <summary>
		/// DataFieldsHelper.XPDLDataFields runs first on the same pair. Then each property flagged
		/// IsXPDLDataField is appended as a new DataField. act.DataFields is created only when the
		/// first flagged property appears and is appended to rather than replaced.
		/// </summary>
		public static void DataFields(xpdl.Activity act, BPD_Activity a)
		{
			// An activity with no properties skips both the helper call and the loop.
			if (a.Property.Count == 0)
				return;
			DataFieldsHelper.XPDLDataFields(act, a);
			foreach(System.Collections.DictionaryEntry d in a.Property)
			{
				if ((d.Value as BPD_Property).IsXPDLDataField) 
				{
					BPD_Property p = d.Value as BPD_Property;
					if (act.DataFields == null)
						act.DataFields = new xpdl.DataFields();
					xpdl.DataField df = act.DataFields.DataField.Add();
					df.Correlation = p.Correlation;
					df.Description = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Description();
					// The Description element is always created, but its Text is set only when the
					// property has a description.
					if (p.Description != null)
						df.Description.Text = p.Description;
					df.Id = IDHelper.Id(p);
					df.Name = p.Name;
					df.InitialValue = new LANRITEC.XPDL.WfMC.Liquid.xpdl.ExpressionType();
					// Concatenating with an empty string turns a null Value into "" and any other
					// value into its ToString form, so an Int32 value 42 becomes "42".
					df.InitialValue.Text = "" + p.Value;
					df.DataType.BasicType = new BasicType();
					// Maps the CLR type code to an XPDL basic type. Integer widths go into
					// Precision as "16", "32" or "64", and floating-point widths as "single" or
					// "double".
					switch(p.Type)
					{
						case System.TypeCode.String:
							df.DataType.BasicType.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.string_;
							break;
						case System.TypeCode.Int32:
							df.DataType.BasicType.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.INTEGER;
							df.DataType.BasicType.Precision = new Precision();
							df.DataType.BasicType.Precision.Text = "32";
							break;
						case System.TypeCode.Int16:
							df.DataType.BasicType.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.INTEGER;
							df.DataType.BasicType.Precision = new Precision();						
							df.DataType.BasicType.Precision.Text = "16";
							break;
						case System.TypeCode.Int64:
							df.DataType.BasicType.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.INTEGER;
							df.DataType.BasicType.Precision = new Precision();		
							df.DataType.BasicType.Precision.Text = "64";
							break;
						case System.TypeCode.DateTime:
							df.DataType.BasicType.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.DATETIME;
							break;
						case System.TypeCode.Boolean:
							df.DataType.BasicType.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.boolean_;
							break;
						case System.TypeCode.Single:
							df.DataType.BasicType.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.float_;
							df.DataType.BasicType.Precision = new Precision();
							df.DataType.BasicType.Precision.Text = "single";
							break;
						case System.TypeCode.Double:
							df.DataType.BasicType.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.float_;
							df.DataType.BasicType.Precision = new Precision();		
							df.DataType.BasicType.Precision.Text = "double";
							break;
						// Unsigned integers, Decimal and Char, like any type code with no case,
						// get a BasicType with no Type assigned here.
						case System.TypeCode.UInt16:
						case System.TypeCode.UInt32:
						case System.TypeCode.UInt64:
						case System.TypeCode.Decimal:
						case System.TypeCode.Char:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Appends one XPDL Assignment for each BPD_Assignment entry and skips entries of other
		/// types. act.Assignments is created only when the model has at least one entry, and
		/// existing XPDL assignments are kept, so running this twice on the same act adds each
		/// assignment twice.
		/// </summary>
		public static void Assignments(xpdl.Activity act, BPD_Activity a)
		{
			if (a.Assignments.Count > 0)
			{
				if (act.Assignments == null)
					act.Assignments = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Assignments();
				foreach(System.Collections.DictionaryEntry d in a.Assignments)
				{
					if (d.Value is BPD_Assignment)
					{
						xpdl.Assignment assignment = act.Assignments.Assignment.Add();
						// Only Start and End are mapped; any other AssignTime leaves the XPDL
						// attribute at its default.
						switch((d.Value as BPD_Assignment).AssignTime)
						{
							case BPD_Assignment.AssignTimes.Start :
								assignment.AssignTime = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Assignment_AssignTime.Start;
								break;
							case BPD_Assignment.AssignTimes.End :
								assignment.AssignTime = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Assignment_AssignTime.End;
								break;
						}
						// Only the text of the From expression is carried over to the XPDL
						// assignment.
						BPD_Expression ex = (d.Value as BPD_Assignment).From;
						assignment.Expression.Text = ex.Expression;
					}
				}
			}
		}

		/// <summary>
		/// Copies each BPD_Expression in the task's IORules as one XPDL Expression and skips other
		/// entry types. act.IORules is created on first need and appended to rather than replaced.
		/// </summary>
		public static void ComposeIORules(BPD_Task a, xpdl.Activity act)
		{
			if (a.IORules.Count > 0)
			{
				if (act.IORules == null)
					act.IORules = new LANRITEC.XPDL.WfMC.Liquid.xpdl.IORules();
				foreach(System.Collections.DictionaryEntry d in a.IORules)
				{
					if (d.Value is BPD_Expression)
					{
						LANRITEC.XPDL.WfMC.Liquid.xpdl.ExpressionType exp = act.IORules.Expression.Add();
						exp.Text = (d.Value as BPD_Expression).Expression;
					}
				}
			}
		}

		/// <summary>
		/// Creates act.Performers when the subprocess has performers and it is not yet set.
		/// </summary>
		public static void WritePerformers(BPD_SubProcess a, xpdl.Activity act)
		{
			// Performer strings are copied verbatim. ParsePerformers stores the same XPDL text on
			// import, so performer ids come back unchanged when a model is read and written again.
			if (a.Performers.Count > 0)
			{
				if (act.Performers == null)
					act.Performers = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Performers();
				foreach(string performer in a.Performers)
				{
					xpdl.Performer p;
					p = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Performer();
					p.Text = performer;
					act.Performers.Performer.Add(p);
				}
			}
		}

		/// <summary>
		/// The task counterpart of the subprocess overload: each performer string becomes one
		/// Performer element appended to act.Performers, and performers already on act stay in
		/// place.
		/// </summary>
		public static void WritePerformers(BPD_Task a, xpdl.Activity act)
		{
			if (a.Performers.Count > 0)
			{
				if (act.Performers == null)
					act.Performers = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Performers();
				foreach(string performer in a.Performers)
				{
					xpdl.Performer p;
					p = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Performer();
					p.Text = performer;
					act.Performers.Performer.Add(p);
				}
			}
		}

		/// <summary>
		/// Finds a group artifact's lane from its first NodeGraphicsInfo only. It returns null when
		/// grp is null, when there is no graphics info, when the lane id is not valid, or when the
		/// id resolves to something other than a BPD_Grouping.
		/// </summary>
		public static BPD_Grouping EnclosingLane(xpdl.Artifacts_Group grp)
		{
			BPD_Grouping l = null;
			if (grp != null)
		 	{
				if (grp.Artifact.Artifact_Group.NodeGraphicsInfos != null)
					if (grp.Artifact.Artifact_Group.NodeGraphicsInfos.NodeGraphicsInfo[0] != null)
						if (grp.Artifact.Artifact_Group.NodeGraphicsInfos.NodeGraphicsInfo[0].IsValidLaneId)
							l = IDHelper.ReverseCanon(grp.Artifact.Artifact_Group.NodeGraphicsInfos.NodeGraphicsInfo[0].LaneId) as BPD_Grouping;
			}
			return l;
		}

		/// <summary>
		/// Does the same lookup for an activity: the LaneId of the first NodeGraphicsInfo is mapped
		/// back through IDHelper.ReverseCanon. Callers use a non-null result as the new parent, so
		/// an activity lands in a lane only if that lane's id already resolves when the activity is
		/// read.
		/// </summary>
		public static BPD_Grouping EnclosingLane(xpdl.Activity act)
		{
			BPD_Grouping l = null;
			if (act.NodeGraphicsInfos != null)
				if (act.NodeGraphicsInfos.NodeGraphicsInfo[0] != null)
					if (act.NodeGraphicsInfos.NodeGraphicsInfo[0].IsValidLaneId)
						l = IDHelper.ReverseCanon(act.NodeGraphicsInfos.NodeGraphicsInfo[0].LaneId) as BPD_Grouping;
			
			return l;
		}

		/// <summary>
		/// Builds a gateway for an activity whose choice is a Route, and the enclosing lane
		/// replaces the given parent when one is found. The GatewayType picks the transaction
		/// class. With ImportExternalIDs, act.Id is passed on so the model object keeps the XPDL
		/// id. A GatewayType outside the four cases leaves ctg null, and the method then returns
		/// null without creating anything.
		/// </summary>
		public static BPD_Gateway ToGateway(BPD_Base parent, xpdl.Activity act, xpdl.WorkflowProcess proc)
		{
			if ((act.Activity_Choice!=null)&&(act.Activity_Choice.Route != null))
			{
				BPD_Gateway g = null;
				BPTreeTransactionBase ctg = null;
				if (EnclosingLane(act) != null)
					parent = EnclosingLane(act);
				switch(act.Activity_Choice.Route.GatewayType)
				{
					case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.AND :
						if (Preferences.ImportExternalIDs)
							ctg = new BPD_CreateANDGatewayTransaction("create AND", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
						else
							ctg = new BPD_CreateANDGatewayTransaction("create AND", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
						break;
					case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.Complex :
						if (Preferences.ImportExternalIDs)
							ctg = new BPD_CreateComplexGatewayTransaction("create complex", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
						else
							ctg = new BPD_CreateComplexGatewayTransaction("create complex", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
						break;
					case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.OR :
						if (Preferences.ImportExternalIDs)
							ctg = new BPD_CreateORGatewayTransaction("create OR", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
						else
							ctg = new BPD_CreateORGatewayTransaction("create OR", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
						break;
					case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.XOR :
						if (Preferences.ImportExternalIDs)
							ctg = new BPD_CreateXORGatewayTransaction("create XOR", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
						else
							ctg = new BPD_CreateXORGatewayTransaction("create XOR", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
						break;
				}
				if (ctg!=null)
				{
					// The transaction must run before TargetObject is read, because the gateway
					// only exists afterwards.
					ctg.Do();
					g = ctg.TargetObject as BPD_Gateway;
					// The name falls back to the XPDL id when act.Name is not valid, so an unnamed
					// route "g1" becomes a gateway named "g1".
					if (act.IsValidName)
						g.Name = act.Name;
					else
						g.Name = act.Id;
					
					// Registering under act.Id lets transitions and later lookups resolve the XPDL
					// id to this gateway.
					IDHelper.Add(act.Id, g);
				}
				return g;
			}
			else
				return null;
		}

		/// <summary>
		/// Runs a create-task transaction under parent, then copies the name (falling back to the
		/// id), the Description and Documentation text, and registers the task under act.Id. It
		/// returns null when the transaction gives no target; Read_IOSets returns early on a null
		/// task.
		/// </summary>
		public static BPD_Task ToTask(BPD_Base parent, xpdl.Activity act)
		{
			BPD_CreateTaskTransaction t = null;
			if (Preferences.ImportExternalIDs)
				t = new BPD_CreateTaskTransaction("XPDL Create task", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
			else
				t = new BPD_CreateTaskTransaction("XPDL Create task", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
			t.Do();
			BPD_Task task = t.TargetObject as BPD_Task;
			if (t.TargetObject != null)
			{
				if (act.IsValidName)
					task.Name = act.Name;
				else
					task.Name = act.Id;
				if (act.Description != null)
					task.Description = act.Description.Text;
				if (act.Documentation != null)
					task.Documentation = act.Documentation.Text;
				IDHelper.Add(act.Id, task);
				return task;
			}
			else
				return null;
		}

		/// <summary>
		/// Imports into parent the first activity set in proc whose Id equals activitySetID. Every
		/// activity of the set goes through ToBPObject before any transition is converted, so
		/// transitions are read after the set's gateways, tasks and subprocesses exist. When
		/// nothing matches, or proc has no ActivitySets, parent stays empty.
		/// </summary>
		public static void ActivitySetOf(BPD_SubProcess parent, string activitySetID, xpdl.WorkflowProcess proc)
		{
			if (proc.ActivitySets == null)
				return;
			foreach(xpdl.ActivitySet set in proc.ActivitySets.ActivitySet)
			{
				if (set.Id == activitySetID)
				{
					// Nested block activities inside the set come back here through ToBPObject, so
					// a deeper block is fully imported before its siblings' transitions.
					foreach(xpdl.Activity act in set.Activities.Activity)
						ToBPObject(parent, act, proc);
					if (set.Transitions != null)
					{
						foreach(xpdl.Transition t in set.Transitions.Transition)
							TransitionsHelper.ToBPMN(t);
					}
					return;
				}
			}
		}

		/// <summary>
		/// Checks the parts of the activity's choice in this order: event, route, subflow
		/// implementation, block activity, and otherwise a plain task. Only the event and route
		/// branches return the created object. The subflow, block and task branches register their
		/// results through IDHelper.Add and return null, and a deferred event also returns null.
		/// </summary>
		public static BPObject ToBPObject(BPD_Base parent, xpdl.Activity act, xpdl.WorkflowProcess proc)
		{
			if ((act.Activity_Choice != null) && (act.Activity_Choice.event_ != null))
			{
				// Intermediate events with a Multiple trigger are queued in DoLater instead of
				// being built at this point.
				if (act.Activity_Choice.event_.IntermediateEvent != null)
					if (act.Activity_Choice.event_.IntermediateEvent.Trigger == LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.IntermediateEvent_Trigger.Multiple)
					{
						DoLater.Add(act);
						return null;
					}
				return EventFactory.ToEvent(parent, act, proc);
			}
			if ((act.Activity_Choice != null) && (act.Activity_Choice.Route != null))
			{
				return ToGateway(parent, act, proc);
			}
			if (((act.Activity_Choice != null) && (act.Activity_Choice.Implementation != null)) && 
				(act.Activity_Choice.Implementation.SubFlow != null))
			{
				if (EnclosingLane(act) != null)
					parent = EnclosingLane(act);
				// PackageRef is tried first as a diagram path and then, if no diagram matches, as
				// a diagram id. When neither resolves, DiagramRef stays unset.
				string path = act.Activity_Choice.Implementation.SubFlow.PackageRef;
				BPTreeTransactionBase btc = null;
				if (Preferences.ImportExternalIDs)
					btc = new BPD_CreateSubProcessTransaction("create subprocess activity", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
				else
					btc = new BPD_CreateSubProcessTransaction("create subprocess activity", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
				btc.Do();
				if (btc.TargetObject is BPD_SubProcess)
				{
					BPD_SubProcess sub = btc.TargetObject as BPD_SubProcess;
					if (act.IsValidName)
						sub.Name = act.Name;
					else
						sub.Name = act.Id;
					// A subflow is always imported as an Independent subprocess, the type that
					// MakeActivitySet writes back out as a SubFlow.
					sub.SubProcessType = BPD_SubProcess.SubProcessTypes.Independent;
					BPD_Diagram bd = IDHelper.FindExternalDiagramByPath(sub.Tree as BPMNTree, path);
					if (bd != null)
						sub.DiagramRef = bd;
					else
					{
						bd = IDHelper.FindExternalDiagramByID(sub.Tree as BPMNTree, path);
						if (bd != null)
							sub.DiagramRef = bd;
					}
					
					// The subprocess is queued as modified only after its name, type and diagram
					// reference have been set.
					sub.Tree.EnqueueModification(sub);
					
					IDHelper.Add(act.Id, sub);
				}
				return null;
			}
			if ((act.Activity_Choice != null) && (act.Activity_Choice.Activity_Choice_Choice != null) && 
				((act.Activity_Choice.Activity_Choice_Choice.BlockActivityA != null) ||
				(act.Activity_Choice.Activity_Choice_Choice.BlockActivity != null)) )
			{
				if (EnclosingLane(act) != null)
					parent = EnclosingLane(act);
				BPTreeTransactionBase btc = null;
				if (Preferences.ImportExternalIDs)
					btc = new BPD_CreateSubProcessTransaction("create block activity", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram, act.Id);
				else
					btc = new BPD_CreateSubProcessTransaction("create block activity", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
				btc.Do();
				if (btc.TargetObject is BPD_SubProcess)
				{
					BPD_SubProcess sub = btc.TargetObject as BPD_SubProcess;
					if (act.IsValidName)
						sub.Name = act.Name;
					else
						sub.Name = act.Id;
					IDHelper.Add(act.Id, sub);
					// Performers are attached before the set's child activities are imported into
					// the subprocess.
					ParsePerformers(sub, act);
					// A BlockActivity names its set through BlockId. Otherwise the set is looked
					// up under the block's ActivitySetId, which MakeActivitySet writes with the
					// same id for both the block and its set.
					if (act.Activity_Choice.Activity_Choice_Choice.BlockActivity != null)
						ActivitySetOf(sub, act.Activity_Choice.Activity_Choice_Choice.BlockActivity.BlockId, proc);
					else
						ActivitySetOf(sub, act.Activity_Choice.Activity_Choice_Choice.BlockActivityA.ActivitySetId, proc);
				}
				return null;
			}
			else
			{
				// Anything not matched above, including an activity with no Activity_Choice at
				// all, becomes a task in the enclosing lane or the given parent.
				if (EnclosingLane(act) != null)
					parent = EnclosingLane(act);
				BPD_Task task = ToTask(parent, act);
				Read_IOSets(task, act);
				ParsePerformers(task, act);
			}
			return null;
		}				

		/// <summary>
		/// Keeps only the performer ids that resolve to a BPD_Participant through
		/// IDHelper.ReverseCanon. Each kept id is stored as its original text, and the participant
		/// is reparented under the task with SetParentEx. Ids that do not resolve are dropped, so
		/// participants must be registered before activities are read for their performers to be
		/// kept.
		/// </summary>
		public static void ParsePerformers(BPD_Task a, xpdl.Activity act)
		{
			if (act.Performers != null)
			{
				foreach(xpdl.Performer p in act.Performers.Performer)
				{
					BPD_Participant par = IDHelper.ReverseCanon(p.Text) as BPD_Participant;
					if (par != null)
					{
						a.Performers.Add(p.Text);
						par.SetParentEx(a);
					}
				}
			}
		}

		/// <summary>
		/// Same resolution and reparenting as the task overload, for subprocesses created from
		/// block activities.
		/// </summary>
		public static void ParsePerformers(BPD_SubProcess a, xpdl.Activity act)
		{
			if (act.Performers != null)
			{
				foreach(xpdl.Performer p in act.Performers.Performer)
				{
					BPD_Participant par = IDHelper.ReverseCanon(p.Text) as BPD_Participant;
					if (par != null)
					{
						a.Performers.Add(p.Text);
						par.SetParentEx(a);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the task's input and output sets from the XPDL activity. Each XPDL set with at
		/// least one entry becomes a new model set parented to the task. It takes its name from the
		/// InputSet.Name or OutputSet.Name resource when that string is non-empty. Artifact ids
		/// resolve through IDHelper.ReverseCanon and unresolved ids are skipped.
		/// </summary>
		public static void Read_IOSets(BPD_Task a, xpdl.Activity act)
		{
			if (a == null)
				return;
			if ((act.InputSets != null)&&(act.InputSets.InputSet != null)&&(act.InputSets.InputSet.Count > 0))
			{
				foreach(xpdl.InputSet iSetx in act.InputSets.InputSet)
				{
					// An XPDL input set with no inputs creates no model set at all.
					if (iSetx.Input.Count > 0)
					{
						LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.InputSet iSet = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.InputSet();
						string name = XPDLPlugin.Message.GetString("InputSet.Name");
						if ((name != null)&&(name.Length > 0))
							iSet.Name = name;
						iSet.SetParentEx(a);
						foreach(xpdl.Input i in iSetx.Input)
						{
							BPD_Artifact art = IDHelper.ReverseCanon(i.ArtifactId) as BPD_Artifact;
							if (art != null)
							{
								art.SetParentEx(iSet);
								// Keying by art.ID means an artifact listed twice in one set takes
								// a single slot.
								iSet.Inputs[art.ID] = art;
							}
						}
					}
				}
			}
			// Outputs follow the same rules as inputs: empty sets are skipped and unresolved
			// artifact ids are dropped.
			if ((act.OutputSets != null)&&(act.OutputSets.OutputSet != null)&&(act.OutputSets.OutputSet.Count > 0))
			{
				foreach(xpdl.OutputSet oSetx in act.OutputSets.OutputSet)
				{
					if (oSetx.Output.Count > 0)
					{
						LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.OutputSet oSet = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.OutputSet();
						string name = XPDLPlugin.Message.GetString("OutputSet.Name");
						if ((name != null)&&(name.Length > 0))
							oSet.Name = name;
						oSet.SetParentEx(a);
						foreach(xpdl.Output o in oSetx.Output)
						{
							BPD_Artifact art = IDHelper.ReverseCanon(o.ArtifactId) as BPD_Artifact;
							if (art != null)
							{
								art.SetParentEx(oSet);
								oSet.OutPuts[art.ID] = art;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The subprocess variant of the same import. Inputs resolve through IDHelper.ReverseCanon,
		/// while outputs are looked up directly in the tree's BPMN_Artifacts under the raw
		/// ArtifactId.
		/// </summary>
		public static void Read_IOSets(BPD_SubProcess a, xpdl.Activity act)
		{
			if (a == null)
				return;
			if ((act.InputSets != null)&&(act.InputSets.InputSet != null)&&(act.InputSets.InputSet.Count > 0))
			{
				foreach(xpdl.InputSet iSetx in act.InputSets.InputSet)
				{
					if (iSetx.Input.Count > 0)
					{
						LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.InputSet iSet = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.InputSet();
						string name = XPDLPlugin.Message.GetString("InputSet.Name");
						if ((name != null)&&(name.Length > 0))
							iSet.Name = name;
						iSet.SetParentEx(a);
						foreach(xpdl.Input i in iSetx.Input)
						{
							BPD_Artifact art = IDHelper.ReverseCanon(i.ArtifactId) as BPD_Artifact;
							if (art != null)
							{
								art.SetParentEx(iSet);
								iSet.Inputs[art.ID] = art;
							}
						}
					}
				}
			}
			if ((act.OutputSets != null)&&(act.OutputSets.OutputSet != null)&&(act.OutputSets.OutputSet.Count > 0))
			{
				foreach(xpdl.OutputSet oSetx in act.OutputSets.OutputSet)
				{
					if (oSetx.Output.Count > 0)
					{
						LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.OutputSet oSet = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.OutputSet();
						string name = XPDLPlugin.Message.GetString("OutputSet.Name");
						if ((name != null)&&(name.Length > 0))
							oSet.Name = name;
						oSet.SetParentEx(a);
						foreach(xpdl.Output o in oSetx.Output)
						{
							BPD_Artifact art = (a.Tree as BPMNTree).BPMN_Artifacts[o.ArtifactId];
							if (art != null)
							{
								art.SetParentEx(oSet);
								oSet.OutPuts[art.ID] = art;
							}
						}
					}
				}
			}
		}

		public static void Write_IOSets(BPD_Activity a, xpdl.Activity act)
		{

		}

		/// <summary>
		/// Fills act from a subprocess: name, IDHelper id, assignments, data fields, performers,
		/// documentation and description (a null becomes an empty string), and loop settings. Any
		/// loop type other than None and Standard is exported as MultiInstance.
		/// </summary>
		public static void To_Activity(BPD_SubProcess a, xpdl.Activity act)
		{
			act.Name = a.Name;
			act.Id = IDHelper.Id(a);
			Assignments(act, a);
			DataFields(act, a);
			WritePerformers(a, act);
			if (act.Documentation == null)
				act.Documentation = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Documentation();
			if (a.Documentation == null)
				act.Documentation.Text = "";
			else
				act.Documentation.Text = a.Documentation;
			if (act.Description == null)
				act.Description = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Description();
			if (a.Description == null)
				act.Description.Text = "";
			else
				act.Description.Text = a.Description;
			// StartQuantity and Status are written only inside this branch, so for LoopType None
			// they keep whatever act already held.
			if (a.LoopType != BPD_Activity.LoopTypes.None)
			{
				act.Loop = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Loop();
				if (a.LoopType == BPD_Activity.LoopTypes.Standard)
				{
					act.Loop.LoopStandard = new LANRITEC.XPDL.WfMC.Liquid.xpdl.LoopStandard();
					act.Loop.LoopType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType.Standard;
					// Any TestTime other than Before is exported as After.
					if (a.TestTime == BPD_Activity.TestTimes.Before)
						act.Loop.LoopStandard.TestTime = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopStandard_TestTime.Before;
					else
						act.Loop.LoopStandard.TestTime = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopStandard_TestTime.After;
				}
				else
				{
					act.Loop.LoopMultiInstance = new LANRITEC.XPDL.WfMC.Liquid.xpdl.LoopMultiInstance();
					act.Loop.LoopType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType.MultiInstance;
				}
				act.StartQuantity = a.StartQuantity;
				// A status with no case here leaves act.Status unchanged.
				switch(a.Status)
				{
					case BPD_Activity.ActivityStatuses.Cancelled :
						act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Cancelled;
						break;
					case BPD_Activity.ActivityStatuses.Completed :
						act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Completed;
						break;
					case BPD_Activity.ActivityStatuses.Ready :
						act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Ready;
						break;
					case BPD_Activity.ActivityStatuses.Active :
						act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Active;
						break;
					case BPD_Activity.ActivityStatuses.None :
						act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.None;
						break;
					case BPD_Activity.ActivityStatuses.Completing :
						act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Completing;
						break;
					case BPD_Activity.ActivityStatuses.Aborting:
						act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Aborting;
						break;
					case BPD_Activity.ActivityStatuses.Aborted:
						act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Aborted;
						break;
				}
				
			}
		}

		/// <summary>
		/// The task counterpart of the subprocess export. It also writes categories and metrics
		/// when Preferences allows them, and the task's IO rules. Everything after WritePerformers
		/// runs inside a try whose catch discards any exception, so a failure leaves act holding
		/// only the fields set before it.
		/// </summary>
		public static void To_Activity(BPD_Task a, xpdl.Activity act)
		{
			act.Name = a.Name;
			act.Id = IDHelper.Id(a);
			Assignments(act, a);
			DataFields(act, a);
			WritePerformers(a, act);
			try
			{

				if (act.Documentation == null)
					act.Documentation = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Documentation();
				if (a.Documentation == null)
					act.Documentation.Text = "";
				else
					act.Documentation.Text = a.Documentation;
				if (act.Description == null)
					act.Description = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Description();
				if (a.Description == null)
					act.Description.Text = "";
				else
					act.Description.Text = a.Description;
				if (a.LoopType != BPD_Task.LoopTypes.None)
				{
					act.Loop = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Loop();
					if (a.LoopType == BPD_Task.LoopTypes.Standard)
					{
						act.Loop.LoopStandard = new LANRITEC.XPDL.WfMC.Liquid.xpdl.LoopStandard();
						act.Loop.LoopType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType.Standard;
						if (a.TestTime == BPD_Task.TestTimes.Before)
							act.Loop.LoopStandard.TestTime = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopStandard_TestTime.Before;
						else
							act.Loop.LoopStandard.TestTime = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopStandard_TestTime.After;
					}
					else
					{
						act.Loop.LoopMultiInstance = new LANRITEC.XPDL.WfMC.Liquid.xpdl.LoopMultiInstance();
						act.Loop.LoopType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType.MultiInstance;
					}
					act.StartQuantity = a.StartQuantity;
					switch(a.Status)
					{
						case BPD_Task.ActivityStatuses.Cancelled :
							act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Cancelled;
							break;
						case BPD_Task.ActivityStatuses.Completed :
							act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Completed;
							break;
						case BPD_Task.ActivityStatuses.Ready :
							act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Ready;
							break;
						case BPD_Task.ActivityStatuses.Active :
							act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Active;
							break;
						case BPD_Task.ActivityStatuses.None :
							act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.None;
							break;
						case BPD_Task.ActivityStatuses.Completing :
							act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Completing;
							break;
						case BPD_Task.ActivityStatuses.Aborting:
							act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Aborting;
							break;
						case BPD_Task.ActivityStatuses.Aborted:
							act.Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.Aborted;
							break;
					}
				}
				// Categories, metrics and IO rules are added for every task, looping or not.
				if (Preferences.UseCategories)
					CollectCategories(a, act);
				if (Preferences.UseMetrics)
					CollectMetrics(a, act);
				ComposeIORules(a, act);
			}
			catch (Exception)
			{}	
		}

		/// <summary>
		/// Passes the work to MetricsHelper; To_Activity calls this only when
		/// Preferences.UseMetrics is set.
		/// </summary>
		private static void CollectMetrics(BPD_Task a, xpdl.Activity act)
		{
			MetricsHelper.MetricsOf(a, act);
		}

		/// <summary>
		/// Passes the work to CategoriesHelper; To_Activity calls this only when
		/// Preferences.UseCategories is set.
		/// </summary>
		private static void CollectCategories(BPD_Task a, xpdl.Activity act)
		{
			CategoriesHelper.CategoriesOf(a, act);
		}
		
		/// <summary>
		/// Exports a subprocess according to its type. An Embedded one becomes a block activity in
		/// proc whose BlockActivityA points at a new ActivitySet with the same IDHelper id. That
		/// set receives the subprocess's child tasks and the transitions from
		/// TransitionsHelper.Enumerate. An Independent one becomes a SubFlow activity that refers
		/// to its linked diagram. Any other SubProcessType adds nothing to proc.
		/// </summary>
		public static void MakeActivitySet(BPD_SubProcess a, xpdl.WorkflowProcess proc)
		{
			if (a.SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded)
			{
				xpdl.Activity act = proc.Activities.Activity.Add();
				act.Activity_Choice = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice();
				act.Activity_Choice.Activity_Choice_Choice = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice_Choice();
				act.Activity_Choice.Activity_Choice_Choice.BlockActivityA = new LANRITEC.XPDL.WfMC.Liquid.xpdl.BlockActivity();
				act.Activity_Choice.Activity_Choice_Choice.BlockActivityA.ActivitySetId = IDHelper.Id(a);
				// FindStartActivity is called again below for DefaultStartActivityId, where a null
				// start is checked before use.
				act.Activity_Choice.Activity_Choice_Choice.BlockActivityA.StartActivityId = IDHelper.Id(FindStartActivity(a));
				To_Activity(a, act);
				NodeGraphicsHelper.Graphics(act, a);

				if (proc.ActivitySets == null)
					proc.ActivitySets = new LANRITEC.XPDL.WfMC.Liquid.xpdl.ActivitySets();
				xpdl.ActivitySet set = proc.ActivitySets.ActivitySet.Add();
				
				set.Name = a.Name;
				set.Id = IDHelper.Id(a);
				BPD_Activity start = FindStartActivity(a);
				if (start != null)
					set.DefaultStartActivityId = IDHelper.Id(start);
				set.AdHoc = a.AdHoc;
				if (a.AdHocOrdering == BPD_SubProcess.AdHocOrderings.Parallel)
					set.AdHocOrdering = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ActivitySet_AdHocOrdering.Parallel;
				else
					set.AdHocOrdering = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ActivitySet_AdHocOrdering.Sequential;
				if (set.Activities == null)
					set.Activities = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Activities();
				// Only BPD_Task children are written into the set; this loop exports no other kind
				// of child.
				foreach(System.Collections.DictionaryEntry d in a.Children)
				{
					if (d.Value is BPD_Task)
					{
						xpdl.Activity actx = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity();
						To_Activity(d.Value as BPD_Task, actx);
						NodeGraphicsHelper.Graphics(actx, d.Value as BPD_Task);
						CategoriesHelper.CategoriesOf(d.Value as BPD_Base, actx);
						MetricsHelper.MetricsOf(d.Value as BPD_Base, actx);
						set.Activities.Activity.Add(actx);
					}
				}
				CategoriesHelper.CategoriesOf(a, act);
				MetricsHelper.MetricsOf(a, act);
				// Transitions are enumerated after all child tasks are already in the set.
				TransitionsHelper.Enumerate(set, a);
			}
			else
			{
				if (a.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent)
				{
					// Independent subprocesses are written as a SubFlow activity. No ActivitySet
					// is created and To_Activity is not used, so only the id, name, documentation
					// and description are copied onto act.
					xpdl.Activity act = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity();
					if (act.Activity_Choice == null)
						act.Activity_Choice = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice();
					act.Activity_Choice.Implementation = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Implementation();
					xpdl.SubFlow sf = new LANRITEC.XPDL.WfMC.Liquid.xpdl.SubFlow();
					act.Activity_Choice.Implementation.SubFlow = sf;
					act.Id = IDHelper.Id(a);
					act.Name = a.Name;
					if (act.Documentation == null)
						act.Documentation = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Documentation();
					if (a.Documentation == null)
						act.Documentation.Text = "";
					else
						act.Documentation.Text = a.Documentation;
					if (act.Description == null)
						act.Description = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Description();
					if (a.Description == null)
						act.Description.Text = "";
					else
						act.Description.Text = a.Description;
					sf.Id = IDHelper.Id(a);
					// PackageRef holds the IDHelper id of the diagram stored in BPMN_Diagrams
					// under DiagramRefID. On import, ToBPObject tries that value as a path and
					// then as a diagram id.
					sf.PackageRef = IDHelper.Id((a.Tree as BPMNTree).BPMN_Diagrams[a.DiagramRefID]);
					proc.Activities.Activity.Add(act);
					DataMappingHelper.DataMappings(a, sf);
					CategoriesHelper.CategoriesOf(a, act);
					MetricsHelper.MetricsOf(a, act);
				}
			}
			
		}

		public static void To_Activity(BPD_Process a, xpdl.Activity act)
		{
		}

		/// <summary>
		/// MarkerVisible defaults to true, and only an XOR gateway overrides it with its own flag.
		/// The Id comes from IDHelper. Gateway subtypes not listed keep the Route's default
		/// GatewayType.
		/// </summary>
		public static void MakeRoute(BPD_Gateway o,xpdl.Activity act)
		{
			// Assigning a new Activity_Choice drops any choice act already held, so act ends up as
			// a pure route.
			act.Activity_Choice = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice();
			act.Activity_Choice.Route = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Route();
			act.Activity_Choice.Route.MarkerVisible = true;
			act.Name = o.Name;
			act.Id = IDHelper.Id(o);
			if (o is BPD_OR)
			{
				act.Activity_Choice.Route.GatewayType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.OR;
			}
			else if (o is BPD_XOR)
			{
				act.Activity_Choice.Route.GatewayType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.XOR;
				act.Activity_Choice.Route.MarkerVisible = (o as BPD_XOR).MarkerVisible;
			}
			else if (o is BPD_AND)
			{
				act.Activity_Choice.Route.GatewayType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.AND;
			}
			else if (o is BPD_Complex)
			{
				act.Activity_Choice.Route.GatewayType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.Complex;
			}
		}
	}
}
