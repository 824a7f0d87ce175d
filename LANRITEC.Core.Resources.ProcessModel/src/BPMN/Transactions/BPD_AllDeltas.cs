///////////////////////////////////////////////////////////////////////////////////////////
// Transactions to manipulate cached BPObjects and classes for manipulating tables
// in BPMN-specific tables in the database
///////////////////////////////////////////////////////////////////////////////////////////

using System;
using ADODB;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	/// <summary>
	/// Summary description for BPD_DeleteBPObjectTransaction.
	/// </summary>
	public class BPD_DeleteBPObjectTransaction
	{
		public BPD_DeleteBPObjectTransaction()
		{
		}
	}

	/// <summary>
	/// Summary description for CreateAssociationTransaction.
	/// </summary>
	public class BPD_CreateAssociationTransaction : BPTreeTransactionBase 
	{
		private string fName;
		private BPD_Base fSource;
		private BPD_Base fTarget;
		private BPObject fParent = null;
		/// <summary>
		/// Created on the first Execute and reused after that, so a redo keeps the same object and
		/// ID.
		/// </summary>
		private BPD_Association fNewObject = null;
		/// <summary>
		/// Optional fixed ID; null means the association gets a generated UniqueID.
		/// </summary>
		private string fid = null;

		public BPD_CreateAssociationTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName,  BPD_Base itsSource, BPD_Base itsTarget, object itsContext)
			: base(CmdName, itsTree, itsContext)
		{
			fParent = itsParent;
			fTree = itsTree;
			fName = itsName;
			fSource = itsSource;
			fTarget = itsTarget;
		}

		/// <summary>
		/// Differs from the first constructor only in supplying a fixed ID for the new association.
		/// </summary>
		public BPD_CreateAssociationTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName,  BPD_Base itsSource, BPD_Base itsTarget, object itsContext, string id)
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
		/// Every call reattaches parent, target and source and queues the association for addition.
		/// Only the first call creates it and sets its ID and, when fName is not empty, its Name.
		/// </summary>
		public override bool Execute()
		{
			if (fNewObject == null)
			{
				fNewObject = new BPD_Association(fTree, "");
				if (fid == null)
					fNewObject.ID = fNewObject.UniqueID();
				else
					fNewObject.ID = fid;
				if (fName != "")
					fNewObject.Name = fName;
			}

			fNewObject.SetParentEx(fParent);
			fNewObject.Target = fTarget;
			fNewObject.Source = fSource;

			fTree.EnqueueAddition(fNewObject);
			TargetObject = fNewObject;

			return base.Execute();
		}

		/// <summary>
		/// Needs a prior Execute, since fNewObject is null until then; it detaches the association
		/// and queues its removal but keeps the object for a later redo.
		/// </summary>
		public override bool Unexecute()
		{
			fNewObject.DetachFromParent();
			fTree.EnqueueRemoval(fNewObject);
				return base.Unexecute();
		}
	}

	/// <summary>
	/// Summary description for CreateAFPropertyTransaction.
	/// </summary>
	public class BPD_CreateAFPropertyTransaction : BPTreeTransactionBase
	{
		private object fValue;
		private string fName = "";
		private BPObject fParent = null;
		private TypeCode fTypeCode = TypeCode.String;
		private BPD_AFProperty fNewProperty = null;
		private bool fSearchFields = false;
		private bool fBatch = false;
		private string fid = null;

		#region Constructors
		
		public BPD_CreateAFPropertyTransaction(string CmdName, BPMNTree itsTree,
			string itsName, BPObject itsParent, TypeCode itsTypeCode, object itsValue,
			bool itsSearchFlag, bool itsBatchFlag, object itsContext)
			: base(CmdName, itsTree, itsContext)
		{
			fName = itsName;
			fParent = itsParent;
			fTree = itsTree;
			fTypeCode = itsTypeCode;
			fValue = itsValue;
			fSearchFields = itsSearchFlag;
			fBatch = itsBatchFlag;
		}
		
		public BPD_CreateAFPropertyTransaction(string CmdName, BPMNTree itsTree,
			string itsName, BPObject itsParent, TypeCode itsTypeCode, object itsValue,
			bool itsSearchFlag, bool itsBatchFlag, object itsContext, string id)
			: base(CmdName, itsTree, itsContext)
		{
			fName = itsName;
			fParent = itsParent;
			fTree = itsTree;
			fTypeCode = itsTypeCode;
			fValue = itsValue;
			fSearchFields = itsSearchFlag;
			fBatch = itsBatchFlag;
			fid = id;
		}

		#endregion -- END

		/// <summary>
		/// Unlike the association, the tree, parent, name, value and type are applied on every run,
		/// so a redo restores the values captured at construction; the tree is marked dirty each
		/// time.
		/// </summary>
		public override bool Execute()
		{
			if (fNewProperty == null)
			{
				fNewProperty = new BPD_AFProperty();
				if (fid == null)
					fNewProperty.ID = fNewProperty.UniqueID();
				else
					fNewProperty.ID = fid;
			}

			fNewProperty.Tree = fTree;
			fNewProperty.SetParentEx(fParent);
			if (fName != "")
				fNewProperty.Name = fName;
			fNewProperty.Value = fValue;
			fNewProperty.Type = fTypeCode;

			fTree.EnqueueAddition(fNewProperty);
			TargetObject = fNewProperty; 
			fTree.Dirty = true;

			return base.Execute();
		}

		/// <summary>
		/// Like the association undo, this needs a prior Execute; it also marks the tree dirty.
		/// </summary>
		public override bool Unexecute()
		{
			fNewProperty.DetachFromParent();
			fTree.EnqueueRemoval(fNewProperty);
			fTree.Dirty = true;

			return base.Unexecute();
		}
	}

}
