/*
 * Typed cursor over stringBP_MapEntry items that exposes the entry, string Key and BP_Map Value at
 * the current position, using the MoveNext/Reset pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_MapEnumerator
	{
		stringBP_MapEntry Current
		{
			get;
		}

		stringBP_MapEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_Map Value
		{
			get;
		}
	}
}
