using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions
{
	public class BPTreeDeleteTransaction : BPTreeTransactionBase
	{
		private BPObject fDeletedObject = null;

		#region Public Interface

		/// <summary>
		/// Constructor for a delete transaction (same for ALL object types).
		/// </summary>
		/// <param name="name"></param>
		/// <param name="itsTree"></param>
		/// <param name="toDelete"></param>
		public BPTreeDeleteTransaction(string name, BPTree itsTree, BPObject toDelete):
			base(name, itsTree, null)// no server interaction
		{
			// A null object is rejected at construction, so Execute never has to check for it.
			if (toDelete == null)
				throw (new BPTreeException(new Status(StatusSeverities.Warning, "LANRITEC.Core.Resources.ProcessModel",
					0,
					"Attempting to delete a null object", null)));
			fDeletedObject = toDelete;
			TargetObject = fDeletedObject;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool Execute()
		{
			// Pretend it's dead.
			fDeletedObject.PretendDead();
			// Unexecute adds no step of its own, so reversing PretendDead rests with the base
			// transaction.
			return (base.Execute());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool Unexecute()
		{
			return (base.Unexecute());
		}
		#endregion
	}
}
