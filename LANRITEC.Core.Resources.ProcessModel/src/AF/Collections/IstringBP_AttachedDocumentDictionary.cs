/*
 * Typed dictionary contract that maps string keys to BP_AttachedDocument values. Values are added,
 * looked up, replaced through the indexer, removed or cleared, and Keys and Values return separate
 * typed collections.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_AttachedDocumentDictionary : IstringBP_AttachedDocumentCollection
	{
		void Add(string key, BP_AttachedDocument value);
		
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

		BP_AttachedDocument this[string key]
		{
			get;
			set;
		}

		IstringCollection Keys
		{
			get;
		}

		IBP_AttachedDocumentCollection Values
		{
			get;
		}
	}
}
