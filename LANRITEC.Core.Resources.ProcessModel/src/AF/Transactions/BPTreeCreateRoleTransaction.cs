/*
 * Defines an undoable step that creates a role under a parent department in a BPTree, in the same
 * way as the department transaction. Execute builds the BP_Role once, wires it to the parent, sets
 * it as TargetObject and queues it for addition; Unexecute detaches it and queues its removal.
 * Because the role is kept in fRole, a redo brings back the same object with the same generated
 * identifiers.
 */
using ADODB;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions
{
	/// <summary>
	/// A transaction that creates a role node.
	/// </summary>
	public class BPTreeCreateRoleTransaction : BPTreeTransactionBase
	{
		public BPTreeCreateRoleTransaction( string name, BPTree itsTree, string itsName, string itsID, 
			string itsCode, BP_Department itsParent ): base( name, itsTree, null )
		{
			fRoleName = itsName;
			fRoleCode= itsCode;
			fParentDept = itsParent;
			fRole = null;
			fRoleID = itsID;
			if (fParentDept == null) throw new BPTreeException(
				new LANRITEC.Core.Runtime.Status( StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects:" +
				"BPTreeCreateDepartmentTransaction", 0, "Null parent department encountered", null ));
		}

		private string fRoleName;
		private string fRoleID;
		private string fRoleCode;
		private BP_Department fParentDept = null;
		private BP_Role fRole = null;

		public override bool Execute() 
		{
			if( fRole == null )
			{
				fRole = new BP_Role( fTree, "" );
				fRole.ID = fRoleID;
				// DepartmentID, Parent and ParentID are all taken from the parent here.
				// SetParentEx below still runs on every Execute, including a redo after Unexecute
				// has detached the role.
				fRole.DepartmentID = fParentDept.ID;
				fRole.Parent = fParentDept;
				fRole.ParentID = fParentDept.ID;
				fRole.Name = fRoleName;
				fRole.Code = fRoleCode;
				// As for departments, only a null code is replaced with a generated one, while an
				// empty or null ID or name also gets a default.
				if( fRoleCode == null )
					fRole.Code = fRole.UniqueID();
				if( fRoleID == "" || fRoleID == null )
					fRole.ID = fRole.UniqueID();
				if( fRoleName == "" || fRoleName == null )
					fRole.Name = fRole.DefaultName();
			}

			fRole.SetParentEx( fParentDept );
			TargetObject = fRole;

			fTree.EnqueueAddition( fRole );
			return base.Execute();
		}

		public override bool Unexecute()
		{
			if (fParentDept == null) throw new BPTreeException(
				new LANRITEC.Core.Runtime.Status( StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions",
				0, "Null parent department encountered", null ));

			// Needs an earlier Execute to have built fRole; otherwise this throws
			// NullReferenceException.
			fRole.DetachFromParent();
			fTree.EnqueueRemoval( fRole );

			return base.Unexecute ();
		}
	}
}
