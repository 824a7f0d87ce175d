using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A model calculating event delegate.
    /// </summary>
    public delegate void BPCalculateEventHandler(BPEventArgs e);
}
