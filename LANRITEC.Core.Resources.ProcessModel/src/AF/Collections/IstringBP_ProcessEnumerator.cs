/*
 * Typed cursor over stringBP_ProcessEntry items that exposes the entry, string Key and BP_Process
 * Value at the current position, using the MoveNext/Reset pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_ProcessEnumerator
	{
		stringBP_ProcessEntry Current
		{
			get;
		}

		stringBP_ProcessEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_Process Value
		{
			get;
		}
	}
}
