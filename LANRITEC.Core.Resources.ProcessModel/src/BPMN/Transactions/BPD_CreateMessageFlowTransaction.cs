/*
 * Creates a BPD_MessageFlow between a source and a target under a parent as an undoable command.
 * Execute builds the flow once, attaches it, sets its name and endpoints, queues it for addition
 * and records it as TargetObject. Unexecute detaches it and queues its removal, keeping the
 * instance for redo.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	/// <summary>
	/// Create a BPD_MessageFlow 
	/// </summary>
	public class BPD_CreateMessageFlowTransaction:BPTreeTransactionBase
	{
		string fName;
		BPD_Base fSource ;
		BPD_Base fTarget;			
		BPObject fParent = null;
		BPD_MessageFlow fNewObject = null;
        /// <summary>
        /// Optional fixed ID; when it stays null, Execute generates one with UniqueID instead.
        /// </summary>
        private string fid = null;
		/// <summary>
		/// 增加构造参数（节点的父对象、名称、源组件、目的组件）
		/// </summary>
		/// <param name="CmdName"></param>
		/// <param name="itsTree"></param>
		/// <param name="itsParent"></param>
		/// <param name="itsName"></param>
		/// <param name="itsSource"></param>
		/// <param name="itsTarget"></param>
		/// <param name="itsContext"></param>
		public BPD_CreateMessageFlowTransaction(string CmdName,BPMNTree itsTree,BPObject itsParent,string itsName,
            BPD_Base itsSource, BPD_Base itsTarget, object itsContext)
			:base(CmdName,itsTree,itsContext)
		{
			fParent = itsParent;
			fTree = itsTree;
			fName = itsName;	
			fSource = itsSource;					
			fTarget = itsTarget;						
		}
        /// <summary>
        /// Same as the other constructor, but lets the caller supply the flow's ID instead of
        /// having one generated.
        /// </summary>
        public BPD_CreateMessageFlowTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, 
            BPD_Base itsSource, BPD_Base itsTarget, object itsContext,string id)
            : base(CmdName, itsTree, itsContext)
        {
            fParent = itsParent;
            fTree = itsTree;
            fName = itsName;
            fSource = itsSource;
            fTarget = itsTarget;
            fid = id;
        }

		/// <summary>
		/// 及时的设置新创建对象需要设置的属性
		/// </summary>
		/// <returns></returns>
		public override bool Execute()
		{
			if (fNewObject == null)
			{
				fNewObject = new BPD_MessageFlow(fTree as BPMNTree, "");
                if (fid == null) fNewObject.ID = fNewObject.UniqueID(); else fNewObject.ID = fid;
                
			}
			fNewObject.SetParentEx(fParent);

			// An empty name keeps the name the flow was created with; any other value, including
			// null, is assigned.
			if(fName !="")
				fNewObject.Name = fName;
			// Endpoints are set on every Execute, not only at creation, so each redo reapplies the
			// constructor's source and target.
			fNewObject.Target = fTarget;
			fNewObject.Source = fSource;
			fTree.EnqueueAddition(fNewObject);
			TargetObject = fNewObject;
			return base.Execute();
		}
		public override bool Unexecute()
		{
			fNewObject.DetachFromParent();
			(fTree as BPMNTree).EnqueueRemoval(fNewObject);
			return base.Unexecute();
		}
	}
}
