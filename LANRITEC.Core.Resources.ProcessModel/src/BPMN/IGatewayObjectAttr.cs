namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;	

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the gateway object.
	/// </para>
	/// </summary>
	public interface IGatewayObjectAttr
	{
		/// <summary>
		/// GatewayType is read-only, fixed for the gateway.
		/// </summary>
		BPD_Gateway.GatewayKind GatewayType {get;}
	}
}
