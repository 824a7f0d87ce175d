/*
 * Maps string keys to BPD_Expression objects and stores every entry in one Hashtable held in
 * _innerHash. Typed members work on that table directly, and the explicit IDictionary, ICollection
 * and IEnumerable members cast their object arguments and forward to the typed ones. Keys and
 * Values hand out cached view objects, and every enumerator wraps one of the table's own
 * enumerators, so none of them copies data. The private Tag constructor lets Clone and
 * Synchronized create an instance and then set its table to a shallow copy or a synchronized
 * wrapper.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{   
    /// <summary>
    /// Its non-generic members accept objects but cast them, so a wrong key or value type throws
    /// InvalidCastException instead of being stored.
    /// </summary>
    [Serializable]
    public class BPD_ExpressionCollection : ICloneable, IstringBPD_ExpressionDictionary, ICollection, IDictionary, IEnumerable
    {
        /// <summary>
        /// All entries live here; every constructor except the Tag one assigns a fresh table.
        /// </summary>
        private System.Collections.Hashtable _innerHash;
        private KeyList _keyList;
        private ValueList _valueList;

        /// <summary>
        /// Leaves _innerHash null so the caller can assign a cloned or wrapped table without first
        /// allocating one it would discard.
        /// </summary>
        private BPD_ExpressionCollection(Tag tag)
        {
        }

        public BPD_ExpressionCollection()
        {
            _innerHash = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Custom hashing and equality apply to every lookup; with a case-insensitive provider and
        /// comparer, "X" and "x" refer to one entry.
        /// </summary>
        public BPD_ExpressionCollection(IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(provider, comparer);
        }

        public BPD_ExpressionCollection(int capacity)
        {
            _innerHash = new System.Collections.Hashtable(capacity);
        }

        public BPD_ExpressionCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(capacity, provider, comparer);
        }

        /// <summary>
        /// The loadFactor must lie between 0.1 and 1.0 or Hashtable throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BPD_ExpressionCollection(int capacity, float loadFactor)
        {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor);
        }

        public BPD_ExpressionCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor, provider, comparer);
        }

        /// <summary>
        /// Produces a separate table holding the same BPD_Expression objects, built with default
        /// hashing and comparison whatever the source used.
        /// </summary>
        public BPD_ExpressionCollection(BPD_ExpressionCollection dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");
            _innerHash = new System.Collections.Hashtable(dictionary._innerHash);
        }

        /// <summary>
        /// Passing null makes Hashtable throw ArgumentNullException; values of other types are
        /// copied as they are and fail with InvalidCastException when read through the typed
        /// indexer or enumerator.
        /// </summary>
        public BPD_ExpressionCollection(IDictionary dictionary)
        {
            _innerHash = new System.Collections.Hashtable(dictionary);
        }

        public BPD_ExpressionCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(dictionary, provider, comparer);
        }

        public BPD_ExpressionCollection(IDictionary dictionary, float loadFactor)
        {
            _innerHash = new System.Collections.Hashtable(dictionary, loadFactor);
        }

        public BPD_ExpressionCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(dictionary, loadFactor, provider, comparer);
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
        /// A missing key reads as null rather than throwing; assigning to a missing key adds it and
        /// assigning to an existing key overwrites it.
        /// </summary>
        public BPD_Expression this[string key]
        {
            get { return (BPD_Expression)_innerHash[key]; }
            set { _innerHash[key] = value; }
        }

        /// <summary>
        /// Casts before forwarding, so a value of the wrong type throws InvalidCastException and
        /// leaves the table unchanged.
        /// </summary>
        object IDictionary.this[object key]
        {
            get { return this[(string)key]; }
            set { this[(string)key] = (BPD_Expression)value; }
        }

        /// <summary>
        /// Built once and cached; the returned list is a live view, so keys added later also appear
        /// in it.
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
            get { return (ICollection)this.Keys; }
        }

        public object SyncRoot
        {
            get { return _innerHash.SyncRoot; }
        }

        /// <summary>
        /// Cached like Keys; the view reads the current table each time instead of taking a
        /// snapshot.
        /// </summary>
        public virtual IBPD_ExpressionCollection Values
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
            get { return (ICollection)this.Values; }
        }

        /// <summary>
        /// A duplicate key throws ArgumentException, and a null key throws ArgumentNullException.
        /// </summary>
        public void Add(string key, BPD_Expression value)
        {
            _innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value)
        {
            this.Add((string)key, (BPD_Expression)value);
        }

        public void Clear()
        {
            _innerHash.Clear();
        }

        /// <summary>
        /// The copy has its own table, but Hashtable.Clone is shallow, so the two collections hold
        /// the same BPD_Expression objects; changing an expression is visible through both.
        /// </summary>
        public object Clone()
        {
            BPD_ExpressionCollection dictionary = new BPD_ExpressionCollection(Tag.Default);
            dictionary._innerHash = (System.Collections.Hashtable)_innerHash.Clone();
            return dictionary;
        }

        /// <summary>
        /// Checks keys only and answers the same as ContainsKey.
        /// </summary>
        public bool Contains(string key)
        {
            return _innerHash.Contains(key);
        }

        bool IDictionary.Contains(object key)
        {
            return this.Contains((string)key);
        }

        public bool ContainsKey(string key)
        {
            return _innerHash.ContainsKey(key);
        }

        /// <summary>
        /// Compares each stored value in turn with Equals, so it takes time in proportion to Count.
        /// </summary>
        public bool ContainsValue(BPD_Expression value)
        {
            return _innerHash.ContainsValue(value);
        }

        /// <summary>
        /// Does no validation itself and writes entries in enumeration order from arrayIndex on; an
        /// array that is too short throws IndexOutOfRangeException from the array partway through.
        /// </summary>
        public void CopyTo(stringBPD_ExpressionEntry[] array, int arrayIndex)
        {
            foreach (stringBPD_ExpressionEntry entry in this)
                array[arrayIndex++] = entry;
        }

        /// <summary>
        /// After the checks pass, an array whose element type is not stringBPD_ExpressionEntry
        /// still throws InvalidCastException at the cast.
        /// </summary>
        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            this.CheckTargetArray(array, arrayIndex);
            this.CopyTo((stringBPD_ExpressionEntry[])array, arrayIndex);
        }

        /// <summary>
        /// Wraps the table's own enumerator, so order is unspecified and any change to the
        /// collection during a pass makes MoveNext throw InvalidOperationException.
        /// </summary>
        public IstringBPD_ExpressionEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return (IDictionaryEnumerator)this.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)this.GetEnumerator();
        }

        public void Remove(string key)
        {
            _innerHash.Remove(key);
        }

        void IDictionary.Remove(object key)
        {
            this.Remove((string)key);
        }

        /// <summary>
        /// The new collection wraps the original's table instead of copying it, so both see every
        /// change, but only calls through the wrapper are synchronized.
        /// </summary>
        public static BPD_ExpressionCollection Synchronized(BPD_ExpressionCollection dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");
            BPD_ExpressionCollection collection = new BPD_ExpressionCollection(Tag.Default);
            collection._innerHash = System.Collections.Hashtable.Synchronized(dictionary._innerHash);
            return collection;
        }

        /// <summary>
        /// Example: with 3 entries, a 5-slot array and arrayIndex 2, there are 5 - 2 = 3 free
        /// slots, so the check passes; arrayIndex 3 would fail. An arrayIndex equal to Length is
        /// accepted when the collection is empty, so an empty array fits.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            // Rank must be checked before the length tests, since a multidimensional array's
            // Length is its total element count.
            if (array.Rank > 1)
                throw new ArgumentException("Argument cannot be multidimensional.", "array");
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            if (arrayIndex > array.Length)
                throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
            if (_innerHash.Count > array.Length - arrayIndex)
                throw new ArgumentException("Argument section must be large enough for collection.", "array");
        }

        /// <summary>
        /// Each typed Current or Entry read builds a new entry from the current key and value,
        /// while the non-generic Current and Entry return the inner DictionaryEntry unchanged.
        /// </summary>
        private sealed class Enumerator : IstringBPD_ExpressionEnumerator, IDictionaryEnumerator
        {            
            private readonly System.Collections.IDictionaryEnumerator _innerEnumerator;

            internal Enumerator(BPD_ExpressionCollection dictionary)
            {                
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            public stringBPD_ExpressionEntry Current
            {
                get { return new stringBPD_ExpressionEntry(this.Key, this.Value); }
            }

            object IEnumerator.Current
            {
                get { return _innerEnumerator.Current; }
            }

            public stringBPD_ExpressionEntry Entry
            {
                get { return new stringBPD_ExpressionEntry(this.Key, this.Value); }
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

            public BPD_Expression Value
            {
                get { return (BPD_Expression)_innerEnumerator.Value; }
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

        /// <summary>
        /// Holds just its owner, so Count, IsSynchronized and SyncRoot mirror the collection at the
        /// moment they are read.
        /// </summary>
        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable
        {
            private BPD_ExpressionCollection _dictionary;

            internal KeyList(BPD_ExpressionCollection dictionary)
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

            /// <summary>
            /// Enumerates whole entries and keeps only each Key; e.g. with 2 entries, arrayIndex 1
            /// and a 3-slot array, slots 1 and 2 receive the keys.
            /// </summary>
            public void CopyTo(string[] array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_ExpressionEntry entry in _dictionary)
                    array[arrayIndex++] = entry.Key;
            }

            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo((string[])array, arrayIndex);
            }

            public IstringEnumerator GetEnumerator()
            {
                return new KeyEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator)this.GetEnumerator();
            }
        }

        /// <summary>
        /// Enumerates the Hashtable's Keys collection, whose order matches that of its Values
        /// collection.
        /// </summary>
        [Serializable]
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(BPD_ExpressionCollection dictionary)
            {
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }

            public string Current
            {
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

        /// <summary>
        /// Values view shaped like KeyList; it copies nothing and reads the owner on each call.
        /// </summary>
        [Serializable]
        private sealed class ValueList : IBPD_ExpressionCollection, ICollection, IEnumerable
        {
            private BPD_ExpressionCollection _dictionary;

            internal ValueList(BPD_ExpressionCollection dictionary)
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

            public void CopyTo(BPD_Expression[] array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_ExpressionEntry entry in _dictionary)
                    array[arrayIndex++] = entry.Value;
            }

            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo((BPD_Expression[])array, arrayIndex);
            }

            public IBPD_ExpressionEnumerator GetEnumerator()
            {
                return new ValueEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator)this.GetEnumerator();
            }
        }

        /// <summary>
        /// Casts each value from the table's Values collection to BPD_Expression as it is read.
        /// </summary>
        [Serializable]
        private sealed class ValueEnumerator : IBPD_ExpressionEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal ValueEnumerator(BPD_ExpressionCollection dictionary)
            {
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public BPD_Expression Current
            {
                get { return (BPD_Expression)_innerEnumerator.Current; }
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
        /// Its only value serves to pick the private constructor.
        /// </summary>
        private enum Tag
        {
            Default
        }
    }
}
