/*
 * Typed cursor over stringBP_CandidateEntry items that exposes the entry, string Key and
 * BP_Candidate Value at the current position, using the MoveNext/Reset pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_CandidateEnumerator
	{
		stringBP_CandidateEntry Current
		{
			get;
		}

		stringBP_CandidateEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_Candidate Value
		{
			get;
		}
	}
}
