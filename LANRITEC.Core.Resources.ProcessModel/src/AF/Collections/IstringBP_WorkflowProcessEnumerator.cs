/*
 * Typed cursor over stringBP_WorkflowProcessEntry items. At the current position it exposes the
 * entry, its string Key and its BP_WorkflowProcess Value, and it follows the MoveNext/Reset
 * pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_WorkflowProcessEnumerator
	{
		stringBP_WorkflowProcessEntry Current
		{
			get;
		}

		stringBP_WorkflowProcessEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_WorkflowProcess Value
		{
			get;
		}
	}
}
