/*
 * Deletes a lane grouping from its parent and the tree, with a DeleteConnectableObjectHelper
 * handling its connections. Undo re-attaches the grouping and then undoes the connection changes.
 * A null grouping makes both directions no-ops apart from the base call.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_DeleteLaneTransaction : BPTreeTransactionBase
	{
		private BPD_Grouping fObj = null;
		private DeleteConnectableObjectHelper linkHelper;
		public BPD_DeleteLaneTransaction(string CmdName, BPMNTree itsTree, BPD_Grouping theGrouping, object itsContext) : base(CmdName, itsTree, itsContext)
		{
			fObj = theGrouping;
			fTree = itsTree;
			linkHelper = new DeleteConnectableObjectHelper(fObj, this);
		}
		public override bool Execute()
		{
			if(fObj != null)
			{
				linkHelper.Do();
				fObj.DetachFromParent();
				fTree.EnqueueRemoval(fObj);
			}
			return base.Execute();
		}
		public override bool Unexecute()
		{
			if(fObj != null)
			{
				fObj.SetParentEx(fObj.Parent);
				// Queuing the re-addition before linkHelper.Undo mirrors Execute, where the
				// connections are handled before the removal is queued.
				fTree.EnqueueAddition(fObj);
				linkHelper.Undo();
			}
			return base.Unexecute();
		}
	}

}
