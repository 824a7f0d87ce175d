/*
 * Base contract for a typed collection of stringBP_WorkflowProcessEntry items. It gives the count,
 * copying into an array at an offset, a typed enumerator and synchronization properties.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_WorkflowProcessCollection
	{
		int Count
		{
			get;
		}

		void CopyTo(stringBP_WorkflowProcessEntry[] array, int arrayIndex);

		bool IsSynchronized
		{
			get;
		}

		IstringBP_WorkflowProcessEnumerator GetEnumerator();

		object SyncRoot
		{
			get;
		}
	}
}
