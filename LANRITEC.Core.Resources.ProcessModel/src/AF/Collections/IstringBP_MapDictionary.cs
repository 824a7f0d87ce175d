/*
 * Typed dictionary contract that maps string keys to BP_Map values, with add, lookup, indexer
 * replacement, removal and clearing. Keys comes back as an IstringCollection and Values as an
 * IBP_MapCollection.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_MapDictionary : IstringBP_MapCollection
	{
		void Add(string key, BP_Map value);
		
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

		BP_Map this[string key]
		{
			get;
			set;
		}

		IstringCollection Keys
		{
			get;
		}

		IBP_MapCollection Values
		{
			get;
		}
	}
}
