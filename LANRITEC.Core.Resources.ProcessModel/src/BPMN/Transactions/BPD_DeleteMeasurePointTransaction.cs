using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
  using System.Collections;
	
  public class BPD_DeleteMeasurePointTransaction : BPTreeTransactionBase 
  {
    private BPD_MeasurePoint fObj = null;
    private ArrayList fMovedChildren = new ArrayList();

    public BPD_DeleteMeasurePointTransaction(string CmdName, BPMNTree itsTree, BPD_MeasurePoint theMeasurePoint, object itsContext) : 
      base (CmdName, itsTree, itsContext) 
    {
      fTree = itsTree;
      fObj = theMeasurePoint;
    }

    public override bool Execute()
    {
      if (fObj != null) 
      {
        fObj.DetachFromParent();
        fMovedChildren.Clear();

        // Children are handed to the measure point's Parent when that is a BPD_Base, so they
        // remain in the tree after the point is queued for removal.
        foreach (DictionaryEntry x in fObj.Children)
        {
          BPObject childObj = (x.Value as BPObject);
          if ((childObj != null) && (fObj.Parent != null) && (fObj.Parent is BPD_Base) ) 
            fMovedChildren.Add(childObj);
        }
        foreach (BPObject childObj in fMovedChildren)
        {
          childObj.SetParentEx(fObj.Parent);
        }

        fTree.EnqueueRemoval(fObj);
      }

      return base.Execute ();
    }
		
    public override bool Unexecute()
    {
      if (fObj != null) 
      {
        // Undo reattaches the point to its Parent, takes back its children and queues it to be added back.
        fObj.SetParentEx(fObj.Parent);
        // The moved children leave the former parent; they are still keyed in the point's
        // Children, which must be cleared first or SetParentEx does nothing.
        foreach (BPObject childObj in fMovedChildren)
        {
          fObj.Parent.Children.Remove(childObj.ID);
          fObj.Children.Remove(childObj.ID);
          childObj.SetParentEx(fObj);
        }
        fTree.EnqueueAddition(fObj);
      }

      return base.Unexecute();
    }
  }
}
