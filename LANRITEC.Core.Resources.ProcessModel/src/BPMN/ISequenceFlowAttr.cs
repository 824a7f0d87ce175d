namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
	
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the SequenceFlow object.
	/// </para>
	/// </summary>
	public interface ISequenceFlowAttr
	{
		/// <summary>
		/// ConditionType picks the condition kind; ConditionExpression holds its expression.
		/// </summary>
		BPD_SequenceFlow.FlowCondition ConditionType{get;set;}
		BPD_Expression ConditionExpression{get;set;}
		/// <summary>
		/// Quantity is a plain int with no range given by the contract.
		/// </summary>
		int Quantity{get;set;}
	}
}
