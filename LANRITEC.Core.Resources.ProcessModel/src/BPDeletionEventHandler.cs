using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// A model deleting event delegate.
	/// </summary>
    public delegate void BPDeletionEventHandler(BPDeletionEventArgs e);
}
