using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A model adding event delegate.
    /// </summary>
    public delegate void BPAddEventHandler(BPEventArgs e);

}
