using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using BPObject = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	/// <summary>
	/// Handles the creation of a BPD_Process. BPD_Process objects are 
	/// created when a BPD_Pool first comes into being.
	/// </summary>
	public class BPD_CreateProcessTransaction : BPTreeTransactionBase
	{	
		BPObject fParent=null;
    	string fPoolID="";
    	bool fAdHoc = false;
    	string fCompletionCondition="";
		string fName="";
		BPD_Process fNewProcess=null;
    	string fid=null;

		public BPD_CreateProcessTransaction(String CmdName,BPMNTree itsTree,string itsName,BPObject itsParent,string PoolID, bool AdHoc, string CompletionConditionID, Object itsContext) : base(CmdName,itsTree,itsContext)
		{
			fName=itsName;
			fAdHoc = AdHoc;
			fPoolID = PoolID;
			fCompletionCondition = CompletionConditionID;
			fParent=itsParent;
			fTree=itsTree;
		}

		public BPD_CreateProcessTransaction(String CmdName,BPMNTree itsTree,string itsName,BPObject itsParent,string PoolID, bool AdHoc, string CompletionConditionID, Object itsContext, string id) : base(CmdName,itsTree,itsContext)
		{
			fName=itsName;
			fAdHoc = AdHoc;
			fPoolID = PoolID;
			fCompletionCondition = CompletionConditionID;
			fParent=itsParent;
			fTree=itsTree;
			fid=id;
		}
		
		/// <summary>
		/// Creates a BPD_Process object and adds it to the tree and the parent object. 
		/// This method should only be used by a controller as part of a TreeCommand.
		/// </summary>
		/// <returns>if the object was created</returns>
		public override bool Execute()
		{
			// Redo reuses the first process and ID. A supplied id takes precedence.
			if (fNewProcess==null)
			{
				fNewProcess=new BPD_Process();
				if (fid==null)  fNewProcess.ID=fNewProcess.UniqueID();
				else fNewProcess.ID=fid;
			}
			// Tree is assigned on every run because the parameterless BPD_Process constructor does
			// not receive one.
			fNewProcess.Tree = fTree;
			if (fName!="") fNewProcess.Name=fName; 
			// A pool parent overrides any given name with the pool's name plus "_process", read at
			// each Execute. For example, pool "Sales" gives "Sales_process".
			if (fParent is BPD_Pool )  fNewProcess.Name=fParent.Name+"_process";
			fNewProcess.AdHoc=fAdHoc;
			// The completion condition is stored by its ID.
			fNewProcess.AddHocCompletionConditionID=fCompletionCondition;
			TargetObject = fNewProcess;
			fNewProcess.SetParentEx(fParent);
			fTree.EnqueueAddition(fNewProcess);
			return base.Execute();
		} // Execute
		/// <summary>
		/// Undo the creation of the BPD_Process. 
		/// </summary>
		/// <returns>if the object was deleted.</returns>
		public override bool Unexecute()
		{
			// Valid only after Execute has run; before that, fNewProcess is null.
			fNewProcess.DetachFromParent();
			fTree.EnqueueRemoval(fNewProcess);
			return base.Unexecute();
		} // Unexecute
	} // BPD_CreateProcessTransaction
}
