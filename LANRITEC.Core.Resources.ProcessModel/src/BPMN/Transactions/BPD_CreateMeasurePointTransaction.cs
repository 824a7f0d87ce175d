/*
 * Builds a new BPD_MeasurePoint under a given parent as an undoable command. Execute creates the
 * object once, attaches it to the parent, sets its name and queues it for addition to the tree.
 * Unexecute detaches it and queues its removal. The same instance is kept across undo and redo, so
 * its ID stays the same.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	/// <summary>
	/// 创建测量点
	/// </summary>
	public class BPD_CreateMeasurePointTransaction : BPTreeTransactionBase
	{
		/// <summary>
		/// Created lazily on the first Execute and reused on every redo; Unexecute uses it without
		/// a null check, so it must not run before Execute.
		/// </summary>
		BPD_MeasurePoint fSubProcess = null;
		BPObject fParent=null;
		string fName = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="CmdName"></param>
        /// <param name="itsTree"></param>
        /// <param name="itsParent"></param>
        /// <param name="itsName"></param>
        /// <param name="itsContext"></param>
        public BPD_CreateMeasurePointTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, object itsContext)
			:base(CmdName,itsTree,itsContext)
		{
			fName = itsName;
			fParent = itsParent;
			fTree = itsTree;
		}
        /// <summary>
        /// 在点击某个命令的情况下触发
        /// </summary>
        /// <returns></returns>
		public override bool Execute()
		{
			if (fSubProcess == null)
			{
				fSubProcess = new BPD_MeasurePoint();
				fSubProcess.ID = fSubProcess.UniqueID();
			}
			fSubProcess.Tree = fTree;
			fSubProcess.SetParentEx(fParent);

			if(fName !="")
				fSubProcess.Name = fName;
			TargetObject = fSubProcess;
			fTree.EnqueueAddition(fSubProcess);
			return base.Execute();
		}
		public override bool Unexecute()
		{
			fSubProcess.DetachFromParent();
			fTree.EnqueueRemoval(fSubProcess);
			return base.Unexecute();
		}
	}
}
