/*
 * Typed cursor over stringBP_CategoryEntry items that exposes the entry, string Key and
 * BP_Category Value at the current position, using the MoveNext/Reset pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_CategoryEnumerator
	{
		stringBP_CategoryEntry Current
		{
			get;
		}

		stringBP_CategoryEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_Category Value
		{
			get;
		}
	}
}
