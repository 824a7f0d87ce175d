namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN 
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the activity object.
	/// </para>
	/// </summary>
	public interface IActivityObjectAttr
	{
		/// <summary>
		/// ActivityType is read-only; Status and LoopType can be set.
		/// </summary>
		BPD_Activity.ActivityTypes ActivityType {get;}
		BPD_Activity.ActivityStatuses Status {get;set;}
		BPD_PropertyCollection Properties{get;}
		/// <summary>
		/// Input and output sets come as separate typed collections.
		/// </summary>
		InputSetCollection InputSets {get;}
		OutputSetCollection OutputSets{get;}
		/// <summary>
		/// IORules is a collection of expressions and can only be read.
		/// </summary>
		BPD_ExpressionCollection IORules{get;}
		/// <summary>
		/// Plain int with no range given by the contract.
		/// </summary>
		int StartQuantity{get;set;}
		BPD_Activity.LoopTypes LoopType{get;set;}
	}
}
