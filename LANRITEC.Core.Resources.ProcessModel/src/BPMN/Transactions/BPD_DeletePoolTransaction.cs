/*
 * Deletes a BPMN pool as an undoable step. Execute first runs the connection helper, then detaches
 * the pool from its parent and queues it for removal from the tree. Unexecute sets the parent
 * again, queues the pool for addition and undoes the helper, reversing the helper's place in the
 * order. When no pool was given, both methods only call the base class.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
  public class BPD_DeletePoolTransaction : BPTreeTransactionBase
  {
    private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Pool fObj = null;
    private DeleteConnectableObjectHelper linkHelper;

    public BPD_DeletePoolTransaction(string CmdName, BPMNTree itsTree, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Pool thePool, object itsContext) : base(CmdName, itsTree, itsContext)
    {
      fTree = itsTree;
      fObj = thePool;
      // The helper is built once here, so Do and Undo act on the same helper instance.
      linkHelper = new DeleteConnectableObjectHelper(fObj, this);
    }

    public override bool Execute()
    {
      if (fObj != null)
      {
        linkHelper.Do();
        fObj.DetachFromParent();
        fTree.EnqueueRemoval(fObj);
      }
      return base.Execute();
    }

    public override bool Unexecute()
    {
      if (fObj != null)
      {
        fObj.SetParentEx(fObj.Parent);
        fTree.EnqueueAddition(fObj);
        linkHelper.Undo();
      }
      return base.Unexecute();
    }
  }
}
