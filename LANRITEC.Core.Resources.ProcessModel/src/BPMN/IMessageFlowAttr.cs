namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
	
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the Message Flow object.
	/// </para>
	/// </summary>
	public interface IMessageFlowAttr
	{
		/// <summary>
		/// The only attribute is the message carried.
		/// </summary>
		BPD_Message Message{get;set;}
	}
}
