namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the event object.
	/// </para>
	/// </summary>
	public interface IEventObjectAttr
	{
		/// <summary>
		/// EventType is read-only, fixed for the event.
		/// </summary>
		BPD_Event.EventKind EventType{get;}
	}
}
