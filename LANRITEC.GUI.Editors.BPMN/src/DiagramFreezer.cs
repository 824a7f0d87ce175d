/*
 * Wraps a diagram control's BeginUpdate and EndUpdate pair in an IDisposable, so a using block
 * suspends updates for its duration. The constructor calls BeginUpdate immediately and Dispose
 * calls EndUpdate with bPerformUpdate; a null control makes both calls no-ops.
 */
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;

using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.FlatModel;

namespace LANRITEC.GUI.Editors.BPMN
{
    /// <summary>
    /// Suspends updates of a diagram control until disposed.
    /// </summary>
    public class DiagramFreezer : System.IDisposable
    {
        DiagramControlBPMN control = null;

        UpdateType updateType = UpdateType.HorzLink;
        /// <summary>
        /// Passed to EndUpdate on dispose; callers can change it inside the using block before the
        /// freezer is disposed.
        /// </summary>
        public bool bPerformUpdate = true;
        /// <summary>
        /// Reads editor.DiagramControl directly, so a null editor throws here instead of reaching
        /// the null-control check.
        /// </summary>
        public DiagramFreezer(DiagramEditor editor):this(editor.DiagramControl)
        {
        }
        public DiagramFreezer(DiagramEditor editor, UpdateType updateType):this(editor.DiagramControl, updateType)
        {
        }
        public DiagramFreezer(DiagramControlBPMN control):this(control, UpdateType.HorzLink)
        {
        }
        public DiagramFreezer(DiagramControlBPMN control, UpdateType updateType)
        {
            this.control = control;
            this.updateType = updateType;

            DoFreeze();
        }

        private void DoFreeze()
        {
            if (this.control != null)
                this.control.BeginUpdate();
        }

        private void UnFreeze()
        {
            if (this.control != null)
                this.control.EndUpdate(this.bPerformUpdate);
        }


        #region IDisposable Members

        /// <summary>
        /// Each Dispose call issues another EndUpdate, so dispose once per instance to keep begin
        /// and end calls paired.
        /// </summary>
        public void Dispose()
        {
            UnFreeze();
        }

        #endregion
    }
}
