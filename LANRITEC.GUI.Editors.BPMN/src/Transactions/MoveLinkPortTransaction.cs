/*
 * Moves both ends of a diagram link to new sides and port indexes as an undoable command. The new
 * values come in through the constructor. Execute first takes a snapshot of the link adapter's
 * current ports, auto-layout flags and Persistence, then writes the new values, and then has the
 * adapter adjust its ports and redraw. Unexecute writes the snapshot back and runs the same adjust
 * and redraw steps. Do passes the command to a DiagramEditorCommandWrapper.
 */
using System;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
    public class MoveLinkPortTransaction : CommandBase
    {
        #region Private Members
        protected DiagramEditor editor = null;

        private int sourceSide = -1;
        private int sourcePortIndex = -1;
        private int targetSide = -1;
        private int targetPortIndex = -1;
        private bool sourceAutoLayout = true;
        private bool targetAutoLayout = true;

        /// <summary>
        /// This snapshot shows the link as it was before the latest Execute. It is refilled on
        /// every Execute, so an undo after a redo returns to the state that the redo started from.
        /// </summary>
        private int prev_sourceSide = -1;
        private int prev_sourcePortIndex = -1;
        private int prev_targetSide = -1;
        private int prev_targetPortIndex = -1;
        private bool prev_sourceAutoLayout = true;
        private bool prev_targetAutoLayout = true;
        /// <summary>
        /// ApplyNewPorts saves and restores Persistence but never sets it. Undo therefore puts back
        /// the value held before the move, whatever the later steps left in it.
        /// </summary>
        private String prev_persistence = String.Empty;
        private ConnectionDeDa linkAdapter = null;

        #endregion
        #region Constructors
        /// <summary>
        /// Side and port index values are handed to the adapter unchanged, and no range is checked
        /// here.
        /// </summary>
        public MoveLinkPortTransaction(DiagramEditor editor, int sourceSide, int sourcePortIndex, bool sourceAutoLayout,
            int targetSide, int targetPortIndex, bool targetAutoLayout, ConnectionDeDa linkAdapter)
            : base("move port link")
        {
            this.editor = editor;
            this.sourceSide = sourceSide;
            this.sourcePortIndex = sourcePortIndex;
            this.targetSide = targetSide;
            this.targetPortIndex = targetPortIndex;
            this.sourceAutoLayout = sourceAutoLayout;
            this.targetAutoLayout = targetAutoLayout;
            this.linkAdapter = linkAdapter;
        }
        #endregion
        #region Properties
        public DiagramEditor DiagramEditor
        {
            get { return editor; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// This must run before ApplyNewPorts. If the order were reversed, the snapshot would hold
        /// the new values and undo would change nothing.
        /// </summary>
        protected virtual void SaveState()
        {
            prev_sourceSide = linkAdapter.SourceSide;
            prev_sourcePortIndex = linkAdapter.SourcePortIndex;
            prev_targetSide = linkAdapter.TargetSide;
            prev_targetPortIndex = linkAdapter.TargetPortIndex;
            prev_sourceAutoLayout = linkAdapter.AutoLayoutSource;
            prev_targetAutoLayout = linkAdapter.AutoLayoutTarget;
            prev_persistence = linkAdapter.Persistence;
        }
        protected virtual void ApplyNewPorts()
        {
            linkAdapter.SourceSide = sourceSide;
            linkAdapter.SourcePortIndex = sourcePortIndex;
            linkAdapter.AutoLayoutSource = sourceAutoLayout;
            linkAdapter.TargetSide = targetSide;
            linkAdapter.TargetPortIndex = targetPortIndex;
            linkAdapter.AutoLayoutTarget = targetAutoLayout;
        }
        protected virtual void RestoreState()
        {
            linkAdapter.SourceSide = prev_sourceSide;
            linkAdapter.SourcePortIndex = prev_sourcePortIndex;
            linkAdapter.AutoLayoutSource = prev_sourceAutoLayout;
            linkAdapter.TargetSide = prev_targetSide;
            linkAdapter.TargetPortIndex = prev_targetPortIndex;
            linkAdapter.AutoLayoutTarget = prev_targetAutoLayout;
            linkAdapter.Persistence = prev_persistence;
        }
        #endregion

        #region ICommandTransaction Members

        public override bool Execute()
        {
            SaveState();
            ApplyNewPorts();
            // Adjusting and redrawing come after all six values are written, so both calls see
            // both ends already changed.
            linkAdapter.AdjustPorts();
            linkAdapter.UpdateShape();
            return base.Execute();
        }

        public override bool Unexecute()
        {
            RestoreState();
            linkAdapter.AdjustPorts();
            linkAdapter.UpdateShape();
        
            
            return base.Unexecute();
        }
        #endregion

        #region ICommandObservable Members

        public override bool Do()
        {
            return new DiagramEditorCommandWrapper(editor, this).Do();
            
        }

        #endregion

    }
}
