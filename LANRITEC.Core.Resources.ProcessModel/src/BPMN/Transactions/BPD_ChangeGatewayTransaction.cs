using System.Collections;
using System.Collections.Generic;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    /// <summary>
    /// This transaction is used to change the gateway kind for the
    /// gateway.  The primary use of this transaction is to allow 
    /// the conversion from one type of gateway to another using the 
    /// BPD_ChangeTransaction.Execute() method from the command interface.
    /// </summary>
    public class BPD_ChangeGatewayTransaction : BPTreeTransactionBase
	{
        /// <summary>
        /// Nested steps that move each connection from the old gateway to the new one; built once
        /// on the first Execute and replayed on every redo and undo.
        /// </summary>
        private List<BPTreeTransactionBase> connections;
        /// <summary>
        /// Parent captured at construction, so undo puts the old gateway back under the same parent
        /// even if it moved later.
        /// </summary>
        BPObject fParent = null;
        BPD_Gateway.GatewayKind destinationKind = BPD_Gateway.GatewayKind.AND;
		BPD_Gateway source = null;
        BPD_Gateway destination = null;

        public BPD_ChangeGatewayTransaction(string CmdName, BPMNTree itsTree, BPD_Gateway source, BPD_Gateway.GatewayKind destinationKind, object itsContext) : base(CmdName, itsTree, itsContext)
		{
			this.source = source;
			this.destinationKind = destinationKind;
			// The source must already be attached; its current parent is where the new gateway
			// will be placed.
			fParent = source.Parent;
			fTree = itsTree;
		}

		public override bool Execute()
		{
			// step 1: create the new gateway of the requested kind
			if (destination == null)
			{
				// A kind outside these four cases leaves destination null and the next line
				// throws.
				switch(destinationKind)
				{
					case BPD_Gateway.GatewayKind.AND:
						destination = new BPD_AND((BPTree)fTree as BPMNTree, source.Name);
						break;
					case BPD_Gateway.GatewayKind.Complex:
						destination = new BPD_Complex((BPTree)fTree as BPMNTree, source.Name);
						break;
					case BPD_Gateway.GatewayKind.OR:
						destination = new BPD_OR((BPTree)fTree as BPMNTree, source.Name);
						break;
					case BPD_Gateway.GatewayKind.XOR:
						destination = new BPD_XOR((BPTree)fTree as BPMNTree, source.Name);
						break;
				}
				
				// give the new gateway its own id
				destination.ID = destination.UniqueID();

				// light copy in properties
                BPLightCopy lightCopy = new BPLightCopy();
                // The light copy runs after the id is set, so copied properties land on a gateway
                // that already has its own identity.
                lightCopy.Copy(source, destination, -1);

                // create connection transactions
                CreateConnectionTransactions(source, destination);
			}
			
			// The new gateway is attached before the connections run, so each connection step
			// finds its new end already in the tree.
			destination.SetParentEx(fParent);
			TargetObject = destination;
			fTree.EnqueueAddition(destination);
            foreach(BPTreeTransactionBase trans in connections)
            {
                trans.Execute();
            }

			// The old gateway is detached only after its connections have moved, so no link is
			// left pointing at a detached node.
			source.DetachFromParent();
			fTree.EnqueueRemoval(source);
			
			return base.Execute();
		}
		
		public override bool Unexecute()
		{
			// Undo mirrors Execute: restore the old gateway first, move the connections back, then
			// drop the new one.
			source.SetParentEx(fParent);
			fTree.EnqueueAddition(source);
            foreach (BPTreeTransactionBase trans in connections)
			{
			    trans.Unexecute();
			}
			
			destination.DetachFromParent();
			fTree.EnqueueRemoval(destination);
			
			// Undo posts queued changes here itself; on Execute that is left to the base call.
			fTree.PostChanges();
			return base.Unexecute();
		}

        /// <summary>
        /// Create a list of nested transactions that reattach the 
        /// connections from the one object to the new object
        /// </summary>
        /// <param name="oldGateway">object to copy connections from</param>
        /// <param name="newGateway">object to copy connections to</param>
        public void CreateConnectionTransactions(BPD_Gateway oldGateway,
                                                 BPD_Gateway newGateway)
        {
            // The list is replaced, not appended, so calling this again discards the steps built
            // before.
            connections = new List<BPTreeTransactionBase>();

            // for the suppliers, change connection targets to the new gate
            ArrayList set = oldGateway.GetSupplierList();
            // Empty lists add nothing; entries that are not connections are skipped.
            if (set.Count > 0)
            {
                foreach (BPObject outTo in set)
                {
                    BPD_Connection con = outTo as BPD_Connection;
                    if (con == null) continue;

                    // Connections on the supplier list get their target moved to the new gateway.
                    connections.Add(new BPD_ChangeConnectionTargetTransaction(con, newGateway, fTree, fContext));
                }
            }

            // for targets, change connection source to the new gate
            set = oldGateway.GetTargetList();
            if (set.Count > 0)
            {
                foreach (BPObject fromIn in set)
                {
                    BPD_Connection con = fromIn as BPD_Connection;
                    if (con == null) continue;

                    // Connections on the target list get their source moved to the new gateway.
                    connections.Add(new BPD_ChangeConnectionSourceTransaction(con, newGateway, fTree, fContext));
                }
            }
        }
	}
}
