/*
 * Base class for commands that edit a BPTree. It holds the tree, an opaque context, the object the
 * command produced and a list of operands. After CommandBase reports success for Execute or
 * Unexecute, it calls PostChanges on the tree.
 */
using System.Collections;
using LANRITEC.Core.Runtime.Command;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// 树上进行的命令的基本功能包括4条
	/// 1、进行操作的节点的引用
	/// 2、对树结构操作（添加、删除）后告诉树应该更新视图
	/// 3－4、存储命令操作的节点的引用、命令操作的节点列表
	/// </summary>
	public class BPTreeTransactionBase :CommandBase
	{
		protected ArrayList fObjects = null;
		protected BPTree fTree =null;
		protected object fContext = null;
		protected BPObject fTargetObject = null;

		public BPTreeTransactionBase(string cmdName,BPTree itsTree,object context):base(cmdName)
		{
			fObjects = new ArrayList();
			fTree = itsTree;
			fContext = context;
		}
		/// <summary>
		/// Derived classes queue their tree edits before calling this, so PostChanges runs only
		/// after those edits and only when the base command succeeds.
		/// </summary>
		public override bool Execute()
		{		
			bool b = base.Execute();			
			if(b)
				fTree.PostChanges();
			return b;
		}
		public override bool Unexecute()
		{
			bool b = base.Unexecute();
			if(b)
				fTree.PostChanges();
			return b;
		}
		public object Context
		{
			get{ return fContext;}
			set{ fContext = value;}
		}
	
		public BPObject TargetObject
		{
			get{ return fTargetObject;}
			set{ fTargetObject=value;}
		}
		public ArrayList Operands
		{
			get{return fObjects;}
			set{fObjects=value;}
		}
		public virtual void AddOperand(BPObject theObj)
		{
			Operands.Add(theObj);
		}
	}
}
