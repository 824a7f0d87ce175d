using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A model link event delegate.
    /// </summary>
    public delegate void BPLinkEventHandler(BPLinkEventArgs e);

}
