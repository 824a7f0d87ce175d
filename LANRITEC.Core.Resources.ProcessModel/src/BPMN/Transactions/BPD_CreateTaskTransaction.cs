using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using BPObject = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	/// <summary>
	/// Handles the creation of a BPD_Task. 
	/// </summary>
	public class BPD_CreateTaskTransaction : BPTreeTransactionBase
	{
		BPObject fParent=null;
		string fName="";
		BPD_Task fNewTask=null;
		string fid=null;

		public BPD_CreateTaskTransaction(String CmdName, BPMNTree itsTree, BPObject itsParent, String itsName, Object itsContext) : base(CmdName,itsTree,itsContext)
		{
			fTree=itsTree;
			fName=itsName;
			fParent=itsParent;
		}
	
		public BPD_CreateTaskTransaction(String CmdName, BPMNTree itsTree, BPObject itsParent, String itsName, Object itsContext, string id) : base(CmdName,itsTree,itsContext)
		{
			fTree=itsTree;
			fName=itsName;
			fParent=itsParent;
			fid=id;
		}

		/// <summary>
		/// Creates a new BPD_Task object and adds it to the indicated parent object. 
		/// This method should only be used by a controller as part of a TreeCommand.
		/// </summary>
		/// <returns>if the object was created</returns>
		public override bool Execute()
		{
			// Redo reuses the task created on the first run, so the same object and ID return
			// after each undo. A supplied id takes precedence over a generated one.
			if (fNewTask==null)
			{
				fNewTask=new BPD_Task(fTree,"");
				if (fid==null)fNewTask.ID=fNewTask.UniqueID();
				else fNewTask.ID=fid;
			}
			TargetObject = fNewTask;
			fNewTask.SetParentEx(fParent);
			// An empty name keeps the name the task received when it was created.
			if (fName!="") fNewTask.Name=fName;
			fTree.EnqueueAddition(fNewTask);

			return base.Execute();
		} // Execute
		/// <summary>
		/// Undo the creation of the BPD_Task. 
		/// </summary>
		/// <returns>if the object was deleted.</returns>
		public override bool Unexecute()
		{

			// Valid only after Execute has run; before that, fNewTask is null.
			fNewTask.DetachFromParent();
			fTree.EnqueueRemoval(fNewTask);
			return base.Unexecute();
		} // Unexecute
	} // BPD_CreateTaskTransaction
}
