namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
	
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the complex gateway object.
	/// </para>
	/// </summary>
	public interface IComplexGatewayObjectAttr
	{
		/// <summary>
		/// Gates come with separate incoming and outgoing condition expressions.
		/// </summary>
		BPD_GateCollection Gates {get;}
		/// <summary>
		/// Both conditions can be set; they are typed as expressions, not plain strings.
		/// </summary>
		BPD_Expression IncomingCondition{get;set;}
		BPD_Expression OutgoingCondition{get;set;}
	}
}
