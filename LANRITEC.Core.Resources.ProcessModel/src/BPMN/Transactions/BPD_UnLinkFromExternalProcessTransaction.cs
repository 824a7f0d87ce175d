namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

	/// <summary>
	/// Transaction representing unlinking of an independent SubProcess from an external
	/// Process
	/// </summary>
	public class BPD_UnLinkFromExternalProcessTransaction : BPTreeTransactionBase
	{
		// subprocess to unlink from process diagram file
		private BPD_SubProcess			subProcess	= null;
		// original diagram, to be restored upon undo
		private BPD_Diagram	oldDiagram	= null;
		// an old type to restore
        private BPD_SubProcess.SubProcessTypes     oldType     = BPD_SubProcess.SubProcessTypes.Independent;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="CmdName">Command name</param>
		/// <param name="itsTree">The tree that's the target</param>
		/// <param name="itsSubProcess">SubProcess</param>
		/// <param name="itsContext">Context</param>
		public BPD_UnLinkFromExternalProcessTransaction(string CmdName, BPMNTree itsTree, BPD_SubProcess itsSubProcess, object itsContext)
			: base(CmdName, itsTree, itsContext)
		{
			// Reading DiagramRef here can rename the sub-process when the link does not resolve.
			fTree			= itsTree;
			subProcess		= itsSubProcess;
			oldType			= subProcess.SubProcessType;
			oldDiagram		= subProcess.DiagramRef;
		}

		/// <summary>
		/// Execution step
		/// </summary>
		/// <returns>OK</returns>
		public override bool Execute()
		{
			// de-link
            oldType = subProcess.SubProcessType;
            // Captured again on every Execute, so a redo after an undo saves the state as it is at
            // that time.
            oldDiagram = subProcess.DiagramRef;
			subProcess.SubProcessType	= BPD_SubProcess.SubProcessTypes.Embedded;
			subProcess.DiagramRef		= null;
            // Setting DiagramRef to null leaves the ID. Clearing the ID as well stops the getter
            // from resolving the link again.
            subProcess.DiagramRefID = null;

			// we've changed the subprocess
			fTree.EnqueueModification(subProcess);

			// and send the events
			fTree.FireUnlinkEvent(subProcess, oldDiagram);

			return base.Execute();
		}

		/// <summary>
		/// Reversal step
		/// </summary>
		/// <returns>OK</returns>
		public override bool Unexecute()
		{
			// Undo restores only when a diagram was captured. Otherwise the sub-process stays
			// Embedded. Setting DiagramRef also restores DiagramRefID.
			if (oldDiagram != null)
			{
                subProcess.SubProcessType = oldType;
                subProcess.DiagramRef = oldDiagram;
				fTree.FireLinkEvent(subProcess, oldDiagram);

				// and notify modified
				fTree.EnqueueModification(subProcess);
			}
			return base.Unexecute();
		}
	}
}
