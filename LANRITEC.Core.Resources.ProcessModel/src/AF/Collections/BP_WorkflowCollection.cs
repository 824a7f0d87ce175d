/*
 * Stores BP_Workflow objects under string keys by wrapping a non-generic Hashtable and casting at
 * every typed entry point. All state lives in that table: the typed members, the explicit
 * IDictionary members, the key and value views and the enumerators each read or write it directly
 * rather than keeping copies. Because the views and enumerators reach into the table, they reflect
 * later changes to the dictionary, and Hashtable's own rules apply: a null key is rejected, a
 * missing key reads as null, and changing the table while enumerating makes the enumerator throw.
 */
using System;
using System.Collections;
using System.Security.Permissions;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
  /// <summary>
  /// A typed key/value pair; the implicit conversions let it stand in for a DictionaryEntry in
  /// either direction.
  /// </summary>
  [Serializable]
  public struct stringBP_WorkflowEntry
  {
    private string _key;
    private BP_Workflow _value;

    public stringBP_WorkflowEntry(string key, BP_Workflow value)
    {
      _key = key;
      _value = value;
    }

    public string Key
    {
      get { return _key; }
      set { _key = value; }
    }

    public BP_Workflow Value
    {
      get { return _value; }
      set { _value = value; }
    }

    public static implicit operator stringBP_WorkflowEntry(
      DictionaryEntry entry)
    {
      stringBP_WorkflowEntry pair = new stringBP_WorkflowEntry();
      // A null key or value is skipped and stays null in the pair; a non-null value of another
      // type throws InvalidCastException at the cast.
      if (entry.Key != null)
        pair.Key = (string) entry.Key;
      if (entry.Value != null)
        pair.Value = (BP_Workflow) entry.Value;
      return pair;
    }

    public static implicit operator DictionaryEntry(stringBP_WorkflowEntry pair)
    {
      return new DictionaryEntry(pair.Key, pair.Value);
    }
  }

  /// <summary>
  /// Every typed member casts and delegates to _innerHash, so the typed and untyped interfaces act
  /// on the same entries.
  /// </summary>
  [Serializable]
  public class BP_WorkflowCollection : IstringBP_WorkflowDictionary, ICollection, IDictionary, IEnumerable
  {
    [Serializable]
    private sealed class KeyList : IstringCollection, ICollection, IEnumerable
    {
      private BP_WorkflowCollection _dictionary;

      internal KeyList(BP_WorkflowCollection dictionary)
      {
        _dictionary = dictionary;
      }

      public int Count
      {
        get { return _dictionary.Count; }
      }

      public bool IsSynchronized
      {
        get { return _dictionary.IsSynchronized; }
      }

      public object SyncRoot
      {
        get { return _dictionary.SyncRoot; }
      }

      public void CopyTo(string[] array, int arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        // Keys come out in the table's hash order, not in insertion order, after CheckTargetArray
        // has confirmed there is room for all of them.
        foreach (stringBP_WorkflowEntry entry in _dictionary)
          array[arrayIndex++] = entry.Key;
      }

      void ICollection.CopyTo(Array array, int arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        // An array whose elements are not strings fails this cast with InvalidCastException after
        // the checks pass.
        CopyTo((string[]) array, arrayIndex);
      }

      public IstringEnumerator GetEnumerator()
      {
        return new KeyEnumerator(_dictionary);
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return (IEnumerator)GetEnumerator();
      }
    }

    [Serializable]
    private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
    {
      private readonly IEnumerator _innerEnumerator;

      internal KeyEnumerator(BP_WorkflowCollection dictionary)
      {
        // Walks the Hashtable's key collection directly, so adding or removing an entry
        // mid-enumeration makes MoveNext throw InvalidOperationException.
        _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
      }

      public string Current
      {
        get { return (string) _innerEnumerator.Current; }
      }

      object IEnumerator.Current
      {
        get { return _innerEnumerator.Current; }
      }

      public bool MoveNext()
      {
        return _innerEnumerator.MoveNext();
      }

      public void Reset()
      {
        _innerEnumerator.Reset();
      }
    }

    [Serializable]
    private sealed class ValueList : IBP_WorkflowCollection, ICollection, IEnumerable
    {
      private BP_WorkflowCollection _dictionary;

      internal ValueList(BP_WorkflowCollection dictionary)
      {
        _dictionary = dictionary;
      }

      public int Count
      {
        get { return _dictionary.Count; }
      }

      public bool IsSynchronized
      {
        get { return _dictionary.IsSynchronized; }
      }

      public object SyncRoot
      {
        get { return _dictionary.SyncRoot; }
      }

      public void CopyTo(BP_Workflow[] array, int arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        foreach (stringBP_WorkflowEntry entry in _dictionary)
          array[arrayIndex++] = entry.Value;
      }

      void ICollection.CopyTo(Array array, int arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        CopyTo((BP_Workflow[]) array, arrayIndex);
      }

      public IBP_WorkflowEnumerator GetEnumerator()
      {
        return new ValueEnumerator(_dictionary);
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return (IEnumerator)GetEnumerator();
      }
    }

    [Serializable]
    private sealed class ValueEnumerator : IBP_WorkflowEnumerator, IEnumerator
    {
      private readonly IEnumerator _innerEnumerator;

      internal ValueEnumerator(BP_WorkflowCollection dictionary)
      {
        // Enumerates the Hashtable's values in the same hash order the key enumerator uses.
        _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
      }

      public BP_Workflow Current
      {
        get { return (BP_Workflow) _innerEnumerator.Current; }
      }

      object IEnumerator.Current
      {
        get { return _innerEnumerator.Current; }
      }

      public bool MoveNext()
      {
        return _innerEnumerator.MoveNext();
      }

      public void Reset()
      {
        _innerEnumerator.Reset();
      }
    }

    /// <summary>
    /// Exists only to pick the private constructor, which leaves _innerHash null so Clone and
    /// Synchronized can install their own table without allocating one that is thrown away.
    /// </summary>
    private enum Tag
    {
      Default
    }
    #region Non-Public Members

    private Hashtable _innerHash;
    /// <summary>
    /// Both views are created on first use and cached; a clone or synchronized wrapper starts with
    /// none and builds its own.
    /// </summary>
    private KeyList _keyList;
    private ValueList _valueList;

    private BP_WorkflowCollection(Tag tag)
    {
    }

    #endregion

    #region Public Constructors

    public BP_WorkflowCollection()
    {
      _innerHash = new Hashtable();
    }

    /// <summary>
    /// The provider and comparer decide key equality; a case-insensitive pair, for example, makes
    /// "Main" and "main" one key.
    /// </summary>
    public BP_WorkflowCollection(IHashCodeProvider provider, IComparer comparer)
    {
      _innerHash = new Hashtable(provider, comparer);
    }

    public BP_WorkflowCollection(int capacity)
    {
      _innerHash = new Hashtable(capacity);
    }

    public BP_WorkflowCollection(int capacity,
                                                   IHashCodeProvider provider, IComparer comparer)
    {
      _innerHash = new Hashtable(capacity, provider, comparer);
    }

    public BP_WorkflowCollection(int capacity, float loadFactor)
    {
      _innerHash = new Hashtable(capacity, loadFactor);
    }

    public BP_WorkflowCollection(int capacity, float loadFactor,
                                                   IHashCodeProvider provider, IComparer comparer)
    {
      _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
    }

    public BP_WorkflowCollection(BP_WorkflowCollection dictionary)
    {
      // Copies the source's entries into a new table built with the default hashing and
      // comparison, not the source's provider and comparer; the workflow objects themselves are
      // shared, not copied.
      if (dictionary == null)
        throw new ArgumentNullException("dictionary");
      _innerHash = new Hashtable(dictionary._innerHash);
    }

    public BP_WorkflowCollection(IDictionary dictionary)
    {
      // The entries are not type-checked here: a non-string key or non-BP_Workflow value is
      // accepted and only fails when read through a typed member.
      _innerHash = new Hashtable(dictionary);
    }

    public BP_WorkflowCollection(IDictionary dictionary,
                                                   IHashCodeProvider provider, IComparer comparer)
    {
      _innerHash = new Hashtable(dictionary, provider, comparer);
    }

    public BP_WorkflowCollection(IDictionary dictionary, float loadFactor)
    {
      _innerHash = new Hashtable(dictionary, loadFactor);
    }

    public BP_WorkflowCollection(IDictionary dictionary, float loadFactor,
                                                   IHashCodeProvider provider, IComparer comparer)
    {
      _innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
    }

    #endregion

    #region Public Properties

    public int Count
    {
      get { return _innerHash.Count; }
    }

    public bool IsFixedSize
    {
      get { return _innerHash.IsFixedSize; }
    }

    public bool IsReadOnly
    {
      get { return _innerHash.IsReadOnly; }
    }

    public bool IsSynchronized
    {
      get { return _innerHash.IsSynchronized; }
    }

    public BP_Workflow this[string key]
    {
      // A missing key returns null rather than throwing; the setter adds a new entry or replaces
      // an existing one.
      get { return (BP_Workflow) _innerHash[key]; }
      set { _innerHash[key] = value; }
    }

    object IDictionary.this[object key]
    {
      get { return this[(string) key]; }
      // Wrong key or value types throw InvalidCastException; a null value passes the cast and is
      // stored.
      set { this[(string) key] = (BP_Workflow) value; }
    }

    public IstringCollection Keys
    {
      get
      {
        // The cached view stays valid after Add, Remove or Clear because it holds the dictionary,
        // not its contents.
        if (_keyList == null)
          _keyList = new KeyList(this);
        return _keyList;
      }
    }

    ICollection IDictionary.Keys
    {
      get { return (ICollection)Keys; }
    }

    public object SyncRoot
    {
      get { return _innerHash.SyncRoot; }
    }

    public virtual IBP_WorkflowCollection Values
    {
      get
      {
        if (_valueList == null)
          _valueList = new ValueList(this);
        return _valueList;
      }
    }

    ICollection IDictionary.Values
    {
      get { return (ICollection)Values; }
    }

    #endregion

    #region Public Methods

    public void Add(string key, BP_Workflow value)
    {
      // Throws ArgumentException if the key is already present and ArgumentNullException for a
      // null key, both from Hashtable.
      _innerHash.Add(key, value);
    }

    void IDictionary.Add(object key, object value)
    {
      Add((string) key, (BP_Workflow) value);
    }

    public void Clear()
    {
      _innerHash.Clear();
    }

    public object Clone()
    {
      // A shallow copy: the cloned table keeps this one's hashing and comparison but shares the
      // same BP_Workflow objects.
      BP_WorkflowCollection clone =
        new BP_WorkflowCollection(Tag.Default);
      clone._innerHash = (Hashtable) _innerHash.Clone();
      return clone;
    }

    public bool Contains(string key)
    {
      // Behaves the same as ContainsKey; both delegate to the same Hashtable lookup and reject a
      // null key.
      return _innerHash.Contains(key);
    }

    bool IDictionary.Contains(object key)
    {
      return Contains((string) key);
    }

    public bool ContainsKey(string key)
    {
      return _innerHash.ContainsKey(key);
    }

    public bool ContainsValue(BP_Workflow value)
    {
      // Scans every value with Equals, so the cost grows with Count, unlike the hashed key
      // lookups.
      return _innerHash.ContainsValue(value);
    }

    public void CopyTo(stringBP_WorkflowEntry[] array, int arrayIndex)
    {
      // Writes whole entries in hash order, one slot per entry starting at arrayIndex.
      foreach (stringBP_WorkflowEntry entry in this)
        array[arrayIndex++] = entry;
    }

    void ICollection.CopyTo(Array array, int arrayIndex)
    {
      // The checks run before the cast, so a null or undersized array is reported as such even
      // when its element type is also wrong.
      CheckTargetArray(array, arrayIndex);
      CopyTo((stringBP_WorkflowEntry[]) array, arrayIndex);
    }

    public IstringBP_WorkflowEnumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    IDictionaryEnumerator IDictionary.GetEnumerator()
    {
      return (IDictionaryEnumerator)GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return (IEnumerator)GetEnumerator();
    }

    public void Remove(string key)
    {
      // Removing a key that is not present does nothing.
      _innerHash.Remove(key);
    }

    void IDictionary.Remove(object key)
    {
      Remove((string) key);
    }

    public static BP_WorkflowCollection Synchronized(
      BP_WorkflowCollection dictionary)
    {
      if (dictionary == null)
        throw new ArgumentNullException("dictionary");
      // The wrapper shares the original's Hashtable through Hashtable.Synchronized, so changes
      // made through either object show up in both; enumeration still needs a lock on SyncRoot.
      BP_WorkflowCollection synchronizedDictionary =
        new BP_WorkflowCollection(Tag.Default);
      synchronizedDictionary._innerHash =
        Hashtable.Synchronized(dictionary._innerHash);
      return synchronizedDictionary;
    }

    #endregion

    #region Private Instance Methods

    /// <summary>
    /// Validates a copy target: with Count 3 and an array of length 5, arrayIndex 2 leaves 3 slots
    /// and passes, while arrayIndex 3 leaves 2 and throws; arrayIndex equal to the length passes
    /// only when the dictionary is empty.
    /// </summary>
    private void CheckTargetArray(Array array, int arrayIndex)
    {
      if (array == null)
        throw new ArgumentNullException("array");
      if (array.Rank > 1)
        throw new ArgumentException(
          "Argument cannot be multidimensional.", "array");
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException(
          "arrayIndex", arrayIndex, "Argument cannot be negative.");
      if (arrayIndex > array.Length)
        throw new ArgumentException(
          "Argument cannot exceed array length.", "arrayIndex");
      if (_innerHash.Count > array.Length - arrayIndex)
        throw new ArgumentException(
          "Argument section must be large enough for collection.", "array");
    }

    #endregion

    #region Private Types

    /// <summary>
    /// Adapts the Hashtable's dictionary enumerator, offering typed entries alongside the untyped
    /// DictionaryEntry members.
    /// </summary>
    private sealed class Enumerator : IstringBP_WorkflowEnumerator, IDictionaryEnumerator, IEnumerator
    {
      private readonly IDictionaryEnumerator _innerEnumerator;

      internal Enumerator(BP_WorkflowCollection dictionary)
      {
        _innerEnumerator = dictionary._innerHash.GetEnumerator();
      }

      public stringBP_WorkflowEntry Current
      {
        // Current and Entry build a fresh pair from Key and Value on each read, so reading before
        // MoveNext or past the end throws from the inner enumerator.
        get { return new stringBP_WorkflowEntry(Key, Value); }
      }

      object IEnumerator.Current
      {
        // The untyped Current returns the Hashtable's DictionaryEntry, not the typed pair.
        get { return _innerEnumerator.Current; }
      }

      public stringBP_WorkflowEntry Entry
      {
        get { return new stringBP_WorkflowEntry(Key, Value); }
      }

      DictionaryEntry IDictionaryEnumerator.Entry
      {
        get { return _innerEnumerator.Entry; }
      }

      public string Key
      {
        get { return (string) _innerEnumerator.Key; }
      }

      object IDictionaryEnumerator.Key
      {
        get { return _innerEnumerator.Key; }
      }

      public BP_Workflow Value
      {
        get { return (BP_Workflow) _innerEnumerator.Value; }
      }

      object IDictionaryEnumerator.Value
      {
        get { return _innerEnumerator.Value; }
      }

      public bool MoveNext()
      {
        return _innerEnumerator.MoveNext();
      }

      public void Reset()
      {
        _innerEnumerator.Reset();
      }
    }

    #endregion
  }
}
