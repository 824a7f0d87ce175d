namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the XOR gateway object.
	/// </para>
	/// </summary>
	public interface IXORGatewayObjectAttr
	{
		/// <summary>
		/// XORType uses the driver kind nested in BPD_XOR; MarkerVisible controls display only.
		/// </summary>
		BPD_XOR.GatewayDriverKind XORType{get;set;}
		bool MarkerVisible{get;set;}
		BPD_GateCollection Gates {get;}
		/// <summary>
		/// DefaultGate is settable separately from the gate collection.
		/// </summary>
		BPD_Gate DefaultGate{get;set;}
	}
}
