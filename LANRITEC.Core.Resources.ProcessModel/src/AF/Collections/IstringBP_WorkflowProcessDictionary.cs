/*
 * Typed dictionary contract that maps string keys to BP_WorkflowProcess values. Values are added,
 * looked up, replaced through the indexer, removed or cleared, and Keys comes back as an
 * IstringCollection and Values as an IBP_WorkflowProcessCollection.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_WorkflowProcessDictionary : IstringBP_WorkflowProcessCollection
	{
		void Add(string key, BP_WorkflowProcess value);
		
		void Clear();
		
		bool Contains(string key);
		
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		void Remove(string key);

		BP_WorkflowProcess this[string key]
		{
			get;
			set;
		}

		IstringCollection Keys
		{
			get;
		}

		IBP_WorkflowProcessCollection Values
		{
			get;
		}
	}
}
