using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A model move event delegate.
    /// </summary>
    public delegate void BPMoveEventHandler(BPMoveEventArgs e);

}
