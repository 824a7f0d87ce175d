using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// A model projection event delegate.
	/// </summary>
    public delegate void BPProjectEventHandler(BPProjectEventArgs e);
}
