/*
 * Typed dictionary from string IDs to artifacts, built over one non-generic Hashtable. Every typed
 * and interface member forwards to that table, casting keys to string and values to BPD_Artifact,
 * so wrong-typed input through the IDictionary members fails with InvalidCastException. The key
 * view, the value view and the three enumerators all read the same table, so they reflect later
 * changes to it. The entry struct converts to and from DictionaryEntry for callers using the
 * untyped interfaces. Clone and Synchronized build an empty instance through the private Tag
 * constructor and then give it its own table or a synchronized wrapper over the source table.
 */
using System;
using System.Collections;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    #region StrongTypes
/// <summary>
/// Typed key and value pair for the artifact dictionary; conversion from a DictionaryEntry leaves a
/// field at its default when that part is null.
/// </summary>
[Serializable]
public struct stringBPD_ArtifactEntry
{
    string _key;
    BPD_Artifact _value;

    public stringBPD_ArtifactEntry(string key, BPD_Artifact value)
    {
        _key = key;
        _value = value;
    }

    public string Key
    {
        get { return _key; }
        set { _key = value; }
    }

    public BPD_Artifact Value
    {
        get { return _value; }
        set { _value = value; }
    }

    /// <summary>
    /// A non-null key that is not a string, or a non-null value that is not an artifact, throws
    /// InvalidCastException here instead of giving a partial entry.
    /// </summary>
    public static implicit operator stringBPD_ArtifactEntry(DictionaryEntry entry)
    {
        stringBPD_ArtifactEntry e = default(stringBPD_ArtifactEntry);
        if (entry.Key != null)
            e.Key = (string) entry.Key;
        if (entry.Value != null)
            e.Value = (BPD_Artifact) entry.Value;
        return e;
    }

    /// <summary>
    /// This direction does no casts, so it never throws and a null key or value passes through
    /// unchanged.
    /// </summary>
    public static implicit operator DictionaryEntry(stringBPD_ArtifactEntry pair)
    {
        return new DictionaryEntry(pair.Key, pair.Value);
    }
}

    #endregion
    /// <summary>
    /// Typed wrapper around a Hashtable that maps string IDs to artifacts; every operation passes
    /// through to the inner table.
    /// </summary>
    [Serializable]
    public class BPD_ArtifactCollection : IstringBPD_ArtifactDictionary, IstringBPD_ArtifactCollection, IDictionary, ICloneable
    {
        /// <summary>
        /// The store behind every member; it stays null only between the Tag constructor and the
        /// assignment made in Clone or Synchronized.
        /// </summary>
        Hashtable _innerHash;
        /// <summary>
        /// Cached views, made on the first read of Keys or Values and then reused by this instance;
        /// a clone starts with neither.
        /// </summary>
        KeyList _keyList;
        ValueList _valueList;

        /// <summary>
        /// Used only to give the private constructor a signature distinct from the public
        /// parameterless one.
        /// </summary>
        private enum Tag
        {
            Default,
        }
        
        /// <summary>
        /// Leaves the inner table unset so that Clone and Synchronized can assign their own.
        /// </summary>
        private BPD_ArtifactCollection(Tag tag)
        {
        }

        public BPD_ArtifactCollection()
        {
            _innerHash = new Hashtable();
        }

        /// <summary>
        /// The provider and comparer decide key hashing and equality in place of the keys' own
        /// GetHashCode and Equals.
        /// </summary>
        public BPD_ArtifactCollection(IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(provider, comparer);
        }

        public BPD_ArtifactCollection(int capacity)
        {
            _innerHash = new Hashtable(capacity);
        }

        public BPD_ArtifactCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(capacity, provider, comparer);
        }

        /// <summary>
        /// The load factor goes straight to Hashtable, which rejects values outside 0.1 to 1.0 with
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BPD_ArtifactCollection(int capacity, float loadFactor)
        {
            _innerHash = new Hashtable(capacity, loadFactor);
        }

        public BPD_ArtifactCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
        }
        
        /// <summary>
        /// Copies the entries into a new table, so later adds and removes on either collection do
        /// not affect the other, while the artifacts stay shared. The copy uses the default hashing
        /// and comparison, not those of the source.
        /// </summary>
        public BPD_ArtifactCollection(BPD_ArtifactCollection dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");
            _innerHash = new Hashtable(dictionary._innerHash);
        }

        /// <summary>
        /// No null check of its own; Hashtable throws ArgumentNullException for a null source.
        /// Entries are not type-checked, so a non-string key or non-artifact value only fails
        /// later, with InvalidCastException, when read through a typed member.
        /// </summary>
        public BPD_ArtifactCollection(IDictionary dictionary)
        {
            _innerHash = new Hashtable(dictionary);
        }

        public BPD_ArtifactCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(dictionary, provider, comparer);
        }

        public BPD_ArtifactCollection(IDictionary dictionary, float loadFactor)
        {
            _innerHash = new Hashtable(dictionary, loadFactor);
        }

        public BPD_ArtifactCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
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

        public BPD_Artifact this[string key]
        {
            // A missing key returns null instead of throwing.
            get { return (BPD_Artifact) _innerHash[key]; }
            // Assigning to a present key replaces its value and assigning to a new key adds it,
            // unlike Add, which throws on a duplicate; a null key throws ArgumentNullException.
            set { _innerHash[key] = value; }
        }

        /// <summary>
        /// Untyped access casts first, so a non-string key or non-artifact value throws
        /// InvalidCastException before the table is touched.
        /// </summary>
        object IDictionary.this[object key]
        {
            get { return this[(string) key]; }
            set { this[(string) key] = (BPD_Artifact) value; }
        }
    
        /// <summary>
        /// The key and value views are created lazily and stay live: they read the current contents
        /// of the table rather than a copy.
        /// </summary>
        public IstringCollection Keys
        {
            get
            {
                if (_keyList == null)
                    _keyList = new KeyList(this);
                return _keyList;
            }
        }

        ICollection IDictionary.Keys
        {
            // The cast succeeds because KeyList implements ICollection as well as the typed
            // interface.
            get { return (ICollection) Keys; }
        }

        public object SyncRoot
        {
            get { return _innerHash.SyncRoot; }
        }

        public virtual IBPD_ArtifactCollection Values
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
            // The cast succeeds because ValueList implements ICollection as well as the typed
            // interface.
            get { return (ICollection) Values; }
        }

        /// <summary>
        /// Throws ArgumentException when the key is already present and ArgumentNullException for a
        /// null key; a null value is stored as given.
        /// </summary>
        public void Add(string key, BPD_Artifact value)
        {
            _innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value)
        {
            Add((string) key, (BPD_Artifact) value);
        }

        public void Clear()
        {
            _innerHash.Clear();
        }

        /// <summary>
        /// A shallow copy; the artifacts themselves are shared with the source.
        /// </summary>
        public object Clone()
        {
            // The Tag constructor allocates no table, so none is built and thrown away before the
            // clone's own is assigned.
            BPD_ArtifactCollection dictionary = new BPD_ArtifactCollection(Tag.Default);
            // Hashtable.Clone copies the entries and keeps the source table's hashing and
            // comparison.
            dictionary._innerHash = (Hashtable) _innerHash.Clone();
            return dictionary;
        }

        public bool Contains(string key)
        {
            // Gives the same result as ContainsKey; both test keys, never values.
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

        public bool ContainsValue(BPD_Artifact value)
        {
            // Scans the entries comparing each with Equals, so it costs time in proportion to
            // Count, unlike the key lookups.
            return _innerHash.ContainsValue(value);
        }

        /// <summary>
        /// Does no bounds check of its own; a target array that is too short throws
        /// IndexOutOfRangeException part-way through.
        /// </summary>
        public void CopyTo(stringBPD_ArtifactEntry[] array, int arrayIndex)
        {
            // Entries come out in the table's internal bucket order, which does not follow
            // insertion order.
            foreach (stringBPD_ArtifactEntry entry in this)
                array[arrayIndex++] = entry;
        }

        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            // Validation runs before the cast, so a null, multidimensional or too short array gets
            // an argument exception rather than a cast error.
            CheckTargetArray(array, arrayIndex);
            // A target array that is not of the entry type fails this cast with
            // InvalidCastException.
            CopyTo((stringBPD_ArtifactEntry[]) array, arrayIndex);
        }

        public IstringBPD_ArtifactEnumerator GetEnumerator()
        {
            // Each call returns a new enumerator over the inner table; adding or removing entries
            // while it is in use makes its next MoveNext throw InvalidOperationException.
            return new Enumerator(this);
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            // Enumerator implements IDictionaryEnumerator, so this cast always succeeds.
            return (IDictionaryEnumerator) GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator) GetEnumerator();
        }

        public void Remove(string key)
        {
            // Removing a key that is not present does nothing; a null key throws
            // ArgumentNullException.
            _innerHash.Remove(key);
        }

        void IDictionary.Remove(object key)
        {
            Remove((string) key);
        }

        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection
        {
            /// <summary>
            /// Holds the owning collection itself, not a copy, so Count and enumeration follow its
            /// current contents.
            /// </summary>
            BPD_ArtifactCollection _dictionary;

            internal KeyList(BPD_ArtifactCollection dictionary)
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
                // Room for the full Count is checked before any key is written, so a short array
                // fails without being partly filled.
                _dictionary.CheckTargetArray(array, arrayIndex);

                foreach (stringBPD_ArtifactEntry entry in _dictionary)
                    array[arrayIndex++] = entry.Key;
            }

            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // A target array whose element type is not string fails this cast after the size
                // check has passed.
                CopyTo((string[]) array, arrayIndex);
            }

            public IstringEnumerator GetEnumerator()
            {
                return new KeyEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator) GetEnumerator();
            }
        }

        [Serializable]
        private sealed class ValueList : IBPD_ArtifactCollection, ICollection
        {
            BPD_ArtifactCollection _dictionary;

            internal ValueList(BPD_ArtifactCollection dictionary)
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

            public void CopyTo(BPD_Artifact[] array, int arrayIndex)
            {
                // Room for the full Count is checked before any value is written, so a short array
                // is left untouched.
                _dictionary.CheckTargetArray(array, arrayIndex);

                foreach (stringBPD_ArtifactEntry entry in _dictionary)
                    array[arrayIndex++] = entry.Value;
            }

            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // A target array whose element type is not BPD_Artifact fails this cast after the
                // size check has passed.
                CopyTo((BPD_Artifact[]) array, arrayIndex);
            }

            public IBPD_ArtifactEnumerator GetEnumerator()
            {
                return new ValueEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator) GetEnumerator();
            }
        }

        /// <summary>
        /// Wraps the table's own dictionary enumerator; the typed members cast its key and value,
        /// while the untyped members hand them back unchanged.
        /// </summary>
        private sealed class Enumerator : IstringBPD_ArtifactEnumerator, IDictionaryEnumerator
        {
            readonly IDictionaryEnumerator _innerEnumerator;

            internal Enumerator(BPD_ArtifactCollection dictionary)
            {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            public stringBPD_ArtifactEntry Current
            {
                // Current and Entry build a new struct on every read from the inner enumerator's
                // present position; before the first MoveNext or after the last, the inner
                // enumerator throws InvalidOperationException.
                get { return new stringBPD_ArtifactEntry(Key, Value); }
            }

            object IEnumerator.Current
            {
                // Returns the inner enumerator's boxed DictionaryEntry, not the typed struct, so
                // untyped callers see DictionaryEntry values.
                get { return _innerEnumerator.Current; }
            }

            public stringBPD_ArtifactEntry Entry
            {
                get { return new stringBPD_ArtifactEntry(Key, Value); }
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

            public BPD_Artifact Value
            {
                get { return (BPD_Artifact) _innerEnumerator.Value; }
            }

            object IDictionaryEnumerator.Value
            {
                get { return _innerEnumerator.Value; }
            }

            /// <summary>
            /// Returns false once every entry has been visited; Reset starts the walk again from
            /// before the first entry.
            /// </summary>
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
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
        {
            readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(BPD_ArtifactCollection dictionary)
            {
                // Walks the table's key collection directly, so it yields keys in the table's own
                // order and fails the same way if the table changes during the walk.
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
        private sealed class ValueEnumerator : IBPD_ArtifactEnumerator, IEnumerator
        {
            readonly IEnumerator _innerEnumerator;

            internal ValueEnumerator(BPD_ArtifactCollection dictionary)
            {
                // Walks the table's value collection directly, with the same ordering and the same
                // failure on change as the key walk.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public BPD_Artifact Current
            {
                get { return (BPD_Artifact) _innerEnumerator.Current; }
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
        /// The wrapper shares the same inner table, so writes through either object are seen by
        /// both.
        /// </summary>
        public static BPD_ArtifactCollection Synchronized(BPD_ArtifactCollection dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            // The Tag constructor leaves the table unset so the synchronized wrapper can be put in
            // its place.
            BPD_ArtifactCollection syncDictionary = new BPD_ArtifactCollection(Tag.Default);
            // Hashtable.Synchronized locks writes made through this wrapper; writes made through
            // the original instance go to the same table without taking that lock.
            syncDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);
            return syncDictionary;
        }

        /// <summary>
        /// Any array that is non-null, one-dimensional and has room for Count items from arrayIndex
        /// on is accepted. For example, 3 entries at index 2 need a Length of at least 5.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            // A single dimension is required because the copy loops assign by one running index.
            if (array.Rank > 1)
                throw new ArgumentException("Argument cannot be multidimensional.", "array");
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            // An index equal to Length is accepted when there is nothing to copy.
            if (arrayIndex > array.Length) 
                throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
            // Written as a subtraction on the array side so no sum can overflow; with Length 4 and
            // index 1 there are 3 free slots, so a Count of 4 throws here.
            if (_innerHash.Count > array.Length - arrayIndex)
                throw new ArgumentException("Argument section must be large enough for collection.", "array");
        }
    }
}
