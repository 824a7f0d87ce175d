using System;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// An interface which defines a collection of BPObject objects.
	/// </summary>
    public interface IBPObjectCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BPObject[] array, Int32 arrayIndex);
        /// <summary>
        /// Returns the typed enumerator rather than IEnumerator, so foreach yields BPObject without
        /// casts.
        /// </summary>
        IBPObjectEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface which defines an enumerator for an IBPObjectList object.
	/// </summary>
    public interface IBPObjectEnumerator
    {
        // Properties
        BPObject Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a list of BPObject objects.
	/// </summary>
    public interface IBPObjectList
        : IBPObjectCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BPObject this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BPObject value);
        void Clear();
        Boolean Contains(BPObject value);
        Int32 IndexOf(BPObject value);
        void Insert(Int32 index, BPObject value);
        void Remove(BPObject value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface which defines a collection of BPObject objects with a string identifier.
	/// </summary>
    public interface IstringBPObjectCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(stringBPObjectEntry[] array, Int32 arrayIndex);
        IstringBPObjectEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface which defines a collection of BPObject objects with a string identifier.
	/// </summary>
    public interface IstringBPObjectDictionary
        : IstringBPObjectCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        /// <summary>
        /// Looks up by string key, whereas IstringBPObjectList indexes entries by position.
        /// </summary>
        new BPObject this[String key] { get; set; }

        /// <summary>
        /// The key and value views use the string and BPObject collection contracts, not
        /// ICollection.
        /// </summary>
        new IstringCollection Keys { get; }
        new IBPObjectCollection Values { get; }

        // Methods
        void Add(String key, BPObject value);
        void Clear();
        Boolean Contains(String key);
        void Remove(String key);
    }

	/// <summary>
	/// An interface which defines an enumerator for IstringBPObjectList object.
	/// </summary>
    public interface IstringBPObjectEnumerator
    {
        // Properties
        stringBPObjectEntry Current { get; }
        stringBPObjectEntry Entry { get; }
        String Key { get; }
        BPObject Value { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a list of BPObject objects with a string identifier.
	/// </summary>
    public interface IstringBPObjectList
        : IstringBPObjectCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new stringBPObjectEntry this[Int32 index] { get; set; }

        // Methods
        Int32 Add(stringBPObjectEntry entry);
        void Clear();
        Boolean Contains(stringBPObjectEntry entry);
        Int32 IndexOf(stringBPObjectEntry entry);
        void Insert(Int32 index, stringBPObjectEntry entry);
        void Remove(stringBPObjectEntry entry);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface which defines a collection of System.String objects.
	/// </summary>
    public interface IstringCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(String[] array, Int32 arrayIndex);
        IstringEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface which defines an enumerator for IstringList object.
	/// </summary>
    public interface IstringEnumerator
    {
        // Properties
        String Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of System.String objects.
	/// </summary>
    public interface IstringList
        : IstringCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new String this[Int32 index] { get; set; }

        // Methods
        Int32 Add(String value);
        void Clear();
        Boolean Contains(String value);
        Int32 IndexOf(String value);
        void Insert(Int32 index, String value);
        void Remove(String value);
        void RemoveAt(Int32 index);
    }
}
