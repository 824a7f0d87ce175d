using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A model error event delegate.
    /// </summary>
    public delegate void BPErrorEventHandler(BPErrorEventArgs e);
}
