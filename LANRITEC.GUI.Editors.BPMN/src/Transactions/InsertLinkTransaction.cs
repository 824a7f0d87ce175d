/*
 * Wraps a BPMN insert command so that, once it has created a link, the link's drawing adapter gets
 * the requested source and target sides and port indices. Execute runs the inner command first,
 * then applies the ports; Unexecute only undoes the inner command. Do passes this command to a
 * DiagramEditorCommandWrapper bound to the editor.
 */
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
	/// <summary>
	/// Inserts a link and attaches its ends to the given sides and ports.
	/// </summary>
	public class InsertLinkTransaction	: CommandBase
	{
		protected DiagramEditor editor = null;
		protected BPTreeTransactionBase insertCmd = null;
		/// <summary>
		/// The four side and port values start at -1 and are copied unchanged onto the adapter.
		/// </summary>
		private int sourceSide = -1;
		private int sourcePortIndex = -1;
		private int targetSide = -1;
		private int targetPortIndex = -1;

        /// <summary>
        /// Create new InsertLinkTransaction instance
        /// </summary>
		public InsertLinkTransaction(DiagramEditor editor, BPTreeTransactionBase cmd,
			int sourceSide, int sourcePortIndex, int targetSide, int targetPortIndex) : base("insert exact link")
		{			
			this.editor = editor;
			this.insertCmd = cmd;
			this.sourceSide = sourceSide;
			this.sourcePortIndex = sourcePortIndex;
			this.targetSide = targetSide;
			this.targetPortIndex = targetPortIndex;
		}

        /// <summary>
        /// Return current DiagramEditor
        /// </summary>
        public DiagramEditor DiagramEditor
        {
            get { return editor; }
        }

		#region main functions used by EXECUTE

		protected virtual void ApplyExactLink()
		{
			BPObject link = null;

			// The link comes from a different property depending on the concrete transaction type;
			// if no type matches, link stays null.
			if((insertCmd is BPD_CreateSequenceFlowTransaction) || (insertCmd is BPD_CreateMessageFlowTransaction) || (insertCmd is BPD_CreateAssociationTransaction))
				link = insertCmd.TargetObject;

			if(insertCmd is BPD_CreateCompensationAssociationTransaction)
				link = (insertCmd as BPD_CreateCompensationAssociationTransaction).Association;

			if(insertCmd is BPD_CreateExceptionFlowTransaction)
				link = (insertCmd as BPD_CreateExceptionFlowTransaction).SequenceFlow;

			// If the adapter is not a ConnectionDeDa, the cast yields null and no ports are
			// applied.
			ConnectionDeDa da = editor.GetDrawingAdapter(link) as ConnectionDeDa;			

			if(da != null)
			{
				da.SourceSide = this.sourceSide;
				da.SourcePortIndex = this.sourcePortIndex;
				da.TargetSide = this.targetSide;
				da.TargetPortIndex = this.targetPortIndex;																			
				// All four values are set before AdjustPorts, so it works with the complete set.
				da.AdjustPorts();				
			}					
					
		}

		#endregion

		#region ICommand

		public override bool Execute()
		{			
			// The inner command runs first, so the link already exists when ApplyExactLink looks
			// up its adapter.
			this.insertCmd.Execute();
				
			ApplyExactLink();

			return base.Execute();
		}

		public override bool Unexecute()
		{			
			// Only the inner command is undone; the port settings have no separate undo step.
			this.insertCmd.Unexecute();

			return base.Unexecute();			
		}
		#endregion

        #region ICommand Members

        public override bool Do()
        {
            DiagramEditorCommandWrapper cmd = new DiagramEditorCommandWrapper(this.editor, this);
            return cmd.Do();            
        }

        #endregion
    }
}
