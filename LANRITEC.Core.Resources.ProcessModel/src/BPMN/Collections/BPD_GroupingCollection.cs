/*
 * Keeps a map from string keys to BPD_Grouping values by wrapping one non-generic Hashtable, and
 * every member passes its work to that table. The typed members cast at the boundary. The explicit
 * IDictionary and ICollection members cast their object arguments to string or BPD_Grouping and
 * then call the typed members, so an argument of the wrong type throws InvalidCastException. Keys
 * and Values return views that are created on first use and hold a reference back to this
 * instance, so they read the live table rather than a snapshot. Clone and Synchronized build an
 * instance through the private constructor and then assign its table directly.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Xml.Serialization;

    using LANRITEC.Core.Runtime;
    using LANRITEC.Core.Resources;            
    using LANRITEC.Core.Resources.ProcessModel;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;      

    #endregion Using Directives

    /// <summary>
    /// BPD_GroupingCollection
    /// </summary>
    [Serializable]
    public class BPD_GroupingCollection : IstringBPD_GroupingDictionary, ICollection, IDictionary, IEnumerable
    {
        #region Fields

        /// <summary>
        /// Holds every entry, and every public member reads or writes it. Only Clone and
        /// Synchronized replace it, and they do so on a freshly built instance before returning it.
        /// </summary>
        private System.Collections.Hashtable _innerHash;
        /// <summary>
        /// Created on first access to Keys and then reused. It holds no keys of its own, so it
        /// reflects later adds and removes.
        /// </summary>
        private KeyList _keyList;
        private ValueList _valueList;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Leaves _innerHash null, so the caller must assign a table before the instance is used.
        /// The Tag parameter exists only to tell this overload apart from the public ones.
        /// </summary>
        private BPD_GroupingCollection(Tag tag) { }

        public BPD_GroupingCollection()
        { _innerHash = new System.Collections.Hashtable(); }

        /// <summary>
        /// The provider and comparer decide key hashing and equality. For example, a
        /// case-insensitive pair makes "A" and "a" the same key.
        /// </summary>
        public BPD_GroupingCollection(IHashCodeProvider provider, IComparer comparer)
        { _innerHash = new System.Collections.Hashtable(provider, comparer); }

        public BPD_GroupingCollection(int capacity)
        { _innerHash = new System.Collections.Hashtable(capacity); }

        public BPD_GroupingCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
        { _innerHash = new System.Collections.Hashtable(capacity, provider, comparer); }

        /// <summary>
        /// Hashtable accepts load factors from 0.1 to 1.0 and throws ArgumentOutOfRangeException
        /// outside that range.
        /// </summary>
        public BPD_GroupingCollection(int capacity, float loadFactor)
        { _innerHash = new System.Collections.Hashtable(capacity, loadFactor); }

        public BPD_GroupingCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        { _innerHash = new System.Collections.Hashtable(capacity, loadFactor, provider, comparer); }

        /// <summary>
        /// Copies the entry references, so both collections share the same BPD_Grouping objects.
        /// The new table uses default key hashing and equality, whatever provider and comparer the
        /// source used.
        /// </summary>
        public BPD_GroupingCollection(BPD_GroupingCollection dictionary)
        {
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            _innerHash = new System.Collections.Hashtable(dictionary._innerHash);
        }

        /// <summary>
        /// Values are not checked here. A value that is not a BPD_Grouping throws
        /// InvalidCastException only later, when it is read through the typed indexer or an
        /// enumerator.
        /// </summary>
        public BPD_GroupingCollection(IDictionary dictionary)
        { _innerHash = new System.Collections.Hashtable(dictionary); }

        public BPD_GroupingCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
        { _innerHash = new System.Collections.Hashtable(dictionary, provider, comparer); }

        public BPD_GroupingCollection(IDictionary dictionary, float loadFactor)
        { _innerHash = new System.Collections.Hashtable(dictionary, loadFactor); }

        public BPD_GroupingCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        { _innerHash = new System.Collections.Hashtable(dictionary, loadFactor, provider, comparer); }

        #endregion Constructors

        #region Properties

        public int Count
        { get { return _innerHash.Count; } }

        public bool IsFixedSize
        { get { return _innerHash.IsFixedSize; } }

        public bool IsReadOnly
        { get { return _innerHash.IsReadOnly; } }

        public bool IsSynchronized
        { get { return _innerHash.IsSynchronized; } }

        /// <summary>
        /// Get returns null for a missing key, because Hashtable returns null and casting null
        /// succeeds. Set adds a new entry or overwrites an existing one, whereas Add throws on a
        /// duplicate key.
        /// </summary>
        public BPD_Grouping this[System.String key]
        {
            get { return (BPD_Grouping)_innerHash[key]; }
            set { _innerHash[key] = value; }
        }

        /// <summary>
        /// A key that is not a string throws InvalidCastException. A null value passes the cast and
        /// is stored.
        /// </summary>
        object IDictionary.this[object key]
        {
            get { return this[(string)key]; }
            set { this[(System.String)key] = (BPD_Grouping)value; }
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

        /// <summary>
        /// The cast succeeds because KeyList implements ICollection.
        /// </summary>
        ICollection IDictionary.Keys
        { get { return (ICollection)Keys; } }

        public object SyncRoot
        { get { return _innerHash.SyncRoot; } }

        public virtual IBPD_GroupingCollection Values
        {
            get
            {
                if (_valueList == null)
                    _valueList = new ValueList(this);
                return _valueList;
            }
        }

        ICollection IDictionary.Values
        { get { return (ICollection)Values; } }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Hashtable.Add throws ArgumentException for a key that is already present and
        /// ArgumentNullException for a null key.
        /// </summary>
        public void Add(System.String key, BPD_Grouping value)
        { _innerHash.Add(key, value); }

        void IDictionary.Add(object key, object value)
        { Add((System.String)key, (BPD_Grouping)value); }

        public void Clear()
        { _innerHash.Clear(); }

        /// <summary>
        /// The copy is shallow: the groupings are shared with the original. The clone's views start
        /// null and are created on demand over the clone's own table.
        /// </summary>
        public object Clone()
        {
            BPD_GroupingCollection newCollection = new BPD_GroupingCollection(Tag.Default);
            newCollection._innerHash = (System.Collections.Hashtable)_innerHash.Clone();
            return newCollection;
        }

        /// <summary>
        /// Gives the same result as ContainsKey; both test only keys.
        /// </summary>
        public bool Contains(System.String key)
        { return _innerHash.Contains(key); }

        bool IDictionary.Contains(object key)
        { return Contains((System.String)key); }

        public bool ContainsKey(System.String key)
        { return _innerHash.ContainsKey(key); }

        /// <summary>
        /// Scans every value and compares each with Equals, so its cost grows with Count.
        /// </summary>
        public bool ContainsValue(BPD_Grouping value)
        { return _innerHash.ContainsValue(value); }

        /// <summary>
        /// With zero entries the check is skipped and the loop writes nothing, so even a null array
        /// is accepted. For example, 3 entries into an array of length 5 at index 2 passes, because
        /// 3 is not greater than 5 - 2; at index 3 it throws.
        /// </summary>
        public void CopyTo(stringBPD_GroupingEntry[] array, int arrayIndex)
        {
            if (_innerHash.Count > 0) CheckTargetArray(array, arrayIndex);
            foreach (stringBPD_GroupingEntry entry in this)
                array[arrayIndex++] = entry;
        }

        /// <summary>
        /// Here the check runs even on an empty collection, so a null array always throws. An array
        /// whose element type is not stringBPD_GroupingEntry then fails the cast with
        /// InvalidCastException.
        /// </summary>
        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            CheckTargetArray(array, arrayIndex);
            CopyTo((stringBPD_GroupingEntry[])array, arrayIndex);
        }

        /// <summary>
        /// Each call returns a new enumerator over the live table. Changing the table during
        /// enumeration makes Hashtable throw InvalidOperationException on the next MoveNext.
        /// </summary>
        public IstringBPD_GroupingEnumerator GetEnumerator()
        { return new Enumerator(this); }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        { return (IDictionaryEnumerator)GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator()
        { return (IEnumerator)GetEnumerator(); }

        public void Remove(System.String key)
        { _innerHash.Remove(key); }

        void IDictionary.Remove(object key)
        { Remove((System.String)key); }

        /// <summary>
        /// The returned instance shares its entries with the argument, so changes made through
        /// either one are visible in both. Only access through the returned instance goes through
        /// the synchronized wrapper.
        /// </summary>
        public static BPD_GroupingCollection Synchronized(BPD_GroupingCollection dictionary)
        {
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            BPD_GroupingCollection newCollection = new BPD_GroupingCollection(Tag.Default);
            newCollection._innerHash = System.Collections.Hashtable.Synchronized(dictionary._innerHash);
            return newCollection;
        }

        /// <summary>
        /// Checks run in a fixed order: null, then rank, then a negative index, then an index past
        /// the end, then room left.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex)
        {
            if (array == null) throw new ArgumentNullException("array");
            if (array.Rank > 1) throw new ArgumentException("Argument cannot be multidimensional.", "array");
            if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            // An arrayIndex equal to array.Length is accepted when the collection is empty.
            if (arrayIndex > array.Length) throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
            // For example, 4 entries into an array of length 6 at index 3 leave only 3 slots, so
            // this throws.
            if (_innerHash.Count > (array.Length - arrayIndex)) throw new ArgumentException("Argument section must be large enough for collection.", "array");
        }

        #endregion Methods

        #region Nested type: Enumerator

        /// <summary>
        /// Adapts the table's dictionary enumerator. The typed members cast each key and value,
        /// while the non-generic members return the raw objects unchanged.
        /// </summary>
        private sealed class Enumerator : IstringBPD_GroupingEnumerator, IDictionaryEnumerator, IEnumerator
        {
            private readonly System.Collections.IDictionaryEnumerator _innerEnumerator;
            internal Enumerator(BPD_GroupingCollection dictionary)
            { _innerEnumerator = dictionary._innerHash.GetEnumerator(); }

            /// <summary>
            /// Builds a new entry on every read from Key and Value. A stored value that is not a
            /// BPD_Grouping throws InvalidCastException here.
            /// </summary>
            public stringBPD_GroupingEntry Current
            { get { return new stringBPD_GroupingEntry(Key, Value); } }

            /// <summary>
            /// Yields the table's boxed DictionaryEntry, not a stringBPD_GroupingEntry, so
            /// non-generic callers see a different element type.
            /// </summary>
            object IEnumerator.Current
            { get { return _innerEnumerator.Current; } }

            public stringBPD_GroupingEntry Entry
            { get { return new stringBPD_GroupingEntry(Key, Value); } }

            DictionaryEntry IDictionaryEnumerator.Entry
            { get { return _innerEnumerator.Entry; } }

            public System.String Key
            { get { return (System.String)_innerEnumerator.Key; } }

            object IDictionaryEnumerator.Key
            { get { return _innerEnumerator.Key; } }

            public BPD_Grouping Value
            { get { return (BPD_Grouping)_innerEnumerator.Value; } }

            object IDictionaryEnumerator.Value
            { get { return _innerEnumerator.Value; } }

            public bool MoveNext()
            { return _innerEnumerator.MoveNext(); }

            public void Reset()
            { _innerEnumerator.Reset(); }
        }

        #endregion Nested type: Enumerator

        #region Nested type: KeyList

        /// <summary>
        /// A live view of the keys: Count, IsSynchronized and SyncRoot all read the owning
        /// dictionary.
        /// </summary>
        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable
        {
            private BPD_GroupingCollection _dictionary;
            internal KeyList(BPD_GroupingCollection dictionary)
            { _dictionary = dictionary; }

            public int Count
            { get { return _dictionary.Count; } }

            public bool IsSynchronized
            { get { return _dictionary.IsSynchronized; } }

            public object SyncRoot
            { get { return _dictionary.SyncRoot; } }

            /// <summary>
            /// The size check uses the dictionary's Count, which equals the number of keys. Keys
            /// are written in the dictionary's enumeration order.
            /// </summary>
            public void CopyTo(string[] array, System.Int32 arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_GroupingEntry entry in _dictionary)
                    array[arrayIndex++] = entry.Key;
            }

            /// <summary>
            /// An array that is not a string[] passes the size check and then throws
            /// InvalidCastException.
            /// </summary>
            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                CopyTo((string[])array, arrayIndex);
            }

            public IstringEnumerator GetEnumerator()
            { return new KeyEnumerator(_dictionary); }

            IEnumerator IEnumerable.GetEnumerator()
            { return (IEnumerator)GetEnumerator(); }
        }

        #endregion Nested type: KeyList

        #region Nested type: KeyEnumerator

        [Serializable]
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
        {
            private readonly System.Collections.IEnumerator _innerEnumerator;
            /// <summary>
            /// Walks the table's own Keys collection rather than the entry enumerator, so it
            /// returns keys without building entry objects.
            /// </summary>
            internal KeyEnumerator(BPD_GroupingCollection dictionary)
            { _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator(); }

            public System.String Current
            { get { return (System.String)_innerEnumerator.Current; } }

            object IEnumerator.Current
            { get { return _innerEnumerator.Current; } }

            public bool MoveNext()
            { return _innerEnumerator.MoveNext(); }

            public void Reset()
            { _innerEnumerator.Reset(); }
        }

        #endregion Nested type: KeyEnumerator

        #region Nested type: ValueList

        [Serializable]
        private sealed class ValueList : IBPD_GroupingCollection, ICollection, IEnumerable
        {
            private BPD_GroupingCollection _dictionary;
            internal ValueList(BPD_GroupingCollection dictionary)
            { _dictionary = dictionary; }

            public int Count
            { get { return _dictionary.Count; } }

            public bool IsSynchronized
            { get { return _dictionary.IsSynchronized; } }

            public object SyncRoot
            { get { return _dictionary.SyncRoot; } }

            /// <summary>
            /// Values are written in the dictionary's enumeration order. If the table is unchanged
            /// between calls, that order matches the key order from KeyList.CopyTo.
            /// </summary>
            public void CopyTo(BPD_Grouping[] array, System.Int32 arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_GroupingEntry entry in _dictionary)
                    array[arrayIndex++] = entry.Value;
            }

            /// <summary>
            /// An array that is not a BPD_Grouping[] passes the size check and then throws
            /// InvalidCastException.
            /// </summary>
            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                CopyTo((BPD_Grouping[])array, arrayIndex);
            }

            public IBPD_GroupingEnumerator GetEnumerator()
            { return new ValueEnumerator(_dictionary); }

            IEnumerator IEnumerable.GetEnumerator()
            { return (IEnumerator)GetEnumerator(); }
        }

        #endregion Nested type: ValueList

        #region Nested type: ValueEnumerator

        [Serializable]
        private sealed class ValueEnumerator : IBPD_GroupingEnumerator, IEnumerator
        {
            private readonly System.Collections.IEnumerator _innerEnumerator;
            /// <summary>
            /// Walks the table's Values collection. Current casts each value, so a value of another
            /// type throws on read.
            /// </summary>
            internal ValueEnumerator(BPD_GroupingCollection dictionary)
            { _innerEnumerator = dictionary._innerHash.Values.GetEnumerator(); }

            public BPD_Grouping Current
            { get { return (BPD_Grouping)_innerEnumerator.Current; } }

            object IEnumerator.Current
            { get { return _innerEnumerator.Current; } }

            public bool MoveNext()
            { return _innerEnumerator.MoveNext(); }

            public void Reset()
            { _innerEnumerator.Reset(); }
        }

        #endregion Nested type: ValueEnumerator

        #region Nested type: Tag

        /// <summary>
        /// Used only to select the private constructor, which leaves the table unset.
        /// </summary>
        private enum Tag
        { Default = 0,
        }

        #endregion
    }
}
