/*
 * Typed cursor over stringBP_RoleEntry items that exposes the entry, string Key and BP_Role Value
 * at the current position, using the MoveNext/Reset pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_RoleEnumerator
	{
		stringBP_RoleEntry Current
		{
			get;
		}

		stringBP_RoleEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_Role Value
		{
			get;
		}
	}
}
