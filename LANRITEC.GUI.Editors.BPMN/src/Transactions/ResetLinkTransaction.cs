/*
 * Undoable command that resets a connection's ports and route to automatic layout. Execute records
 * the link's sides, port indexes, auto-layout flags and persistence, then calls ResetToAutoLayout.
 * Unexecute writes those values back, then re-adjusts the ports and refreshes the shape. Do runs
 * the command through DiagramEditorCommandWrapper.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Workbench;
using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
	internal class ResetLinkTransaction : CommandBase
	{
		protected DiagramEditor editor = null;

		/// <summary>
		/// These fields hold -1 and the defaults below until SaveState runs.
		/// </summary>
		private int prev_sourceSide = -1;
		private int prev_sourcePortIndex = -1;
		private int prev_targetSide = -1;
		private int prev_targetPortIndex = -1;
		private bool prev_sourceAutoLayout = true;
		private bool prev_targetAutoLayout = true;
		private string prev_persistence = string.Empty;
		private ConnectionDeDa linkAdapter = null;

		public ResetLinkTransaction(DiagramEditor editor, ConnectionDeDa linkAdapter) : base("reset link transaction")
		{
			this.editor = editor;
			this.linkAdapter = linkAdapter;
		}

		public DiagramEditor DiagramEditor
		{
			get{return this.editor;}
		}
		
		protected virtual void SaveState()
		{
			//Because AdjustPorts is called when a shape moves (which in turn is triggered when a shape
			//is disconnected from a connection), the only way to determine the 'old' side values is to
			//let AdjustPorts to another adjustment, followed by the values that are obtained.
			this.linkAdapter.UpdateLinkPorts();
			this.prev_sourceSide = this.linkAdapter.SourceSide;
			this.prev_sourcePortIndex = this.linkAdapter.SourcePortIndex;
			this.prev_sourceAutoLayout = this.linkAdapter.AutoLayoutSource;
			this.prev_targetSide = this.linkAdapter.TargetSide;
			this.prev_targetPortIndex = this.linkAdapter.TargetPortIndex;
			this.prev_targetAutoLayout = this.linkAdapter.AutoLayoutTarget;
			this.prev_persistence = linkAdapter.Persistence;
		}
		
		protected virtual void RestoreState()
		{
			this.linkAdapter.SourceSide = this.prev_sourceSide ;
			this.linkAdapter.SourcePortIndex = this.prev_sourcePortIndex;
			this.linkAdapter.AutoLayoutSource = this.prev_sourceAutoLayout;
			this.linkAdapter.TargetSide = this.prev_targetSide;
			this.linkAdapter.TargetPortIndex= this.prev_targetPortIndex;
			this.linkAdapter.AutoLayoutTarget = this.prev_targetAutoLayout;
			this.linkAdapter.Persistence = prev_persistence;
		}

		public override bool Execute()
		{
			this.SaveState();
			this.linkAdapter.ResetToAutoLayout();
			return base.Execute();
		}
		
		public override bool Unexecute()
		{
			// The saved values are applied before AdjustPorts and UpdateShape, so the adjustment
			// and redraw start from them.
			this.RestoreState();
			
			this.linkAdapter.AdjustPorts();
			this.linkAdapter.UpdateShape();

			return base.Unexecute();
		}
		public override bool Do()
		{
			// Hands this command to a DiagramEditorCommandWrapper for the editor and returns the
			// wrapper's result.
			DiagramEditorCommandWrapper wrapper = new DiagramEditorCommandWrapper(this.editor, this);
			return wrapper.Do();
		}
	}
}
