namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	public interface IstringBPD_RuleCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		/// <summary>
		/// Copies entries into the array starting at arrayIndex, so the array needs room for Count
		/// entries from that position.
		/// </summary>
		void CopyTo(stringBPD_RuleEntry[] array, int arrayIndex);
		IstringBPD_RuleEnumerator GetEnumerator();
	}

	/// <summary>
	/// Keyed by string and indexed by key, while the list form of the same entries is indexed by
	/// position; both share the count, copy and enumerate members of the base collection.
	/// </summary>
	public interface IstringBPD_RuleDictionary: IstringBPD_RuleCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_RuleCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Exposes each entry both whole and as its key and value, which saves callers from unpacking
	/// entries.
	/// </summary>
	public interface IstringBPD_RuleEnumerator
	{
		stringBPD_RuleEntry Current { get; }
		stringBPD_RuleEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule Value { get; }
		bool MoveNext();
		void Reset();
	}

	public interface IstringBPD_RuleList: IstringBPD_RuleCollection 
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		stringBPD_RuleEntry this[int index] { get; set; }
		/// <summary>
		/// Returns an int, the position the list reports for the added entry.
		/// </summary>
		int Add(stringBPD_RuleEntry entry);
		void Clear();
		bool Contains(stringBPD_RuleEntry entry);
		int IndexOf(stringBPD_RuleEntry entry);
		void Insert(int index, stringBPD_RuleEntry entry);
		void Remove(stringBPD_RuleEntry entry);
		void RemoveAt(int index);
	}
}
#if DUPLICATE_DECLARATION // second copy of IstringEnumerator, declared again elsewhere in this assembly: one copy is built
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	public interface IstringEnumerator
	{
		string Current { get; }
		bool MoveNext();
		void Reset();
	}
}
#endif
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	public interface IstringInputSetCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringInputSetEntry[] array, int arrayIndex);
		IstringInputSetEnumerator GetEnumerator();
	}

	public interface IstringInputSetDictionary: IstringInputSetCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		InputSet this[string key] { get; set; }
		IstringCollection Keys { get; }
		IInputSetCollection Values { get; }
		void Add(string key, InputSet value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	public interface IstringInputSetEnumerator
	{
		stringInputSetEntry Current { get; }
		stringInputSetEntry Entry { get; }
		string Key { get; }
		InputSet Value { get; }
		bool MoveNext();
		void Reset();
	}

	public interface IstringInputSetList: IstringInputSetCollection 
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		stringInputSetEntry this[int index] { get; set; }
		int Add(stringInputSetEntry entry);
		void Clear();
		bool Contains(stringInputSetEntry entry);
		int IndexOf(stringInputSetEntry entry);
		void Insert(int index, stringInputSetEntry entry);
		void Remove(stringInputSetEntry entry);
		void RemoveAt(int index);
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	public interface IstringOutputSetCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringOutputSetEntry[] array, int arrayIndex);
		IstringOutputSetEnumerator GetEnumerator();
	}

	public interface IstringOutputSetDictionary: IstringOutputSetCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		OutputSet this[string key] { get; set; }
		IstringCollection Keys { get; }
		IOutputSetCollection Values { get; }
		void Add(string key, OutputSet value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	public interface IstringOutputSetEnumerator
	{
		stringOutputSetEntry Current { get; }
		stringOutputSetEntry Entry { get; }
		string Key { get; }
		OutputSet Value { get; }
		bool MoveNext();
		void Reset();
	}

	public interface IstringOutputSetList: IstringOutputSetCollection 
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		stringOutputSetEntry this[int index] { get; set; }
		int Add(stringOutputSetEntry entry);
		void Clear();
		bool Contains(stringOutputSetEntry entry);
		int IndexOf(stringOutputSetEntry entry);
		void Insert(int index, stringOutputSetEntry entry);
		void Remove(stringOutputSetEntry entry);
		void RemoveAt(int index);
	}
}
