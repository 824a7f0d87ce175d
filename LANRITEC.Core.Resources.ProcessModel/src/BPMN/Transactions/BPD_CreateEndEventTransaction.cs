namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

	/// <summary>
	/// Transaction that represents creating an end event
	/// </summary>
	public class BPD_CreateEndEventTransaction : BPTreeTransactionBase
	{
		private string fName;
		private BPObject fParent = null;
		private BPD_EndEvent fEvent = null;
		/// <summary>
		/// When this is null Execute generates an ID. Otherwise the given ID is used as it is, with
		/// no uniqueness check.
		/// </summary>
		private string fid = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="CmdName">Command name</param>
		/// <param name="itsTree">The tree that's the target</param>
		/// <param name="itsParent">The new parent</param>
		/// <param name="itsName">Name</param>
		/// <param name="itsContext">Context</param>
		public BPD_CreateEndEventTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, object itsContext)
			: base(CmdName, itsTree, itsContext)
		{
			fParent = itsParent;
			fName = itsName;
			fTree = itsTree;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="CmdName">Command name</param>
		/// <param name="itsTree">The tree that's the target</param>
		/// <param name="itsParent">The new parent</param>
		/// <param name="itsName">Name</param>
		/// <param name="itsContext">Context</param>
		/// <param name="id">ID</param>
        public BPD_CreateEndEventTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, object itsContext, string id)
            : base(CmdName, itsTree, itsContext)
        {
            fParent = itsParent;
            fName = itsName;
            fTree = itsTree;
            fid = id;
        }

		/// <summary>
		/// BPObjects
		/// </summary>
		/// <returns></returns>
		public override bool Execute()
		{
			// create the new object
			if (fEvent == null)
			{
				// Built once and reused on redo, so the ID stays stable across undo and redo. The
				// parameterless constructor leaves Tree unset until it is assigned below.
				fEvent = new BPD_EndEvent();
                if (fid == null)
                    fEvent.ID = fEvent.UniqueID();
                else
				    fEvent.ID = fid;
			}

			// link
			fEvent.SetParentEx(fParent);
			fEvent.Tree = fTree;
			// set the name
			if (fName != "")
				fEvent.Name = fName;
			
			// change the target
			TargetObject = fEvent;

			// we've changed the tree
			fTree.EnqueueAddition(fEvent);

			// that one is done
			return base.Execute();
		}

		/// <summary>
		/// Reverses the execution of an activity
		/// </summary>
		/// <returns></returns>
		public override bool Unexecute()
		{
			// Execute must have run first, because fEvent is null until then.
			fEvent.DetachFromParent();

			// we've changed the tree
			fTree.EnqueueRemoval(fEvent);

			return base.Unexecute();
		}
	}
}
