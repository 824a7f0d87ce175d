/*
 * Holds a transaction's id, protocol and method, and registers itself in the owning BPMN tree's
 * transaction registry under its ID on collect, removing that entry on uncollect.
 */
using LANRITEC.Util.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
	public class BPD_Transaction: BPD_Object
		{
		#region Constructors
		public BPD_Transaction()
			: base()
			{
			}

		public BPD_Transaction(string itsID, string itsProtocol, BPD_Activity.TransactionMethods itsMethod)
			{
			TransactionId = itsID;
			TransactionProtocol = itsProtocol;
			TransactionMethod = itsMethod;
			}
		#endregion

		#region Properties
		/// <summary>
		/// Maps onto the inherited ID, so this value is also the key under which the object sits in
		/// BPMN_Transactions.
		/// </summary>
		public string TransactionId
			{
			get { return ID; }
			set	{ ID = value; }
			}

		public string TransactionProtocol
			{
			get { return fTransactionProtocol; }
			set { fTransactionProtocol = value; }
			}

		#endregion

		#region Methods
		public override void OnCollect()
			{
			BPMNTree itsTree = Tree as BPMNTree;
			// Tree must be a BPMNTree, or the registry access throws; the null check keeps a
			// repeated collect from adding a second entry.
			if (itsTree.BPMN_Transactions[ID]==null)
				itsTree.BPMN_Transactions.Add(ID,this);
			}

		public override void OnUnCollect()
			{
			BPMNTree itsTree = Tree as BPMNTree;
			// Removes by the current ID, so an ID changed after collection no longer matches the
			// key the object was registered under.
			itsTree.BPMN_Transactions.Remove(ID);
			}

		#endregion

		#region Private Implementation
			
		public BPD_Activity.TransactionMethods TransactionMethod
			{
			get { return fTransactionMethod; }
			set { fTransactionMethod = value; }
			}
		private string fTransactionProtocol;
		private BPD_Activity.TransactionMethods fTransactionMethod;
		#endregion
		}	// end class BPD_Transaction

	}
