/*
 * Pastes a section under a given parent as an undoable transaction. Execute calls TreeCopyTo on
 * the stored section with the tree and parent. Unexecute detaches the stored section from its
 * parent. A null section leaves only the base transaction steps.
 */
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_PasteSectionTransaction:BPTreeTransactionBase
	{
		private BPObject fParent=null;
		private BP_Section fSection=null;
		public BPD_PasteSectionTransaction(string CmdName, BPMNTree itsTree,BPObject itsParent,BP_Section itsSection,object itsContext)
			:base(CmdName,itsTree,itsContext)
		{
			fParent=itsParent;
			fTree  = itsTree;
			fSection=itsSection;
		}
		public override bool Execute()
		{
			if(fSection!=null)
				fSection.TreeCopyTo(fTree,fParent);
			return base.Execute();
		}
		public override bool Unexecute()
		{
			if(fSection!=null)
				fSection.DetachFromParent();
			return base.Unexecute();
		}
	}
}
