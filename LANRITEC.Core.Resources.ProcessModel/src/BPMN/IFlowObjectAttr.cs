namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the flow object.
	/// </para>
	/// </summary>
	public interface IFlowObjectAttr
	{
		/// <summary>
		/// Assignments, Pool and Lanes are all get-only.
		/// </summary>
		BPD_AssignmentCollection Assignments{get;}
		BPD_Pool Pool{get;}
		BPD_GroupingCollection Lanes{get;}
	}
}
