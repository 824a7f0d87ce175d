/*
 * A typed dictionary from string keys to BPD_Assignment values, built as a wrapper around one
 * Hashtable that does all storage and hashing. Every typed member forwards to that table. Each
 * non-generic IDictionary or ICollection member casts its object arguments and calls the typed
 * member, so a wrong key or value type fails with InvalidCastException. Keys and Values hand out
 * live views (KeyList, ValueList), created on first use, that read through to the same table. The
 * three enumerator classes wrap the table's own enumerators, and CheckTargetArray holds the bounds
 * rules used by the checked CopyTo overloads.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	// String/BPD_Assignment Hashtable
	[Serializable] 
	public class BPD_AssignmentCollection : IstringBPD_AssignmentDictionary, ICollection, IDictionary, IEnumerable
	{
    /// <summary>
    /// All entries live here. The Keys and Values views and every enumerator read this same table,
    /// so changes show through them at once.
    /// </summary>
    private Hashtable _innerHash;
    /// <summary>
    /// Created on first access of Keys and reused afterwards; it reads through to this collection
    /// rather than holding a copy.
    /// </summary>
    private KeyList _keyList;
    private ValueList _valueList;

    /// <summary>
    /// Gives the private constructor its own signature so it cannot clash with the public ones.
    /// </summary>
    private enum Tag 
    { 
      Default 
    }

    /// <summary>
    /// Leaves _innerHash null. Clone and Synchronized call it and set the table straight
    /// afterwards, so it must not be used on its own.
    /// </summary>
    private BPD_AssignmentCollection(Tag tag) {}

    public BPD_AssignmentCollection() 
    {
      _innerHash = new Hashtable();
    }

    /// <summary>
    /// The provider and comparer decide when keys are equal; for example, case-insensitive ones
    /// make "A" and "a" the same key.
    /// </summary>
    public BPD_AssignmentCollection(IHashCodeProvider provider, IComparer comparer) 
    {
      _innerHash = new Hashtable(provider, comparer);
    }

    public BPD_AssignmentCollection(int capacity) 
    {
      _innerHash = new Hashtable(capacity);
    }

    public BPD_AssignmentCollection(int capacity, IHashCodeProvider provider, IComparer comparer) 
    {
      _innerHash = new Hashtable(capacity, provider, comparer);
    }

    /// <summary>
    /// Hashtable accepts a load factor from 0.1 to 1.0 and throws ArgumentOutOfRangeException
    /// outside that range.
    /// </summary>
    public BPD_AssignmentCollection(int capacity, float loadFactor) 
    {
      _innerHash = new Hashtable(capacity, loadFactor);
    }

    public BPD_AssignmentCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer) 
    {
      _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
    }

    /// <summary>
    /// Copies the entries into a new table, so adding or removing on one collection leaves the
    /// other alone. The source's hash provider and comparer are not carried over; the copy uses the
    /// defaults.
    /// </summary>
    public BPD_AssignmentCollection(BPD_AssignmentCollection dictionary) 
    {
      if (dictionary == null) throw new ArgumentNullException("dictionary");

      _innerHash = new Hashtable(dictionary._innerHash);
    }

    /// <summary>
    /// Entries are not type-checked here. A non-string key, or a value that is not a
    /// BPD_Assignment, is accepted and only fails with InvalidCastException later, when a typed
    /// member or enumerator casts it.
    /// </summary>
    public BPD_AssignmentCollection(IDictionary dictionary) 
    {
      _innerHash = new Hashtable(dictionary);
    }

    public BPD_AssignmentCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer) 
    {
      _innerHash = new Hashtable(dictionary, provider, comparer);
    }

    public BPD_AssignmentCollection(IDictionary dictionary, float loadFactor) 
    {
      _innerHash = new Hashtable(dictionary, loadFactor);
    }

    public BPD_AssignmentCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer) 
    {
      _innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
    }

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

    /// <summary>
    /// Reading a missing key returns null instead of throwing. Setting a key adds the entry or
    /// replaces an existing one, unlike Add, and a null key throws ArgumentNullException.
    /// </summary>
    public BPD_Assignment this[string key] 
    {
      get { return (BPD_Assignment)_innerHash[key]; }
      set { _innerHash[key] = value; }
    }

    object IDictionary.this[object key] 
    {
      // The casts mean a non-string key or a wrong value type throws InvalidCastException before
      // the table is touched.
      get { return this[(string)key]; }
      set { this[(string)key] = (BPD_Assignment)value; }
    }

    public IstringCollection Keys 
    {
      get 
      {
        if (_keyList == null) _keyList = new KeyList(this);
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

    public virtual IBPD_AssignmentCollection Values 
    {
      get { 
        if (_valueList == null) _valueList = new ValueList(this);
        return _valueList;
      }
    }

    ICollection IDictionary.Values 
    {
      get { return (ICollection)Values; }
    }

    /// <summary>
    /// Throws ArgumentException when the key already exists; the indexer replaces an existing entry
    /// instead.
    /// </summary>
    public void Add(string key, BPD_Assignment value) 
    {
      _innerHash.Add(key, value);
    }

    void IDictionary.Add(object key, object value) 
    {
      Add((string)key, (BPD_Assignment)value);
    }

    public void Clear() 
    {
      _innerHash.Clear();
    }

    /// <summary>
    /// Makes a shallow copy: the clone has its own table holding the same BPD_Assignment objects.
    /// It starts with no Keys or Values views and builds its own on demand.
    /// </summary>
    public object Clone() 
    {
      BPD_AssignmentCollection newDictionary = new BPD_AssignmentCollection(Tag.Default);
      newDictionary._innerHash = (Hashtable)_innerHash.Clone();
      return newDictionary;
    }

    public bool Contains(string key) 
    {
      return _innerHash.Contains(key);
    }

    bool IDictionary.Contains(object key) 
    {
      return Contains((string)key);
    }

    public bool ContainsKey(string key) 
    {
      return _innerHash.ContainsKey(key);
    }

    public bool ContainsValue(BPD_Assignment value) 
    {
      // Scans every value with Equals, so its cost grows with Count, unlike the key lookups.
      return _innerHash.ContainsValue(value);
    }

    /// <summary>
    /// Runs no bounds check of its own, so a short array throws IndexOutOfRangeException partway
    /// through, after the earlier entries are written.
    /// </summary>
    public void CopyTo(stringBPD_AssignmentEntry[] array, int arrayIndex) 
    {
      foreach (stringBPD_AssignmentEntry entry in this)
        array[arrayIndex++] = entry;
    }

    void ICollection.CopyTo(Array array, int arrayIndex) 
    {
      // Checks before copying so a bad array fails with nothing written. An array whose element
      // type is not stringBPD_AssignmentEntry then fails the cast.
      CheckTargetArray(array, arrayIndex);
      CopyTo((stringBPD_AssignmentEntry[])array, arrayIndex);
    }

    /// <summary>
    /// Order follows the hash table's buckets, not insertion order. Changing the collection while
    /// enumerating makes MoveNext throw InvalidOperationException.
    /// </summary>
    public IstringBPD_AssignmentEnumerator GetEnumerator() 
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
      _innerHash.Remove(key);
    }

    void IDictionary.Remove(object key) 
    {
      Remove((string)key);
    }

    public static BPD_AssignmentCollection Synchronized(BPD_AssignmentCollection dictionary) 
    {
      if (dictionary == null) throw new ArgumentNullException("dictionary");

      BPD_AssignmentCollection newDictionary = new BPD_AssignmentCollection(Tag.Default);
      // The returned collection shares storage with the original. Only calls made through it are
      // locked; the original stays unsynchronized over the same entries.
      newDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);
      return newDictionary;
    }

    /// <summary>
    /// The target must be one-dimensional with room for all entries from arrayIndex on. For
    /// example, 3 entries fit a length-5 array at index 2 (5 - 2 = 3) but not at index 3. An index
    /// equal to the length is accepted when the collection is empty.
    /// </summary>
    private void CheckTargetArray(Array array, int arrayIndex) 
    {
      if (array == null) throw new ArgumentNullException("array");
      if (array.Rank > 1) throw new ArgumentException("Argument cannot be multidimensional.", "array");
      if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
      if (arrayIndex > array.Length) throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
      if (_innerHash.Count > array.Length - arrayIndex) throw new ArgumentException("Argument section must be large enough for collection.", "array");
    }

    // nested type: ValueEnumerator
    [Serializable] 
    private sealed class ValueEnumerator : IBPD_AssignmentEnumerator, IEnumerator
    {

      private readonly IEnumerator _innerEnumerator;

      internal ValueEnumerator(BPD_AssignmentCollection dictionary) 
      {
        // Enumerates the table's value collection directly, so values come in the same order as
        // the keys from KeyEnumerator.
        _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
      }

      public BPD_Assignment Current 
      {
        get { return (BPD_Assignment)_innerEnumerator.Current; }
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

    // nested type: ValueList
    [Serializable] 
    private sealed class ValueList : IBPD_AssignmentCollection, ICollection, IEnumerable
    {
      /// <summary>
      /// Keeps only a reference to the dictionary, so Count and enumeration always reflect its
      /// current contents.
      /// </summary>
      private BPD_AssignmentCollection _dictionary;

      internal ValueList(BPD_AssignmentCollection dictionary) 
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

      public void CopyTo(BPD_Assignment[] array, int arrayIndex) 
      {
        _dictionary.CheckTargetArray(array, arrayIndex);

        foreach (stringBPD_AssignmentEntry entry in _dictionary)
          array[arrayIndex++] = entry.Value;
      }

      void ICollection.CopyTo(Array array, int arrayIndex) 
      {
        _dictionary.CheckTargetArray(array, arrayIndex);

        CopyTo((BPD_Assignment[])array, arrayIndex);
      }

      public IBPD_AssignmentEnumerator GetEnumerator() 
      {
        return new ValueEnumerator(_dictionary);
      }
    
      IEnumerator IEnumerable.GetEnumerator() 
      {
        return (IEnumerator)GetEnumerator();
      }
    }

    // nested type: KeyList
    [Serializable] 
    private sealed class KeyList : IstringCollection, ICollection, IEnumerable
    {
      
      private BPD_AssignmentCollection _dictionary;
    
      internal KeyList(BPD_AssignmentCollection dictionary) 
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

        foreach (stringBPD_AssignmentEntry entry in _dictionary)
          array[arrayIndex++] = entry.Key;
      }

      void ICollection.CopyTo(Array array, int arrayIndex) 
      {
        _dictionary.CheckTargetArray(array, arrayIndex);

        CopyTo((string[])array, arrayIndex);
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

    // nested type: KeyEnumerator
    [Serializable] 
    private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
    {
      
      private readonly IEnumerator _innerEnumerator;
    
      internal KeyEnumerator(BPD_AssignmentCollection dictionary) 
      {
        _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
      }
      
      public string Current {
        get { return (string)_innerEnumerator.Current; }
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

    // nested type: Enumerator
    private sealed class Enumerator : IstringBPD_AssignmentEnumerator, IDictionaryEnumerator, IEnumerator
    {
      private readonly IDictionaryEnumerator _innerEnumerator;

      internal Enumerator(BPD_AssignmentCollection dictionary) 
      {
        _innerEnumerator = dictionary._innerHash.GetEnumerator();
      }

      public stringBPD_AssignmentEntry Current 
      {
        // Builds a new entry on every read from the current Key and Value.
        get { return new stringBPD_AssignmentEntry(Key, Value); }
      }

      object IEnumerator.Current 
      {
        // Returns the table's DictionaryEntry, not a stringBPD_AssignmentEntry, so code
        // enumerating through plain IEnumerable sees DictionaryEntry items.
        get { return _innerEnumerator.Current; }
      }

      public stringBPD_AssignmentEntry Entry 
      {
        get { return new stringBPD_AssignmentEntry(Key, Value); }
      }

      DictionaryEntry IDictionaryEnumerator.Entry 
      {
        get { return _innerEnumerator.Entry; }
      }

      public string Key 
      {
        get { return (string)_innerEnumerator.Key; }
      }

      object IDictionaryEnumerator.Key 
      {
        get { return _innerEnumerator.Key; }
      }

      public BPD_Assignment Value 
      {
        get { return (BPD_Assignment)_innerEnumerator.Value; }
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
  
	}

}
