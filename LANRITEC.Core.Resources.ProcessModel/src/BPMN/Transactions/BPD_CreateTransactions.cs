using System;
using System.Globalization;
using System.Resources;
using System.Threading;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	/// <summary>
	///		<p>Transaction for creating a new property in the current process tree.
	///		Method <see cref="Execute"/> creates one property object with the given name, type
	///		and value, binds it to the tree and to its parent, and marks the tree dirty.</p>
	///		<p>Method <see cref="Unexecute"/> detaches the property from its parent and
	///		enqueues its removal from the tree.</p>
	/// </summary>
	public class BPD_CreatePropertyTransaction : BPTreeTransactionBase
	{
		private object fValue;
		private string fName					= "";
		private BPObject fParent = null;
		private TypeCode fTypeCode				= TypeCode.String;
		private BPD_Property fNewProperty		= null;
		private string fid						= null;

		public BPD_CreatePropertyTransaction( string CmdName, BPMNTree itsTree, string itsName, 
			BPObject itsParent, TypeCode itsTypeCode, object itsValue, object itsContext ) : base( CmdName, itsTree, itsContext )
		{
			fName		= itsName;
			fParent		= itsParent;
			fTree		= itsTree;
			fTypeCode	= itsTypeCode;
			fValue		= itsValue;
		}

		public BPD_CreatePropertyTransaction( string CmdName, BPMNTree itsTree, 
			string itsName, BPObject itsParent, 
			TypeCode itsTypeCode, object itsValue, 
			object itsContext, string id ) : base( CmdName, itsTree, itsContext )
		{
			fName		= itsName;
			fParent		= itsParent;
			fTree		= itsTree;
			fTypeCode	= itsTypeCode;
			fValue		= itsValue;
			fid			= id;
		}
		/// <summary>
		/// <p>Creates the property object <see cref="fNewProperty"/> (once), using the given ID or a
		/// new unique ID, binds it to the tree and to <see cref="fParent"/>, sets its name, value and type,
		/// enqueues its addition and marks the tree dirty.</p>
		/// </summary>
		public override bool Execute()
		{
			// The object is built only on the first Execute. A redo after Unexecute reuses the
			// same instance and ID, so anything that recorded the ID still finds it.
			if ( fNewProperty == null )
			{
				fNewProperty = new BPD_Property();
				// A null id takes a fresh unique ID. Any other value, including an empty string,
				// is used as the ID unchanged.
				if ( fid == null )
					fNewProperty.ID =  fNewProperty.UniqueID();
				else
					fNewProperty.ID =  fid;
			}
			// Tree and parent are applied again on every Execute because Unexecute detached the
			// property from its parent.
			fNewProperty.Tree = fTree;
			fNewProperty.SetParentEx( fParent );
			// Only an empty string skips the assignment. A null name is not equal to "" and is
			// assigned.
			if (fName != "") fNewProperty.Name = fName;
			fNewProperty.Value = fValue;
			fNewProperty.Type = fTypeCode;
			fTree.EnqueueAddition( fNewProperty );
			TargetObject = fNewProperty;
			fTree.Dirty = true;
			return base.Execute();
		}
		/// <summary>
		/// <p>Detaches the property object from its parent, enqueues its removal
		/// and marks the tree dirty.</p>
		/// </summary>
		public override bool Unexecute()
		{
			// Execute must have run first, because fNewProperty is null until then.
			fNewProperty.DetachFromParent();
			fTree.EnqueueRemoval( fNewProperty );
			fTree.Dirty = true;
			return base.Unexecute();
		}
	}

	/// <summary>
	///		<p>Transaction for creating a new sub-process in the current process tree.
	///		Method <see cref="Execute"/> creates the sub-process object bound to the
	///		tree and to the parent object <see cref="fParent"/>.</p>
	/// </summary>
	public class BPD_CreateSubProcessTransaction : BPTreeTransactionBase
	{
		private BPD_SubProcess	fSubProcess	= null;
		private BPObject		fParent		= null;
		private string			fName		= null;
		private string			fid			= null;

		public BPD_CreateSubProcessTransaction( string CmdName, BPMNTree itsTree,
												BPObject itsParent, string itsName,
												object itsContext ) : base( CmdName, itsTree, itsContext )
		{
			fName = itsName;
			fParent = itsParent;
			fTree = itsTree;
		}

		public BPD_CreateSubProcessTransaction( string CmdName, BPMNTree itsTree,
			BPObject itsParent, string itsName,
			object itsContext, string id ) : base( CmdName, itsTree, itsContext )
		{
			fName = itsName;
			fParent = itsParent;
			fTree = itsTree;
			fid = id;
		}
		/// <summary>
		///		<p>Creates the sub-process object <see cref="fSubProcess"/> (once), using the given ID or
		///		a new unique ID, binds it to the tree and to <see cref="fParent"/>, sets its name
		///		and enqueues its addition.</p>
		/// </summary>
		public override bool Execute()
		{
			// The sub-process is created once and reused on redo, so its ID stays the same across
			// undo and redo.
			if ( fSubProcess == null )
			{
				fSubProcess = new BPD_SubProcess();
				if ( fid == null )
					fSubProcess.ID = fSubProcess.UniqueID();
				else
					fSubProcess.ID = fid;
			}
			fSubProcess.Tree = fTree;
			fSubProcess.SetParentEx( fParent );
			// An empty name leaves Name as the sub-process already has it. A null name is
			// assigned.
			if ( fName != "" )
				fSubProcess.Name = fName;
			fSubProcess.Parent = fParent;
			TargetObject = fSubProcess;
			fTree.EnqueueAddition( fSubProcess );
			return base.Execute();
		}
		/// <summary>
		///		<p>Detaches the sub-process object from its parent and enqueues its removal.</p>
		/// </summary>
		public override bool Unexecute()
		{
			fSubProcess.DetachFromParent();
			fTree.EnqueueRemoval( fSubProcess );
			return base.Unexecute();
		}
	}

	/// <summary>
	///		<p>Transaction for creating a new intermediate event with a link trigger in the current
	///		process tree. Method <see cref="Execute"/> creates the event and its link trigger,
	///		binds them to the tree and to the parent object <see cref="fParent"/>.</p>
	///		<p>Method <see cref="Unexecute"/> detaches the event from its parent and
	///		enqueues its removal.</p>
	/// </summary>
	public class BPD_CreateLinkEventTransaction : BPTreeTransactionBase
	{
		private BPObject fParent = null;
		private string fName = "";
		private BPD_IntermediateEvent fEvent = null;
		private string fid = null;

		public BPD_CreateLinkEventTransaction( string CmdName, BPMNTree itsTree,
											   BPObject itsParent, string itsName,
											   object itsContext ) : base( CmdName, itsTree, itsContext )
		{
			fParent = itsParent;
			fName = itsName;
			fTree = itsTree;
		}

		public BPD_CreateLinkEventTransaction( string CmdName, BPMNTree itsTree,
								   BPObject itsParent, string itsName,
								   object itsContext, string id ) : base( CmdName, itsTree, itsContext )
		{
			fParent = itsParent;
			fName = itsName;
			fTree = itsTree;
			fid = id;
		}

		public override bool Execute()
		{
			// The event and its link trigger are created together only on the first Execute. A
			// redo re-binds and re-queues only the event, and the trigger stays its child.
			if ( fEvent == null )
			{
				// Built with the tree, which its link trigger takes over when it is attached below.
				fEvent = new BPD_IntermediateEvent( fTree as BPMNTree, "" );
				if ( fid == null )
					fEvent.ID = fEvent.UniqueID();
				else
					fEvent.ID = fid;

				// The trigger is created with empty strings for the two text arguments.
				BPD_EventTrigger tmpTrigger = fEvent.CreateTrigger(BPD_EventTrigger.BPD_Triggers.Link, "", "");
				// If CreateTrigger returns null, the event has no trigger and no trigger addition
				// is queued.
				if (tmpTrigger != null)
				{
					// A given id names the event; the trigger gets its own unique ID.
					tmpTrigger.ID = tmpTrigger.UniqueID();
					tmpTrigger.SetParentEx(fEvent);
					tmpTrigger.Tree = fTree;
					tmpTrigger.OnCollect();
					fTree.EnqueueAddition(tmpTrigger);
				}
			}
			fEvent.SetParentEx( fParent );
			if (fName != "") fEvent.Name = fName;
			fEvent.Tree = fTree;

			TargetObject = fEvent;
			fTree.EnqueueAddition( fEvent );
			return base.Execute();
		}

		public override bool Unexecute()
		{
			// Only the event is queued for removal. Its trigger is not detached from the event.
			fEvent.DetachFromParent();
			fTree.EnqueueRemoval( fEvent );
			return base.Unexecute();
		}
	}
	
	/// <summary>
	///		<p>Transaction for creating a new intermediate event in the current process tree.
	///		Method <see cref="Execute"/> creates the event, binds it to the tree and to the
	///		parent object <see cref="fParent"/>, sets its name and enqueues its addition.</p>
	///		<p>Method <see cref="Unexecute"/> detaches the event from its parent and
	///		enqueues its removal.</p>
	/// </summary>
	public class BPD_CreateIntermediateEventTransaction : BPTreeTransactionBase
	{
		private BPObject fParent = null;
		private string fName = "";
		private BPD_IntermediateEvent fEvent = null;
		private string fid = null;

		public BPD_CreateIntermediateEventTransaction( string CmdName, BPMNTree itsTree,
													   BPObject itsParent, string itsName,
													   object itsContext ) : base( CmdName, itsTree, itsContext )
		{
			fParent = itsParent;
			fName = itsName;
			fTree = itsTree;
		}

		public BPD_CreateIntermediateEventTransaction( string CmdName, BPMNTree itsTree,
													   BPObject itsParent, string itsName,
													   object itsContext, string id ) : base( CmdName, itsTree, itsContext )
		{
			fParent = itsParent;
			fName = itsName;
			fTree = itsTree;
			fid = id;
		}

		public override bool Execute()
		{
			if ( fEvent == null )
			{
				fEvent = new BPD_IntermediateEvent();
				if ( fid == null )
					fEvent.ID = fEvent.UniqueID();
				else
					fEvent.ID = fid;
			}
			fEvent.SetParentEx( fParent );
			if (fName != "") fEvent.Name = fName;
			fEvent.Tree = fTree;

			TargetObject = fEvent;
			fTree.EnqueueAddition( fEvent );
			return base.Execute();
		}

		public override bool Unexecute()
		{
			fEvent.DetachFromParent();
			fTree.EnqueueRemoval( fEvent );
			return base.Unexecute();
		}
	}
	
	/// <summary>
	///		<p>Transaction for creating a new gate of a gateway in the current process tree.
	///		Method <see cref="Execute"/> creates the gate, binds it to the parent object
	///		<see cref="fParent"/>, sets its name and enqueues its addition.</p>
	///		<p>Method <see cref="Unexecute"/> detaches the gate from its parent and
	///		enqueues its removal.</p>
	/// </summary>
	public class BPD_CreateGateTransaction : BPTreeTransactionBase
	{
		private string			fName;
		private BPObject		fParent	= null;
		private BPD_Gate		fGate	= null;
		private string			fid		= null;

		public BPD_CreateGateTransaction( string CmdName, BPMNTree itsTree, 
			BPObject itsParent, string itsName,
			object itsContext ) : base( CmdName, itsTree, itsContext )
		{
			fName	= itsName;
			fParent	= itsParent;
			fTree	= itsTree;
		}

		public BPD_CreateGateTransaction( string CmdName, BPMNTree itsTree, 
			BPObject itsParent, string itsName,
			object itsContext, string id ) : base( CmdName, itsTree, itsContext )
		{
			fName	= itsName;
			fParent	= itsParent;
			fTree	= itsTree;
			fid		= id;
		}

		public override bool Execute()
		{
			if ( fGate == null )
			{
				// The tree is passed to the gate constructor, so Execute does not assign Tree as
				// the other transactions do.
				fGate = new BPD_Gate( fTree as BPMNTree, "" );
				if ( fid == null )
					fGate.ID =  fGate.UniqueID();
				else
					fGate.ID =  fid;
			}
			fGate.SetParentEx( fParent );
			if (fName != "") fGate.Name = fName;

			TargetObject = fGate;
			fTree.EnqueueAddition( fGate );
			return base.Execute();
		}

		public override bool Unexecute()
		{
			fGate.DetachFromParent();
			fTree.EnqueueRemoval( fGate );
			return base.Unexecute();
		}
	}
	
	/// <summary>
	///		<p>Transaction for creating a process diagram together with its main pool.
	///		Method <see cref="Execute"/> creates the diagram with the given ID (or a new unique ID),
	///		description, author, current culture as language and version "1", binds it to the
	///		parent object, then creates the main pool inside the diagram.</p>
	///		<p>Method <see cref="Unexecute"/> removes the pool and the diagram again.</p>
	/// </summary>
	public class BPD_CreateDiagramTransaction : BPTreeTransactionBase
	{
		private string					fAuthor;
		private string					fDescription;
		private string					fName;
		private string					itsid;
		private BPD_Diagram				fNewDiagram	= null;
		private BPMNTree				fBPNTree	= null;
		private bool boundaryVisible				= false;
		private BPD_Pool			fPool = null;
		private BPObject				fParent = null;
		
		public BPD_CreateDiagramTransaction( string CmdName, BPMNTree itsTree, 
											 BPObject itsParent, string itsName,
											 string itsAuthor, string itsDescription,
											 bool BoundaryVisible, object itsContext ) : base( CmdName, itsTree, itsContext )
		{
			fBPNTree		= itsTree;
			fAuthor			= itsAuthor;
			boundaryVisible	= BoundaryVisible;
			fDescription	= itsDescription;
			fPool			= null;
			fParent			= itsParent;
			fName			= itsName;
			itsid			= null;
		}

		public BPD_CreateDiagramTransaction( string CmdName, BPMNTree itsTree, 
			BPObject itsParent, string itsName, string itsID,
			string itsAuthor, string itsDescription,
			bool BoundaryVisible, object itsContext ) : base( CmdName, itsTree, itsContext )		
		{
			fBPNTree		= itsTree;
			fAuthor			= itsAuthor;
			boundaryVisible	= BoundaryVisible;
			fDescription	= itsDescription;
			fPool			= null;
			fParent			= itsParent;
			fName			= itsName;
			itsid			= itsID;
		}

		public override bool Execute()
		{
			// The object and its ID are assigned only on the first Execute and kept across redo,
			// so the ID stays the same.
			if ( fNewDiagram == null )
			{
				fNewDiagram = new BPD_Diagram( fBPNTree, "" );

				// Unlike the other transactions, an empty ID counts as absent here.
				if ( itsid != null && itsid.Length > 0 )
					fNewDiagram.ID = itsid;
				else
					fNewDiagram.ID = fNewDiagram.UniqueID();
			}

			TargetObject = fNewDiagram;
			fNewDiagram.Description = fDescription;
			// Language is the name of the executing thread's culture at the time of each Execute,
			// for example "en-US".
			CultureInfo currentMSG = Thread.CurrentThread.CurrentCulture;
			fNewDiagram.Language = currentMSG.Name;
			fNewDiagram.Version = "1";
			fNewDiagram.Author = fAuthor;
			fNewDiagram.DocumentSettings = "";
			// The diagram is bound and queued before the pool, which is parented to it below.
			fNewDiagram.SetParentEx( fParent );
			if ( fName != "" )
				fNewDiagram.Name = fName;
			fTree.EnqueueAddition( fNewDiagram );

			// The pool is created once with a unique ID of its own. No caller-supplied ID applies
			// to it.
			if ( fPool == null )
			{
				fPool = new BPD_Pool( fBPNTree, "" );
				fPool.ID = fPool.UniqueID();
			}
			fPool.SetParentEx( fNewDiagram );
			// The name is looked up again on every Execute through ResourceManager.GetString,
			// which uses the current UI culture. A missing key yields null.
			fPool.Name = ((ResourceManager)ProcessModelPlugin.Message).GetString( "Default.MainPool.Name" );

			fPool.BoundaryVisible = boundaryVisible;
			fTree.EnqueueAddition( fPool );
			return base.Execute();
		}

		public override bool Unexecute()
		{
			// Undo runs in reverse order. The pool is taken out of the diagram's Pools and queued
			// for removal before the diagram itself.
			if ( fPool != null )
			{
				fNewDiagram.Pools.Remove( fPool );
				fPool.DetachFromParent();
				fTree.EnqueueRemoval( fPool );
			}
			fNewDiagram.DetachFromParent();
			fTree.EnqueueRemoval( fNewDiagram );
			return base.Unexecute();
		}
	}

}
