/*
 * Undoable step that adds a process of kind kProcItemModel under an existing parent process.
 * Execute builds it, takes the given ID or a generated one, refuses an ID already in the tree,
 * links it into Tree.Processes and the parent's Children, marks both changed and queues it as an
 * addition. Unexecute removes those links and queues a removal, so it has to follow a successful
 * Execute, which is what sets fNewProcess.
 */
using System;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions
{
	/// <summary>
	/// Summary description for CreateBPFolderTransaction.
	/// </summary>
	public class CreateBPFolderTransaction : BPTreeTransactionBase
	{
		private string			fItsID;
		private string			fDescription;
		private string			fFolderName;
		private BP_Process		fParentProcess	= null;
		private BP_Process		fNewProcess		= null;

		/// <summary>
		/// The base gets no target object; Execute sets TargetObject once the process exists.
		/// </summary>
		public CreateBPFolderTransaction(string name,BPTree itsTree,string itsName,string itsID, string itsDescription, BP_Process parentProcess)
			:base(name,itsTree,null) {
			fParentProcess	= parentProcess;
			fFolderName	= itsName;
			fItsID			= itsID;
			fDescription	= itsDescription;			
			fNewProcess		= null;
		}

		public override bool Execute() {
			// A null parent stops the transaction before anything is created.
			if (fParentProcess == null)
				throw new BPTreeException(new Runtime.Status(Runtime.StatusSeverities.Error,"LANRITEC.Core.Resources.ProcessModel.BPObjects:BPTreeCreateBPFolderTransaction" ,0,"Parent process is null "+fItsID+" already exists",null)); 
				
			fNewProcess = new BP_Process(fTree,"");
			fNewProcess.Name	= fFolderName;
			fNewProcess.SuperID	= fParentProcess.ID;
            fNewProcess.Description	= fDescription;
			fNewProcess.Kind =  (short)BP_Process.ProcItemKind.kProcItemModel;
			fNewProcess.Parent	= fParentProcess;
			fNewProcess.ParentID	= fParentProcess.ID;

			// A null or empty ID makes the new process generate its own unique ID.
			if ((fItsID == null) || (fItsID == ""))
				fNewProcess.ID = fNewProcess.UniqueID();
			else
				fNewProcess.ID = fItsID;
			// The default name is applied only after the ID is settled.
			if( fFolderName == "" || fFolderName == null ) fNewProcess.Name = fNewProcess.DefaultName();
			// The duplicate check runs before the Processes and Children additions, so a clash
			// adds neither.
			if (fTree.FindProcess(fNewProcess.ID) != null) {
				string aMessage = ProcessModelPlugin.Plugin.GetResourceString("Messages.Transactions.AF.BPFolderAlreadyExists");
				throw new BPTreeException(new Runtime.Status(Runtime.StatusSeverities.Error,"LANRITEC.Core.Resources.ProcessModel.BPObjects:BPTreeCreateBPFolderTransaction" ,0,String.Format(aMessage,fItsID),null));
			}
			TargetObject		= fNewProcess;
			fTree.Processes.Add(fNewProcess.ID,fNewProcess);
			fParentProcess.Children.Add(fNewProcess.ID,fNewProcess);

			fNewProcess.Changed		= true;
			fParentProcess.Changed	= true;

			fTree.EnqueueAddition(fNewProcess);
			return base.Execute ();
		}

		public override bool Unexecute() {
			// Undoes the two additions in reverse order, queues the removal and then clears
			// fNewProcess.
			fParentProcess.Children.Remove(fNewProcess.ID);
			fTree.Processes.Remove(fNewProcess.ID);
			fTree.EnqueueRemoval(fNewProcess);
			fNewProcess = null;
			return base.Unexecute ();
		}

	}
}
