/*
 * Defines an undoable step that creates a department under a given parent in a BPTree. The
 * constructor only records the inputs. Execute builds the BP_Department on its first run, attaches
 * it to the parent and queues it for addition; Unexecute detaches it and queues its removal.
 * Because the department is built once and kept in fDept, a redo after an undo adds back the same
 * object with the same ID and code.
 */
using ADODB;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions
{
	/// <summary>
	/// A transaction that creates a department node.
	/// </summary>
	public class BPTreeCreateDepartmentTransaction : BPTreeTransactionBase
	{
		public BPTreeCreateDepartmentTransaction( string name, BPTree itsTree, string itsName, string itsID, 
			string itsCode, string itsDescription, BP_Department itsParent ): base( name, itsTree, null )
		{
			fDeptName = itsName;
			fDeptID = itsID;
			fDeptCode = itsCode;
			fParentDept = itsParent;
			fDescription = itsDescription;
			fDept = null;
			// The parent is required at construction, so a transaction without one fails at
			// creation time instead of during Execute.
			if (fParentDept == null) throw new BPTreeException(
				new LANRITEC.Core.Runtime.Status( StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects:" +
				"BPTreeCreateDepartmentTransaction", 0, "Null parent department encountered", null ));
		}

		private string fDeptName;
		private string fDeptCode;
		private string fDeptID;
		private BP_Department fParentDept = null;
		private string fDescription;
		private BP_Department fDept = null;

		public override bool Execute()
		{
			if( fDept == null )
			{
				fDept = new BP_Department();
				fDept.Code = fDeptCode;
				// Only null leads to a generated code, and an empty string is kept as the code. An
				// empty name or ID, by contrast, is replaced below.
				if( fDeptCode== null )
					fDept.Code = fDept.UniqueID();
				fDept.Tree = fTree;
				fDept.Name = fDeptName;
				fDept.ID = fDeptID;
				if( fDeptName == "" || fDeptName == null )
					fDept.Name = fDept.DefaultName();
				if( fDeptID == "" || fDeptID == null )
					fDept.ID = fDept.UniqueID();
				fDept.Description = fDescription;
			}

			fDept.SetParentEx( fParentDept );
			fTree.EnqueueAddition( fDept );

			// need to do this before the base Execute() so that
			// any observers are 'subscribed'
			TargetObject = fDept;
			return base.Execute();
		}

		private BP_Department fRealParentDept = null;
		public override bool Unexecute()
		{
			if (fParentDept == null) throw new BPTreeException(
				new LANRITEC.Core.Runtime.Status( StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects:" +
				"BPTreeCreateDepartmentTransaction", 0, "Null parent department encountered", null ));

			// Needs an earlier Execute, since fDept is built only there; called first, this throws
			// NullReferenceException.
			fDept.DetachFromParent();
			fTree.EnqueueRemoval( fDept );

			return base.Unexecute ();
		}

	}
}
