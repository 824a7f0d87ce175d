using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A model node value copy event delegate.
    /// </summary>
    public delegate void BPCopyEventHandler(BPMoveEventArgs e);

}
