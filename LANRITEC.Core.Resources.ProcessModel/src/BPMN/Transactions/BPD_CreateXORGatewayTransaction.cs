/*
 * Four undoable commands, each placing one kind of gateway (exclusive, parallel, inclusive,
 * complex) under a given parent in a BPMNTree. All four share one pattern. The first Execute
 * builds the gateway, taking the supplied ID or a generated unique one. Each Execute attaches it
 * to the parent, names it, records it as TargetObject and queues it for addition. Unexecute
 * detaches the same instance and queues its removal. Because the instance is kept between calls, a
 * redo restores the identical object with its original ID.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    public class BPD_CreateXORGatewayTransaction : BPTreeTransactionBase
    {
        private string fName;
        private BPObject fParent = null;
        /// <summary>
        /// Stays null until the first Execute, then holds the one gateway this command manages for
        /// all later redos and undos.
        /// </summary>
        BPD_Gateway fGateWay = null;
        /// <summary>
        /// Null means Execute generates the ID with UniqueID; otherwise this exact string becomes
        /// the gateway ID.
        /// </summary>
        string fid = null;

        /**
        * creates an exclusive gateway in the model
        * */
        public BPD_CreateXORGatewayTransaction(String CmdName, BPMNTree itsTree,
            BPObject itsParent, String itsName, Object itsContext)
            : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            fParent = itsParent;
            fTree = itsTree;
        }

        /// <summary>
        /// Same as the first constructor, but fixes the gateway ID in advance instead of generating
        /// one.
        /// </summary>
        public BPD_CreateXORGatewayTransaction(String CmdName,
            BPMNTree itsTree, BPObject itsParent, String itsName,
            Object itsContext, string id) : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            fParent = itsParent;
            fTree = itsTree;
            fid = id;
        }

        public override bool Execute()
        {
            // Builds the gateway only once, so repeated Execute calls never create a second object
            // or a new ID.
            if (fGateWay == null)
            {
                fGateWay = new BPD_XOR(fTree, "");
                if (fid == null)
                    fGateWay.ID = fGateWay.UniqueID();
                else
                    fGateWay.ID = fid;
            }

            // Runs on every Execute, so a redo reattaches the gateway to the same parent.
            fGateWay.SetParentEx(fParent);

            // An empty name keeps the gateway's own default name. A null name is not equal to ""
            // and is therefore assigned.
            if (fName != "")
                fGateWay.Name = fName;

            // Set before the addition is queued, so the base class sees the new gateway as this
            // command's target.
            TargetObject = fGateWay;
            fTree.EnqueueAddition(fGateWay);

            // The command's success is whatever the base Execute returns.
            return base.Execute();
        }

        public override bool Unexecute()
        {
            // Uses the gateway built by Execute, so Execute must have run first. Detaching comes
            // before the queued removal, mirroring Execute in reverse.
            fGateWay.DetachFromParent();
            fTree.EnqueueRemoval(fGateWay);
            return base.Unexecute();
        }
    }

    /// <summary>
    /// Same pattern as the exclusive-gateway command, but builds a BPD_AND.
    /// </summary>
    public class BPD_CreateANDGatewayTransaction : BPTreeTransactionBase
    {
        private string fName;
        private BPObject fParent = null;
        BPD_Gateway fGateWay = null;
        string fid = null;

        public BPD_CreateANDGatewayTransaction(String CmdName,
            BPMNTree itsTree, BPObject itsParent, String itsName,
            Object itsContext)
            : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            fParent = itsParent;
            fTree = itsTree;
        }

        public BPD_CreateANDGatewayTransaction(String CmdName,
            BPMNTree itsTree, BPObject itsParent, String itsName,
            Object itsContext, string id)
            : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            fParent = itsParent;
            fTree = itsTree;
            fid = id;
        }

        public override bool Execute()
        {
            if (fGateWay == null)
            {
                // The parallel gateway is created here on the first Execute only.
                fGateWay = new BPD_AND(fTree as BPMNTree, "");
                if (fid == null)
                    fGateWay.ID = fGateWay.UniqueID();
                else
                    fGateWay.ID = fid;
            }

            fGateWay.SetParentEx(fParent);

            if (fName != "")
                fGateWay.Name = fName;

            TargetObject = fGateWay;
            fTree.EnqueueAddition(fGateWay);

            return base.Execute();
        }

        public override bool Unexecute()
        {
            fGateWay.DetachFromParent();
            fTree.EnqueueRemoval(fGateWay);
            return base.Unexecute();
        }
    }

    /// <summary>
    /// Same pattern again, building a BPD_OR.
    /// </summary>
    public class BPD_CreateORGatewayTransaction : BPTreeTransactionBase
    {
        private string fName;
        private BPObject fParent = null;
        BPD_Gateway fGateWay = null;
        string fid = null;

        public BPD_CreateORGatewayTransaction(String CmdName,
            BPMNTree itsTree, BPObject itsParent, String itsName,
            Object itsContext)
            : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            fParent = itsParent;
            fTree = itsTree;
        }

        public BPD_CreateORGatewayTransaction(String CmdName, BPMNTree itsTree,
            BPObject itsParent, String itsName, Object itsContext, string id)
            : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            fParent = itsParent;
            fTree = itsTree;
            fid = id;
        }

        public override bool Execute()
        {
            if (fGateWay == null)
            {
                fGateWay = new BPD_OR(fTree as BPMNTree, "");
                if (fid == null)
                    fGateWay.ID = fGateWay.UniqueID();
                else
                    fGateWay.ID = fid;
            }

            fGateWay.SetParentEx(fParent);

            if (fName != "")
                fGateWay.Name = fName;

            TargetObject = fGateWay;
            fTree.EnqueueAddition(fGateWay);

            return base.Execute();
        }

        public override bool Unexecute()
        {
            fGateWay.DetachFromParent();
            fTree.EnqueueRemoval(fGateWay);
            return base.Unexecute();
        }
    }

    /// <summary>
    /// Same pattern, building a BPD_Complex.
    /// </summary>
    public class BPD_CreateComplexGatewayTransaction : BPTreeTransactionBase
    {
        private string fName;
        private BPObject fParent = null;
        BPD_Gateway fGateWay = null;
        string fid = null;

        public BPD_CreateComplexGatewayTransaction(String CmdName,
            BPMNTree itsTree, BPObject itsParent, String itsName,
            Object itsContext) : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            fParent = itsParent;
            fTree = itsTree;
        }

        public BPD_CreateComplexGatewayTransaction(String CmdName,
            BPMNTree itsTree, BPObject itsParent, String itsName, Object itsContext, string id) : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            fParent = itsParent;
            fTree = itsTree;
            fid = id;
        }

        public override bool Execute()
        {
            if (fGateWay == null)
            {
                fGateWay = new BPD_Complex(fTree as BPMNTree, "");
                if (fid == null)
                    fGateWay.ID = fGateWay.UniqueID();
                else
                    fGateWay.ID = fid;
            }

            fGateWay.SetParentEx(fParent);

            if (fName != "")
                fGateWay.Name = fName;

            TargetObject = fGateWay;
            fTree.EnqueueAddition(fGateWay);

            return base.Execute();
        }

        public override bool Unexecute()
        {
            // Reverses Execute on the same instance; it requires a prior Execute.
            fGateWay.DetachFromParent();
            fTree.EnqueueRemoval(fGateWay);
            return base.Unexecute();
        }
    }
}
