/*
 * Typed read-only collection of BPD_Activity items with the same member shape as the non-generic
 * ICollection, but with a typed CopyTo and enumerator.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

	public interface IBPD_ActivityCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(BPD_Activity[] array, int arrayIndex);
		IBPD_ActivityEnumerator GetEnumerator();
	}
}
