using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A model token steering event delegate.
    /// </summary>
    public delegate void BPTokenSteeringEventHandler(BPEventArgs e);

}
