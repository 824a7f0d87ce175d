using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// A model walk event delegate.
	/// </summary>
    public delegate void BPWalkEventHandler(BPWalkEventArgs e);
}
