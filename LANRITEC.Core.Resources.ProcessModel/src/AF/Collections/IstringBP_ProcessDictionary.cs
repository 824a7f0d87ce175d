/*
 * Typed dictionary contract that maps string keys to BP_Process values, with add, lookup, indexer
 * replacement, removal and clearing. Keys comes back as an IstringCollection and Values as an
 * IBP_ProcessCollection.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_ProcessDictionary : IstringBP_ProcessCollection
	{
		void Add(string key, BP_Process value);
		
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

		BP_Process this[string key]
		{
			get;
			set;
		}

		IstringCollection Keys
		{
			get;
		}

		IBP_ProcessCollection Values
		{
			get;
		}
	}
}
