/*
 * Typed cursor over stringBP_AttachedDocumentEntry items. At the current position it exposes the
 * entry, its string Key and its BP_AttachedDocument Value, and it follows the MoveNext/Reset
 * pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_AttachedDocumentEnumerator
	{
		stringBP_AttachedDocumentEntry Current
		{
			get;
		}

		stringBP_AttachedDocumentEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_AttachedDocument Value
		{
			get;
		}
	}
}
