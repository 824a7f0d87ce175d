/*
 * Cuts one or more tree objects as an undoable transaction. Each object's parent is recorded when
 * the transaction is built, so the parent array matches the cut array by index. Execute
 * deep-detaches each object and posts its removal. Unexecute reattaches each object to its
 * recorded parent with SetParentEx and posts its addition. Both then pass control to the base
 * transaction.
 */
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_CutSectionTransaction:BPTreeTransactionBase
	{
		private BPObject[] tocut=null;
		private BPObject[] parent=null;
		public BPD_CutSectionTransaction(string CmdName, BPMNTree itsTree,BPObject toCut,object itsContext)
		:base(CmdName,itsTree,itsContext)
		{
			tocut=new BPObject[1]{toCut};
			parent=new BPObject[1]{toCut.Parent};
			fTree  = itsTree;
		}
		public BPD_CutSectionTransaction(string CmdName, BPMNTree itsTree,BPObject[] toCut,object itsContext)
			:base(CmdName,itsTree,itsContext)
		{
			tocut=toCut;
			parent=new BPObject[toCut.Length];
			int i=0;
			int itsEnd=toCut.Length;
			for(i=0;i<itsEnd;++i)
				parent[i]=toCut[i].Parent;
			fTree  = itsTree;
		}
		public override bool Execute()
		{
			foreach(BPObject o in tocut)
			{
				o.DeepDetachFromParent(true);
				o.Tree.EnqueueRemoval(o);
				o.Tree.PostChanges();
			}
			return base.Execute();
		}
		public override bool Unexecute()
		{
			if(tocut!=null && parent!=null)
			{
				int i=0;
				int itsEnd=tocut.Length;
				for (i=0;i<itsEnd;++i)
				{
					tocut[i].SetParentEx(parent[i]);
					tocut[i].Tree.EnqueueAddition(tocut[i]);
					tocut[i].Tree.PostChanges();
				}
			}
			return base.Unexecute();
		}
	}
}
