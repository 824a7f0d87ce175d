using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// A model modify event delegate.
	/// </summary>
    public delegate void BPModifyEventHandler(BPEventArgs e);
}
