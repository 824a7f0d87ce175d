namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the AND gateway object.
	/// </para>
	/// </summary>
	public interface IANDGatewayObjectAttr
	{
		/// <summary>
		/// Gates has only a getter; gates are changed through the collection, not by replacing it.
		/// </summary>
		BPD_GateCollection Gates {get;}
	}
}
