/*
 * Wraps loading a clipboard section into the tree as an undoable transaction: the constructor
 * stores the target parent, tree and section, Execute copies the section under the parent before
 * the base step, and Unexecute detaches it again before the base undo step.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	using System;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

	/// <summary>
	/// Transaction that loads a clipboard section into the tree.
	/// </summary>
	public class BPD_LoadSectionTransaction : BPTreeTransactionBase
	{
		#region Fields

		private BPObject fParent = null;

		private BP_ClipboardSection fSection = null;

		#endregion


		#region Operations
		
		public BPD_LoadSectionTransaction
			(
				string CmdName,
				BPMNTree  itsTree,
				BPObject  itsParent,
				BP_ClipboardSection itsSection,
				Object  itsContext
			) : base (CmdName, itsTree, itsContext) 
		{
			fParent  = itsParent;
			fTree    = itsTree;
			fSection = itsSection;
		}

		
		public override bool Execute()
		{			
			// With a null section, Execute and Unexecute do nothing but the base call.
			if (fSection != null)
				fSection.TreeCopyTo(fTree, fParent);

			return base.Execute();
		}


		public override bool Unexecute()
		{
			if (fSection != null)
				fSection.DetachFromParent();

			return base.Unexecute();
		}
		#endregion
	}
}
