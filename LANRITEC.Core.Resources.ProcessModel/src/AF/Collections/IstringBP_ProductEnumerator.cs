/*
 * Typed cursor over stringBP_ProductEntry items that exposes the entry, string Key and BP_Product
 * Value at the current position, using the MoveNext/Reset pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_ProductEnumerator
	{
		stringBP_ProductEntry Current
		{
			get;
		}

		stringBP_ProductEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_Product Value
		{
			get;
		}
	}
}
