namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the OR gateway object.
	/// </para>
	/// </summary>
	public interface IORGatewayObjectAttr
	{
		/// <summary>
		/// DefaultGate is settable separately from the gate collection.
		/// </summary>
		BPD_GateCollection Gates {get;}
		BPD_Gate DefaultGate{get;set;}
	}
}
