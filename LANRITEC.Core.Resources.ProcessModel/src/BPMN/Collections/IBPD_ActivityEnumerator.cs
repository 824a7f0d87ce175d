/*
 * Typed forward cursor over BPD_Activity items, returned by IBPD_ActivityCollection.GetEnumerator.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

	public interface IBPD_ActivityEnumerator
	{
		BPD_Activity Current { get; }
		bool MoveNext();
		void Reset();
	}
}
