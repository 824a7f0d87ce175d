/*
 * Wraps a tree transaction as a command whose name is taken from it, forwarding Execute and
 * Unexecute and then running a connection-location step on a flow object. The editor, the source
 * object and the wrapped command are all kept for the command's lifetime. Only after the wrapped
 * call succeeds does the extra step run.
 */
#region Using



using LANRITEC.Core.Runtime.Command;


using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

#endregion Using

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
    /// <summary>
    /// Wraps a tree transaction and runs a connection step after Execute and after Unexecute.
    /// </summary>
    public class CopyLinksLocationTransactionWrapper : CommandBase
    {
        private BPTreeTransactionBase wrappedCommand = null;
        private DiagramEditor diagramEditor = null;
        private BPD_Base source = null;

        /// <summary>
        /// The base name is read from cmdToWrap before any of the asserts below run.
        /// </summary>
        public CopyLinksLocationTransactionWrapper(IEditor editor, BPD_Base source, BPTreeTransactionBase cmdToWrap)
            : base(cmdToWrap.Name)
        {
            // Any IEditor that is not a DiagramEditor becomes null here, which the IsNotNull check
            // below then covers.
            this.diagramEditor = editor as DiagramEditor;
            this.source = source;
            this.wrappedCommand = cmdToWrap;

            Util.Assert.IsNotNull(wrappedCommand);
            Util.Assert.IsNotNull(source);
            Util.Assert.IsNotNull(diagramEditor);

        }

        protected void SaveConnectionLocation()
        {
            System.Collections.ArrayList out_links = source.GetSupplierList();

            foreach (object o in out_links)
            {
                // Entries that are not BPD_Connection are skipped.
                BPD_Connection link = o as BPD_Connection;
                if (link == null)
                    continue;
            }

            System.Collections.ArrayList in_links = source.GetTargetList();

            foreach (object o in out_links)
            {
                BPD_Connection link = o as BPD_Connection;
                if (link == null)
                    continue;
            }

        }

        protected void SetConnectionLocation(BPD_Base flowObject)
        {
            // A null flow object ends the step at once; this happens when the wrapped command's
            // TargetObject is not a BPD_Base.
            if (flowObject == null)
                return;
        }

        #region ICommand Members

        public override bool Execute()
        {
            // The connection step runs only when the wrapped command succeeds; a failure is passed
            // on unchanged.
            if (!wrappedCommand.Execute())
                return false;

            SetConnectionLocation(wrappedCommand.TargetObject as BPD_Base);
            return true;
        }
        public override bool Unexecute()
        {
            // A failed undo is returned unchanged and the connection step is skipped.
            if (!wrappedCommand.Unexecute())
                return false;

            // On undo the step targets the original source, not the wrapped command's target.
            SetConnectionLocation(source);

            return true;
        }
        #endregion ICommand Members
    }
}
