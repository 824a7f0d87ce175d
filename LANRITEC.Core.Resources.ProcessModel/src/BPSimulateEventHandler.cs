using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A model simulation event delegate.
    /// </summary>
    public delegate void BPSimulateEventHandler(BPEventArgs e);
}
