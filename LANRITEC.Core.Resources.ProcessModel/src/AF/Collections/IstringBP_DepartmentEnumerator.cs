/*
 * Typed cursor over stringBP_DepartmentEntry items that exposes the entry, string Key and
 * BP_Department Value at the current position, using the MoveNext/Reset pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_DepartmentEnumerator
	{
		stringBP_DepartmentEntry Current
		{
			get;
		}

		stringBP_DepartmentEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_Department Value
		{
			get;
		}
	}
}
