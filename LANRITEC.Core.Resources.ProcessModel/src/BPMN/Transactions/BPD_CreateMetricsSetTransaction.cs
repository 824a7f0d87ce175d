namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

	/// <summary>
	/// Transaction that represents setting up the default metrics set for an activity
	/// </summary>
	public class BPD_CreateMetricsSetTransaction : BPTreeTransactionBase
	{
		private string fName;
		private BPObject fParent = null;
		private BPD_PropertySet fSet = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="CmdName">Command name</param>
		/// <param name="itsTree">The tree that's the target</param>
		/// <param name="itsParent">The new parent</param>
		/// <param name="itsName">Name</param>
		/// <param name="itsContext">Context</param>
		public BPD_CreateMetricsSetTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, object itsContext)
			: base(CmdName, itsTree, itsContext)
		{
			fName = itsName;
			// Execute casts the parent to BPD_Base to share its Property collection, so the parent
			// must be a BPD_Base.
			fParent = itsParent;
			fTree = itsTree;
		}

		/// <summary>
		/// BPObjects
		/// </summary>
		/// <returns></returns>
		public override bool Execute()
		{
			// create the new object
			if (fSet == null)
			{
				// Created only on the first Execute. Redo re-attaches the same set with the same
				// ID, so undo and redo keep its identity. An empty name keeps the default.
				fSet = new BPD_PropertySet(fTree as BPMN.BPMNTree, "");
				fSet.ID = fSet.UniqueID();
			}

			// link
			fSet.SetParentEx(fParent);

			// set the name
			if (fName != "")
				fSet.Name = fName;
			
			// change the target
			TargetObject = fSet;

			// set collection
			fSet.SetPropertyCollection((fParent as BPD_Base).Property);

			// we've changed the tree
			fTree.EnqueueAddition(fSet);

			// that one is done
			return base.Execute();
		}

		/// <summary>
		/// Reverses the execution of an activity
		/// </summary>
		/// <returns></returns>
		public override bool Unexecute()
		{
			// Execute must have run first, because fSet is null until then.
			fSet.DetachFromParent();

			// we've changed the tree
			fTree.EnqueueRemoval(fSet);

			return base.Unexecute();
		}
	}
}
