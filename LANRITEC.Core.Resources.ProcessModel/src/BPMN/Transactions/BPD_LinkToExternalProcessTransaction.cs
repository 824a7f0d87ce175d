/*
 * Links a sub-process to an external diagram as an undoable transaction, given either a diagram
 * object or an XPath string. Each constructor records the sub-process type and diagram ID at that
 * moment, and Unexecute restores those values. Only the diagram-object path fires link and unlink
 * events. If neither target is given, only the base Execute and Unexecute run.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_LinkToExternalProcessTransaction : BPTreeTransactionBase
	{
		public BPD_LinkToExternalProcessTransaction(string CmdName,BPMNTree itsTree,BPD_SubProcess itsSubProcess,BPD_Diagram itsDiagram,Object itsContext) :base(CmdName,itsTree,itsContext)
		{
			fTree=itsTree;
			subProcess=itsSubProcess;
			diagram=itsDiagram;
			// Reads from itsSubProcess at construction, so a null sub-process throws here, and
			// undo returns to the state at construction rather than at Execute.
			oldType=subProcess.SubProcessType;
			oldDiagramId=subProcess.DiagramRefID;
		}

		public BPD_LinkToExternalProcessTransaction(string CmdName,BPMNTree itsTree,BPD_SubProcess itsSubProcess,string diagramXPath,Object itsContext) :base(CmdName,itsTree,itsContext)
		{
			fTree=itsTree;
			subProcess=itsSubProcess;
			this.diagramXPath=diagramXPath;
			oldType=subProcess.SubProcessType;
			oldDiagramId=subProcess.DiagramRefID;
		}

		public override bool Execute()
		{
			if(diagram!=null)
			{
				subProcess.SubProcessType=BPD_SubProcess.SubProcessTypes.Independent;
				subProcess.DiagramRef=diagram;
				fTree.EnqueueModification(subProcess);
				fTree.FireLinkEvent(subProcess,diagram);
			}
			else if(!String.IsNullOrEmpty(diagramXPath))
			{
				subProcess.DiagramRef=null;
				subProcess.SubProcessType=BPD_SubProcess.SubProcessTypes.Independent;
				// The path itself is kept as the sub-process's diagram ID, with no diagram object
				// attached.
				subProcess.DiagramRefID=diagramXPath;
				fTree.EnqueueModification(subProcess);
			}
			return base.Execute();
		}

		public override bool Unexecute()
		{			
			if(diagram!=null)
			{
				// The unlink event is raised before the old type and ID are restored, while
				// DiagramRef still points to the linked diagram; the reference is then cleared so
				// the old ID is resolved again.
				fTree.FireUnlinkEvent(subProcess,subProcess.DiagramRef);
				subProcess.DiagramRef=null;
				subProcess.SubProcessType=oldType;
				subProcess.DiagramRefID=oldDiagramId;
				fTree.EnqueueModification(subProcess);
			}
			else if(!String.IsNullOrEmpty(diagramXPath))
			{
				subProcess.DiagramRef=null;
				subProcess.SubProcessType=oldType;
				subProcess.DiagramRefID=oldDiagramId;
				fTree.EnqueueModification(subProcess);
			}
			return base.Unexecute();
		}

		private BPD_SubProcess subProcess=null;
		private BPD_Diagram diagram=null;
		/// <summary>
		/// This initial value is overwritten by both constructors.
		/// </summary>
		private BPD_SubProcess.SubProcessTypes oldType=BPD_SubProcess.SubProcessTypes.Embedded;
		private string diagramXPath=null;
		private string oldDiagramId=null;
	}
}
