using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// A model animation event delegate.
	/// </summary>
    public delegate void BPAnimateEventHandler(BPEventArgs e);
}
