/*
 * Typed dictionary contract that maps string keys to BP_Department values, with add, lookup,
 * indexer replacement, removal and clearing. Keys comes back as an IstringCollection and Values as
 * an IBP_DepartmentCollection.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_DepartmentDictionary : IstringBP_DepartmentCollection
	{
		void Add(string key, BP_Department value);
		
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

		BP_Department this[string key]
		{
			get;
			set;
		}

		IstringCollection Keys
		{
			get;
		}

		IBP_DepartmentCollection Values
		{
			get;
		}
	}
}
