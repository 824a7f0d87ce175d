/*
 * Typed dictionary contract that maps string keys to BP_Category values, with add, lookup, indexer
 * replacement, removal and clearing. Keys comes back as an IstringCollection and Values as an
 * IBP_CategoryCollection.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_CategoryDictionary : IstringBP_CategoryCollection
	{
		void Add(string key, BP_Category value);
		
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

		BP_Category this[string key]
		{
			get;
			set;
		}

		IstringCollection Keys
		{
			get;
		}

		IBP_CategoryCollection Values
		{
			get;
		}
	}
}
