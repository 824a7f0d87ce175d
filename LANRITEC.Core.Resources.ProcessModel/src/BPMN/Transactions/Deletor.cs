/*
 * Builds undoable delete operations for process-model objects. Deletor picks a delete transaction
 * class from the object's runtime type, and DoDelete sets its undo flag and executes it.
 * DeleteConnectableObjectHelper deletes every connection attached to a flow object or any of its
 * descendants, keeps those delete transactions and replays them backwards on undo. The task delete
 * transaction uses that helper before detaching the task. The trigger-creation transaction creates
 * its trigger once and reuses the same object on every redo.
 */
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Util.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class Deletor
	{
		public Deletor()
		{
		}

		/// <summary>
		/// The first matching type test wins, so an object whose type derives from one tested
		/// earlier receives the earlier branch's transaction. Returns null when no branch matches.
		/// </summary>
		public static BPTreeTransactionBase CreateDeleteTransaction (BPObject o)
		{
			BPTreeTransactionBase transaction = null;
			string sCmdName = "";

			if (o is BP_Department)
				{
				// The resource string becomes the transaction's command name.
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BP_Department");
				// Department and role deletions take the tree without a cast and no diagram
				// context, unlike the BPMN branches below.
				transaction = new DeleteDepartmentTransaction(sCmdName,o.Tree,true, o as BP_Department);
				}
			else if (o is BP_Role)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BP_Role");
				transaction = new DeleteRoleTransaction(sCmdName,o.Tree,true, o as BP_Role);
				}
			else if (o is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Process)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Process");
				// The BPMN branches pass the object's ParentDiagram as context; o must be a
				// BPD_Base, or the cast yields null and the property access throws.
				transaction = new BPD_DeleteProcessTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Process, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_PropertySet)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_PropertySet");
				transaction = new BPD_DeleteMetricsSetTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_PropertySet, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_Property)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Property");
				// A property takes its context from its parent's diagram instead of its own, so
				// its Parent must be a BPD_Base.
				transaction = new BPD_DeletePropertyTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Property, (o.Parent as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_SubProcess)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_SubProcess");
				transaction = new BPD_DeleteSubProcessTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_SubProcess, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_Task)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Task");
				transaction = new BPD_DeleteTaskTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Task, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_Gateway)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Gateway");
				transaction = new BPD_DeleteGatewayTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Gateway, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_MeasurePoint)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_MeasurePoint");
				transaction = new BPD_DeleteMeasurePointTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_MeasurePoint, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_Artifact)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Artifact");
				transaction = new BPD_DeleteArtifactTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Artifact, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_StartEvent)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_StartEvent");
				transaction = new BPD_DeleteStartEventTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_StartEvent, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_EventTrigger)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_EventTrigger");
				transaction = new BPD_DeleteEventTriggerTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_EventTrigger, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_IntermediateEvent)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_IntermediateEvent");
				transaction = new BPD_DeleteIntermediateEventTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_IntermediateEvent, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_EndEvent)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_EndEvent");
				transaction = new BPD_DeleteEndEventTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_EndEvent, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_Diagram)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Diagram");
				transaction = new BPD_DeleteDiagramTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Diagram, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_Pool)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Pool");
				transaction = new BPD_DeletePoolTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Pool, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_Swimlane)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Swimlane");
				transaction = new BPD_DeleteLaneTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Swimlane, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_MessageFlow)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_MessageFlow");
				transaction = new BPD_DeleteMessageFlowTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_MessageFlow, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_SequenceFlow)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_SequenceFlow");
				transaction = new BPD_DeleteSequenceFlowTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_SequenceFlow, (o as BPD_Base).ParentDiagram);
				}
			else if (o is BPD_Association)
				{
				sCmdName = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.Deletor.BPD_Association");
				transaction = new BPD_DeleteAssociationTransaction(sCmdName,o.Tree as BPMNTree, o as BPD_Association, (o as BPD_Base).ParentDiagram);
				}

			return transaction;
		}

		/// <summary>
		/// A null transaction means the type is unsupported; nothing runs and null is returned.
		/// Otherwise the undo flag is set before Execute runs.
		/// </summary>
		public static BPTreeTransactionBase DoDelete(BPObject o, bool publiclyundoable)
		{
			BPTreeTransactionBase transaction = CreateDeleteTransaction(o);

			if (transaction != null)
			{
				transaction.IsUndoable = publiclyundoable;
				transaction.Execute();
			}

			return transaction;
		}
	}	// end Deletor


	public class DeleteConnectableObjectHelper
		{
		private BPD_Base theFlowObject = null;
		private BPTreeTransactionBase theCmd = null;
		/// <summary>
		/// Filled by Do with the transactions that deleted each connection, and read by Undo to
		/// reverse them.
		/// </summary>
		private ArrayList deletedLinks = null;

		public DeleteConnectableObjectHelper( BPD_Base theFlowObject, BPTreeTransactionBase itsTransaction)
			{
			this.theFlowObject = theFlowObject;
			this.theCmd = itsTransaction;
			}

		/// <summary>
		/// Each call replaces the list, so Undo only reverses the links removed by the latest Do.
		/// </summary>
		public void Do()
			{
			deletedLinks = new ArrayList();
			// The set keeps one copy of a connection reached more than once; for example, a flow
			// between two children appears in one child's supplier list and the other's target
			// list but is deleted once.
			HashedSet hSet = new HashedSet();

			CollectConnections(theFlowObject,true,hSet);

			foreach (BPD_Connection link in (ICollection)hSet)
				{
				// Passes false as the undo flag; the helper keeps the returned transaction so that
				// its own Undo can reverse the deletion.
				BPTreeTransactionBase deletedLink = Deletor.DoDelete(link,false);
				if (deletedLink!=null)
					deletedLinks.Add(deletedLink);
				}
			}

		/// <summary>
		/// Gathers BPD_Connection entries from both the supplier and target lists of flowObject;
		/// other list members are ignored. When bRecursive is set, it descends into every child
		/// whose value is a BPD_Base.
		/// </summary>
		public void CollectConnections(BPD_Base flowObject, bool bRecursive, HashedSet hSet)
			{
			// Stops the recursion for a null root or a null child value.
			if (flowObject == null) return;

			ArrayList provided = flowObject.GetSupplierList();
			if (provided.Count>0)
				foreach (BPObject o in provided)
					{
					if (o is BPD_Connection)
						hSet.Add(o);
					}

			ArrayList requested = flowObject.GetTargetList();
			if (requested.Count>0)
				foreach (BPObject o in requested)
					{
					if (o is BPD_Connection)
						hSet.Add(o);
					}

				if (bRecursive)
					foreach(System.Collections.DictionaryEntry child in flowObject.Children)
						{
						BPD_Base flowChild = child.Value as BPD_Base; 
						if (flowChild!=null)
							CollectConnections(flowChild,bRecursive,hSet);
						}
			}

		/// <summary>
		/// Unexecutes the recorded deletions in the order they were made; if Do has not run, the
		/// list is null and nothing happens.
		/// </summary>
		public void Undo()
			{
			if (deletedLinks!=null)
				foreach (BPTreeTransactionBase theDeletedLink in deletedLinks)
					{
					if (theDeletedLink!=null)
						theDeletedLink.Unexecute();
					}
			}
		}	// end DeleteConnectableObjectHelper


	/// <summary>
	/// Deletes a task along with all connections attached to it or its descendants, and restores
	/// both on undo.
	/// </summary>
	public class BPD_DeleteTaskTransaction: BPTreeTransactionBase
		{
		#region Constructor(s)
		public BPD_DeleteTaskTransaction(string CmdName, BPMNTree itsTree, BPD_Task theTask, object itsContext)
			: base(CmdName, itsTree, itsContext)
			{
			fTree = itsTree;
			fObj = theTask;
			// The helper is created once here, so Execute and Unexecute share its record of
			// deleted links.
			linkHelper = new DeleteConnectableObjectHelper(fObj, this);
			}
		#endregion

		#region Methods
		public override bool Execute()
			{
			if (fObj != null)
				{
				// Connections are removed while the task is still attached, so its children and
				// links can still be reached through it.
				linkHelper.Do();

				fObj.DetachFromParent();

				fTree.EnqueueRemoval(fObj);
				}
			return base.Execute ();
			}
		
		public override bool Unexecute()
			{
			if (fObj != null)
				{
				// Reattaches using the task's own Parent, so restoring depends on Parent still
				// naming the old parent after DetachFromParent.
				fObj.SetParentEx(fObj.Parent);
				fTree.EnqueueAddition(fObj);
				// Links are restored only after the task is back in the tree, which is the reverse
				// of the order in Execute.
				linkHelper.Undo();
				}
			return base.Unexecute();
			}
		#endregion
		private DeleteConnectableObjectHelper linkHelper;
		
		private BPD_Task fObj = null;
		}	// end class BPD_DeleteTaskTransaction

	/// <summary>
	/// Adds a trigger to an event. The trigger is built once, on the first Execute, and that same
	/// object is re-attached on redo, so its identity and ID stay the same across undo and redo.
	/// </summary>
	public class BPD_CreateEventTriggerTransaction: BPTreeTransactionBase
		{
		#region Constructor(s)
		public BPD_CreateEventTriggerTransaction(string CmdName, BPMNTree itsTree, 
			BPD_Event itsParent, string itsName, BPD_EventTrigger.BPD_Triggers theTrigger,
			string TriggerExpression, string TriggerExpression2,object itsContext)
			: base(CmdName, itsTree, itsContext)
			{
			fParent = itsParent;
			fTree = itsTree;
			fName = itsName;
			fTrigger = theTrigger;
			fExpr1 = TriggerExpression;
			fExpr2 = TriggerExpression2;
			}

		/// <summary>
		/// Identical to the first constructor, except that the given id is used instead of a
		/// generated one.
		/// </summary>
		public BPD_CreateEventTriggerTransaction(string CmdName, BPMNTree itsTree, 
			BPD_Event itsParent, string itsName, BPD_EventTrigger.BPD_Triggers theTrigger,
			string TriggerExpression, string TriggerExpression2,object itsContext,string id)
			: base(CmdName, itsTree, itsContext)
			{
			fParent = itsParent;
			fTree = itsTree;
			fName = itsName;
			fTrigger = theTrigger;
			fExpr1 = TriggerExpression;
			fExpr2 = TriggerExpression2;
			fid = id;
			}
		#endregion

		#region Methods
		public override bool Execute()
			{
			// A missing parent raises a BPTreeException carrying the localized trigger error,
			// before any object is created.
			if (fParent == null)
				{
				string message = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.TriggerError");
				throw new BPTreeException(new Status(StatusSeverities.StatusError, "LANRITEC.Core.Resources.ProcessModel", 0, message, null));
				}

			if (fNewObject == null)
				{
				fNewObject = fParent.CreateTrigger(fTrigger,
					fExpr1,fExpr2);
				// Without an id supplied at construction, the trigger gets the ID that UniqueID
				// returns; otherwise it takes the supplied id.
				if (fid == null)
					fNewObject.ID = fNewObject.UniqueID();
				else
					fNewObject.ID = fid;
				}

			fNewObject.SetParentEx(fParent);
			// Tree is set before OnCollect, since collect handlers such as the ones above reach
			// the registry through Tree.
			fNewObject.Tree = fTree;
			fNewObject.OnCollect();

			fTree.EnqueueAddition(fNewObject);
			// The parent is queued as modified as well, because it gained a child.
			fTree.EnqueueModification(fParent);

			return base.Execute ();
			}


		public override bool Unexecute()
			{
			// Assumes Execute already ran; if it has not, fNewObject is null and this line throws.
			fNewObject.DetachFromParent();
			if (fParent!=null)
				{
				// Uncollects and marks the parent modified only when a parent exists, which
				// mirrors the additions made in Execute.
				fNewObject.OnUnCollect();
				fTree.EnqueueModification(fParent);
				}
			fTree.EnqueueRemoval(fNewObject);
			
			return base.Unexecute();
			}
		#endregion
		#region Implementation
		private string fName;
		private BPD_EventTrigger.BPD_Triggers fTrigger;
		private string fExpr1;
		private string fExpr2;

		private BPD_Event fParent = null;
		private BPD_EventTrigger fNewObject = null;

		private string fid = null;
		#endregion
		}	// end class BPD_CreateEventTriggerTransaction

}	// end namespace
