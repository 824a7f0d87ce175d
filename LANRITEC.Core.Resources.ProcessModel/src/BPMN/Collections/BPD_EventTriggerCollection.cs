/*
 * Stores BPD_EventTrigger values under string keys in a private Hashtable, and every member
 * forwards to that table. The public members are typed; the explicit IDictionary and ICollection
 * members cast their arguments and call the typed versions, so a wrong key or value type throws
 * InvalidCastException. Keys and Values are views created on first use that read through the
 * owning collection, so they reflect later changes rather than taking a snapshot. Enumeration
 * follows the Hashtable's order, which is not insertion order.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
  using System;
  using System.Collections;
  using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;


  [Serializable]
  public class BPD_EventTriggerCollection : IstringBPD_EventTriggerDictionary,
    IstringBPD_EventTriggerCollection, IDictionary, ICollection, IEnumerable, ICloneable
  {
    /// <summary>
    /// The only place entries are held. Count, lookups, copies and every enumerator read from it.
    /// </summary>
    private Hashtable _innerHash;
    /// <summary>
    /// Cached views, created on first access to Keys or Values and reused afterwards. Because they
    /// read through the owner, they stay current.
    /// </summary>
    private KeyList _keyList;
    private ValueList _valueList;
    private enum Tag { Default }
    /// <summary>
    /// Leaves _innerHash null. Clone and Synchronized use this constructor and assign the table
    /// immediately afterwards.
    /// </summary>
    private BPD_EventTriggerCollection(Tag tag) { }
    public BPD_EventTriggerCollection()
    {
      _innerHash = new Hashtable();
    }
    /// <summary>
    /// The provider and comparer decide key hashing and equality; for example, a case-insensitive
    /// pair makes "Start" and "start" one key.
    /// </summary>
    public BPD_EventTriggerCollection(IHashCodeProvider provider, IComparer comparer)
    {
      _innerHash = new Hashtable(provider, comparer);
    }
    public BPD_EventTriggerCollection(int capacity)
    {
      _innerHash = new Hashtable(capacity);
    }
    public BPD_EventTriggerCollection(
      int capacity,
      IHashCodeProvider provider,
      IComparer comparer)
    {
      _innerHash = new Hashtable(capacity, provider, comparer);
    }
    public BPD_EventTriggerCollection(int capacity, float loadFactor)
    {
      _innerHash = new Hashtable(capacity, loadFactor);
    }
    public BPD_EventTriggerCollection(
      int capacity,
      float loadFactor,
      IHashCodeProvider provider,
      IComparer comparer)
    {
      _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
    }
    /// <summary>
    /// Copies the entries into a new table using default key equality. The trigger objects
    /// themselves are shared, not duplicated. A null argument throws ArgumentNullException here
    /// rather than a null dereference.
    /// </summary>
    public BPD_EventTriggerCollection(BPD_EventTriggerCollection dictionary)
    {
      if (dictionary == null)
        throw new ArgumentNullException("dictionary");
      _innerHash = 
        new Hashtable((IDictionary) dictionary._innerHash);
    }
    /// <summary>
    /// Values are not type-checked here. An entry that is not a BPD_EventTrigger only fails later,
    /// when a typed member casts it.
    /// </summary>
    public BPD_EventTriggerCollection(IDictionary dictionary)
    {
      _innerHash = new Hashtable(dictionary);
    }
    public BPD_EventTriggerCollection(
      IDictionary dictionary,
      IHashCodeProvider provider,
      IComparer comparer)
    {
      _innerHash = new Hashtable(dictionary, provider, comparer);
    }
    public BPD_EventTriggerCollection(IDictionary dictionary, float loadFactor)
    {
      _innerHash = new Hashtable(dictionary, loadFactor);
    }
    public BPD_EventTriggerCollection(
      IDictionary dictionary,
      float loadFactor,
      IHashCodeProvider provider,
      IComparer comparer)
    {
      _innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
    }
    public int Count => _innerHash.Count;
    public bool IsFixedSize => _innerHash.IsFixedSize;
    public bool IsReadOnly => _innerHash.IsReadOnly;
    public bool IsSynchronized => _innerHash.IsSynchronized;

    /// <summary>
    /// get returns null for a missing key. set adds the key or overwrites its value, whereas Add
    /// throws on a duplicate.
    /// </summary>
    public BPD_EventTrigger this[string key]
    {
      get => (BPD_EventTrigger) _innerHash[key];
      set => _innerHash[key] = value;
    }

    /// <summary>
    /// A non-string key throws InvalidCastException. A null key passes the cast and is then
    /// rejected by the Hashtable.
    /// </summary>
    object IDictionary.this[object key]
    {
      get => this[(string)key];
      set => this[(string)key] = (BPD_EventTrigger)value;
    }

    public IstringCollection Keys
    {
      get
      {
        if (_keyList == null)
          _keyList = new KeyList(this);
        return _keyList;
      }
    }
    ICollection IDictionary.Keys => (ICollection)Keys;
    public object SyncRoot => _innerHash.SyncRoot;
    public virtual IBPD_EventTriggerCollection Values
    {
      get
      {
        if (_valueList == null)
          _valueList = new ValueList(this);
        return _valueList;
      }
    }
    ICollection IDictionary.Values => (ICollection)Values;
    /// <summary>
    /// Throws ArgumentException if the key already exists; use the indexer to replace a value.
    /// </summary>
    public void Add(string key, BPD_EventTrigger value) =>
      _innerHash.Add(key, value);
    void IDictionary.Add(object key, object value) =>
      Add((string)key, (BPD_EventTrigger)value);

    public void Clear() => _innerHash.Clear();

    /// <summary>
    /// Shallow copy: the cloned Hashtable keeps the same comparer and shares the trigger objects.
    /// The clone builds its own Keys and Values views when they are first used.
    /// </summary>
    public object Clone()
    {
      BPD_EventTriggerCollection dictionary =
        new BPD_EventTriggerCollection(Tag.Default);
      dictionary._innerHash = (Hashtable)_innerHash.Clone();
      return dictionary;
    }

    public bool Contains(string key) => _innerHash.Contains(key);
    bool IDictionary.Contains(object key) => Contains((string)key);
    /// <summary>
    /// Behaves exactly like Contains. Both check keys only.
    /// </summary>
    public bool ContainsKey(string key) => _innerHash.ContainsKey(key);

    /// <summary>
    /// Scans every value and compares with Equals, so its cost grows with Count.
    /// </summary>
    public bool ContainsValue(BPD_EventTrigger value) =>
      _innerHash.ContainsValue(value);

    /// <summary>
    /// Writes each entry as a stringBPD_EventTriggerEntry, in Hashtable enumeration order.
    /// </summary>
    public void CopyTo(stringBPD_EventTriggerEntry[] array, int arrayIndex)
    {
      // No bounds check is made here. Only the ICollection overload validates through
      // CheckTargetArray first, so an array that is too short fails with an index error after part
      // of it has been written.
      foreach (stringBPD_EventTriggerEntry entry in this)
        array[arrayIndex++] = entry;
    }

    /// <summary>
    /// After validation, an array whose element type is not stringBPD_EventTriggerEntry throws
    /// InvalidCastException.
    /// </summary>
    void ICollection.CopyTo(Array array, int arrayIndex) {
      CheckTargetArray(array, arrayIndex);
      CopyTo((stringBPD_EventTriggerEntry[])array, arrayIndex);
    }
    public IstringBPD_EventTriggerEnumerator GetEnumerator() => 
      new Enumerator(this);

    /// <summary>
    /// This cast succeeds because Enumerator also implements IDictionaryEnumerator.
    /// </summary>
    IDictionaryEnumerator IDictionary.GetEnumerator() => (IDictionaryEnumerator)GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => (IEnumerator)GetEnumerator();
    public void Remove(string key) => _innerHash.Remove(key);
    void IDictionary.Remove(object key) => Remove((string)key);

    /// <summary>
    /// The wrapper and the original share one underlying table, so changes made through either are
    /// seen by both. Only calls made through the wrapper go through the synchronized Hashtable, and
    /// its IsSynchronized reports true.
    /// </summary>
    public static BPD_EventTriggerCollection Synchronized(
      BPD_EventTriggerCollection dictionary)
    {
      if (dictionary == null)
        throw new ArgumentNullException("dictionary");
      BPD_EventTriggerCollection dictionary1 = 
        new BPD_EventTriggerCollection(Tag.Default);
      dictionary1._innerHash = 
        Hashtable.Synchronized(dictionary._innerHash);
      return dictionary1;
    }
    /// <summary>
    /// Worked example with Count 3 and an array of length 5: arrayIndex 2 passes because 3 &lt;= 5
    /// - 2, while arrayIndex 3 throws because 3 &gt; 2.
    /// </summary>
    private void CheckTargetArray(Array array, int arrayIndex)
    {
      if (array == null)
        throw new ArgumentNullException("array");
      if (array.Rank > 1)
        throw new ArgumentException("Argument cannot be multidimensional.",
                                    "array");
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex,
                                              "Argument cannot be negative.");
      // An index equal to the length is accepted when the collection is empty and nothing is
      // copied.
      if (arrayIndex > array.Length)
        throw new ArgumentException("Argument cannot be greater than array length.",
                                    "arrayIndex");
      if (_innerHash.Count > array.Length - arrayIndex)
        throw new ArgumentException(
          "Argument section must be large enough for collection.",
          "array");
    }

    /// <summary>
    /// Wraps the Hashtable's own enumerator, so changing the collection during enumeration makes
    /// the next MoveNext throw InvalidOperationException.
    /// </summary>
    private sealed class Enumerator : IstringBPD_EventTriggerEnumerator,
      IDictionaryEnumerator, IEnumerator
    {
      private readonly IDictionaryEnumerator _innerEnumerator;

      internal Enumerator(BPD_EventTriggerCollection dictionary) =>
        _innerEnumerator = dictionary._innerHash.GetEnumerator();

      /// <summary>
      /// The typed Current and Entry build a new entry from Key and Value on each read. A foreach
      /// over the non-generic IEnumerable, however, receives the boxed DictionaryEntry from
      /// IEnumerator.Current instead.
      /// </summary>
      public stringBPD_EventTriggerEntry Current =>
        new stringBPD_EventTriggerEntry(Key, Value);
      object IEnumerator.Current => _innerEnumerator.Current;
      public stringBPD_EventTriggerEntry Entry =>
        new stringBPD_EventTriggerEntry(Key, Value);
      DictionaryEntry IDictionaryEnumerator.Entry => _innerEnumerator.Entry;
      public string Key => (string)_innerEnumerator.Key;
      object IDictionaryEnumerator.Key => _innerEnumerator.Key;

      public BPD_EventTrigger Value => (BPD_EventTrigger)_innerEnumerator.Value;
      object IDictionaryEnumerator.Value => _innerEnumerator.Value;

      public bool MoveNext() => _innerEnumerator.MoveNext();
      public void Reset() => _innerEnumerator.Reset();
    }

    /// <summary>
    /// A key view bound to the owning collection; Count and SyncRoot come from the owner on every
    /// call.
    /// </summary>
    [Serializable]
    private sealed class KeyList : IstringCollection, ICollection, IEnumerable
    {
      private BPD_EventTriggerCollection _dictionary;
      internal KeyList(BPD_EventTriggerCollection dictionary) =>
        _dictionary = dictionary;

      public int Count => _dictionary.Count;
      public bool IsSynchronized => _dictionary.IsSynchronized;
      public object SyncRoot => _dictionary.SyncRoot;

      public void CopyTo(string[] array, int arrayIndex)
      {
        // The size check uses the owner's Count, which equals the number of keys copied.
        _dictionary.CheckTargetArray(array, arrayIndex);
        foreach (stringBPD_EventTriggerEntry entry in _dictionary)
          array[arrayIndex++] = entry.Key;
      }
      void ICollection.CopyTo(Array array, int arrayIndex) {
        _dictionary.CheckTargetArray(array, arrayIndex);
        CopyTo((string[])array, arrayIndex);
      }

      public IstringEnumerator GetEnumerator() =>
        new KeyEnumerator(_dictionary);
      IEnumerator IEnumerable.GetEnumerator() => (IEnumerator)GetEnumerator();
    }

    [Serializable]
    private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
    {
      /// <summary>
      /// Walks the Hashtable's Keys collection directly, without building key-value entries.
      /// </summary>
      private readonly IEnumerator _innerEnumerator;
      internal KeyEnumerator(BPD_EventTriggerCollection dictionary) =>
        _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
      public string Current => (string)_innerEnumerator.Current;
      object IEnumerator.Current => _innerEnumerator.Current;
      public bool MoveNext() => _innerEnumerator.MoveNext();
      public void Reset() => _innerEnumerator.Reset();
    }

    [Serializable]
    private sealed class ValueList : IBPD_EventTriggerCollection, ICollection, IEnumerable
    {
      private BPD_EventTriggerCollection _dictionary;
      internal ValueList(BPD_EventTriggerCollection dictionary) =>
        _dictionary = dictionary;
      public int Count => _dictionary.Count;
      public bool IsSynchronized => _dictionary.IsSynchronized;
      public object SyncRoot => _dictionary.SyncRoot;

      public void CopyTo(BPD_EventTrigger[] array, int arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        foreach (stringBPD_EventTriggerEntry entry in _dictionary)
          array[arrayIndex++] = entry.Value;
      }
      void ICollection.CopyTo(Array array, int arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        CopyTo((BPD_EventTrigger[])array, arrayIndex);
      }

      public IBPD_EventTriggerEnumerator GetEnumerator() =>
        new ValueEnumerator(_dictionary);
      IEnumerator IEnumerable.GetEnumerator() => (IEnumerator)GetEnumerator();
    }

    [Serializable]
    private sealed class ValueEnumerator : IBPD_EventTriggerEnumerator, IEnumerator
    {
      private readonly IEnumerator _innerEnumerator;
      internal ValueEnumerator(BPD_EventTriggerCollection dictionary) =>
        _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
      /// <summary>
      /// Casts each value, so a non-trigger value added through the IDictionary constructor throws
      /// here.
      /// </summary>
      public BPD_EventTrigger Current =>
        (BPD_EventTrigger)_innerEnumerator.Current;
      object IEnumerator.Current => _innerEnumerator.Current;
      public bool MoveNext() => _innerEnumerator.MoveNext();
      public void Reset() => _innerEnumerator.Reset();
    }
  }
}
