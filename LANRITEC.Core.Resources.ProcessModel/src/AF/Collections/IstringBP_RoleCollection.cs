/*
 * Base contract for a typed collection of stringBP_RoleEntry items, with the count, array copy at
 * an offset, a typed enumerator and synchronization properties.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_RoleCollection
	{
		int Count
		{
			get;
		}

		void CopyTo(stringBP_RoleEntry[] array, int arrayIndex);

		bool IsSynchronized
		{
			get;
		}

		IstringBP_RoleEnumerator GetEnumerator();

		object SyncRoot
		{
			get;
		}
	}
}
