/*
 * Deletes an end event, together with its connections, as an undoable command, using
 * DeleteConnectableObjectHelper for the connections.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	/// <summary>
	/// 在图中删除一个组件时所用的类
	/// </summary>
	public class BPD_DeleteEndEventTransaction:BPTreeTransactionBase
	{
		BPD_Event fObj = null;
        DeleteConnectableObjectHelper linkHelper;
		public BPD_DeleteEndEventTransaction(string CmdName,BPMNTree itsTree,BPD_Event theEvent,object itsContext):base(CmdName,itsTree,itsContext)
		{
			fTree = itsTree;
			fObj = theEvent;
            linkHelper = new DeleteConnectableObjectHelper(fObj, this);
		}
		/// <summary>
		///  执行删除动作
		///  源节点脱离树
		///  与源节点的连线也脱离树
		/// </summary>
		/// <returns></returns>
		public override bool Execute()
		{
			if(fObj !=null)
			{
                // Connections are handled before the event leaves its parent; Unexecute reverses
                // this order, restoring the event first and its connections after.
                linkHelper.Do();
				fObj.DetachFromParent();
				fTree.EnqueueRemoval(fObj);			
			}
			return base.Execute();
		}
		/// <summary>
		/// 及时告诉树结构发生变化
		/// </summary>
		/// <returns></returns>
		public override bool Unexecute()
		{
			if(fObj!=null)
			{
				// Re-attaches to the event's own Parent property, so this depends on Parent still
				// naming the former parent after DetachFromParent.
				fObj.SetParentEx(fObj.Parent);
				fTree.EnqueueAddition(fObj);
                linkHelper.Undo();
			}			
			return base.Unexecute();
		}
	}
}
