/*
 * Creates a new process map and a process item of map kind that wraps it, places the item under
 * the given parent process, registers both in the tree's process and map dictionaries, and queues
 * the item for addition. Unexecute removes both and queues the item for removal. Execute must run
 * before Unexecute, because undo works on the objects that Execute stored in fNewProcess and
 * fNewMap.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions
{
	public class BPTreeCreateMapTransaction : BPTreeTransactionBase
	{
		// Initial Values
		private string fMapName, fDescription, fBindID, fItsID, fMapPath;
		private BP_Process fParentProcess = null;
		// Members for undo
		private BP_Process fNewProcess = null;
		private BP_Map fNewMap = null;

		#region Public Interface
		/// <summary>
		/// 
		/// </summary>
		/// <param name="name"></param>
		/// <param name="itsTree"></param>
		/// <param name="itsName"></param>
		/// <param name="itsID"></param>
		/// <param name="itsDescription"></param>
		/// <param name="itsPath"></param>
		/// <param name="bindID"></param>
		/// <param name="parentProcess"></param>
		public BPTreeCreateMapTransaction(string name, BPTree itsTree, string itsName, string itsID, string itsDescription, string itsPath,
			string bindID, BP_Process parentProcess):base(name, itsTree, null)
		{
			fParentProcess = parentProcess;
			fMapName = itsName;
			fBindID = bindID;
			fItsID = itsID;
			fDescription = itsDescription;
			fMapPath = itsPath;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool Execute()
		{
			fNewMap = new BP_Map(fTree, "");
			fNewMap.Name = fMapName;
			// A null or empty ID gets a generated one from UniqueID; any other ID is used as
			// given.
			if ((fItsID == null) || (fItsID == ""))
					fNewMap.ID = fNewMap.UniqueID();
			else
				fNewMap.ID = fItsID;
			fNewMap.Tree = fTree;
			fNewMap.Description = fDescription;
			fNewMap.Path = fMapPath;
			// The duplicate check runs after the map object is built but before anything is added,
			// so a clash throws BPTreeException and leaves the parent and the tree dictionaries
			// untouched.
			if (fTree.FindMap(fNewMap.ID) != null)
				throw (new BPTreeException(new Status(StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects:BPTreeCreateMapTransaction",
					0,
					"A process map with ID " + fNewMap.ID + " already exists", null)));

			fNewProcess = new BP_Process(fTree, "");
			// The wrapper always gets a fresh ID and keeps the map path as its description; MapID
			// and the Children entry both link it to the map.
			fNewProcess.ID = fNewProcess.UniqueID();
			fNewProcess.Description = fNewMap.Path;
			fNewProcess.Kind = (short)BP_Process.ProcItemKind.kProcItemMap;
			fNewProcess.SuperID = fParentProcess.ID;
			fNewProcess.Parent = fParentProcess;
			fNewProcess.MapID = fNewMap.ID;
			fNewProcess.Name = fMapName;
			fNewProcess.Children.Add(fNewMap.ID, fNewMap);
			fParentProcess.Children.Add(fNewProcess.ID, fNewProcess);
			// The transaction's target is the wrapping process item, not the map.
			TargetObject = fNewProcess;
			fTree.Processes.Add(fNewProcess.ID, fNewProcess);
			fTree.Maps.Add(fNewMap.ID, fNewMap);
			fNewProcess.Changed = true;
			fParentProcess.Changed = true;
			fNewMap.Changed = true;
			fNewMap.Parent = fNewProcess;
			fTree.EnqueueAddition(fNewProcess);
			// Do the normal Base execute
			return (base.Execute());
		}

		/// <summary>
		/// Undo the execute of this command.
		/// </summary>
		/// <returns></returns>
		public override bool Unexecute()
		{
			// Reverses the links and registrations that Execute made, using the IDs stored on the
			// kept objects.
			fParentProcess.Children.Remove(fNewProcess.ID);
			fNewProcess.Children.Remove(fNewMap.ID);
			fTree.Processes.Remove(fNewProcess.ID);
			fTree.Maps.Remove(fNewMap.ID);
			fTree.EnqueueRemoval(fNewProcess);
			fNewProcess = null;
			fNewMap = null;
		
			return (base.Unexecute());
		}
		#endregion

	}
}
