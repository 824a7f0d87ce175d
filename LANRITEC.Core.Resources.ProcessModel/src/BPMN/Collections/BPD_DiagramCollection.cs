/*
 * Keeps BPD_Diagram objects under string keys in one wrapped Hashtable and exposes them through
 * typed members and through the non-generic IDictionary, ICollection and IEnumerable interfaces,
 * whose explicit members cast their arguments and forward to the typed ones. All entries live in
 * _innerHash; the nested key list, value list and enumerators own no data and read that live
 * table. The entry struct converts to and from DictionaryEntry so typed and non-generic entries
 * can be exchanged. Clone and Synchronized go through a private constructor that leaves the table
 * unset, then install a copied or wrapped table.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{   
    /// <summary>
    /// Value-type pair of a key and a diagram; the enumerator builds a fresh one on each Current or
    /// Entry read, so setting Key or Value on it never changes the collection.
    /// </summary>
    [Serializable]
    public struct stringBPD_DiagramEntry
    {
        private string _key;
        private BPD_Diagram _value;

        public stringBPD_DiagramEntry(string key, BPD_Diagram value)
        {
            _key = key;
            _value = value;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public BPD_Diagram Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A null key or value in the DictionaryEntry leaves that field at its default null; a
        /// non-null key that is not a string, or a value that is not a BPD_Diagram, throws
        /// InvalidCastException.
        /// </summary>
        public static implicit operator stringBPD_DiagramEntry(DictionaryEntry entry)
        {
            stringBPD_DiagramEntry pair = new stringBPD_DiagramEntry();
            if (entry.Key != null)
                pair.Key = (string)entry.Key;
            if (entry.Value != null)
                pair.Value = (BPD_Diagram)entry.Value;
            return pair;
        }

        /// <summary>
        /// Boxes the pair back into a DictionaryEntry so a typed entry can be passed wherever
        /// non-generic code expects one.
        /// </summary>
        public static implicit operator DictionaryEntry(stringBPD_DiagramEntry pair)
        {
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }
    [Serializable]
    public class BPD_DiagramCollection : ICloneable, IstringBPD_DiagramDictionary, ICollection, IDictionary, IEnumerable
    {
        /// <summary>
        /// Holds every entry; the public constructors create it, while the Tag constructor leaves
        /// it null for Clone or Synchronized to fill.
        /// </summary>
        private System.Collections.Hashtable _innerHash;
        /// <summary>
        /// Created on the first read of Keys and then reused; like _valueList it is a view over
        /// _innerHash, not a copy of the keys.
        /// </summary>
        private KeyList _keyList;
        private ValueList _valueList;

        /// <summary>
        /// Skips allocating a table so Clone and Synchronized can assign one without building a
        /// Hashtable that would be discarded at once.
        /// </summary>
        private BPD_DiagramCollection(Tag tag)
        {
        }

        public BPD_DiagramCollection()
        {
            _innerHash = new System.Collections.Hashtable();
        }

        /// <summary>
        /// The provider and comparer decide key hashing and equality; for example, a
        /// case-insensitive pair makes "Main" and "main" the same key, so adding both throws.
        /// </summary>
        public BPD_DiagramCollection(IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(provider, comparer);
        }

        public BPD_DiagramCollection(int capacity)
        {
            _innerHash = new System.Collections.Hashtable(capacity);
        }

        public BPD_DiagramCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(capacity, provider, comparer);
        }

        /// <summary>
        /// Hashtable accepts a loadFactor from 0.1 to 1.0 and throws ArgumentOutOfRangeException
        /// outside that range.
        /// </summary>
        public BPD_DiagramCollection(int capacity, float loadFactor)
        {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor);
        }

        public BPD_DiagramCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor, provider, comparer);
        }

        /// <summary>
        /// Copies the entries into a new table, so later adds and removes on either collection
        /// don't affect the other, while the BPD_Diagram objects themselves are shared. The new
        /// table uses default hashing and comparison, not the source's provider and comparer.
        /// </summary>
        public BPD_DiagramCollection(BPD_DiagramCollection dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");
            _innerHash = new System.Collections.Hashtable(dictionary._innerHash);
        }

        /// <summary>
        /// A null dictionary makes Hashtable throw ArgumentNullException. Values are not
        /// type-checked here; an entry that is not a BPD_Diagram fails with InvalidCastException
        /// only when it is read through a typed member.
        /// </summary>
        public BPD_DiagramCollection(IDictionary dictionary)
        {
            _innerHash = new System.Collections.Hashtable(dictionary);
        }

        public BPD_DiagramCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(dictionary, provider, comparer);
        }

        public BPD_DiagramCollection(IDictionary dictionary, float loadFactor)
        {
            _innerHash = new System.Collections.Hashtable(dictionary, loadFactor);
        }

        public BPD_DiagramCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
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
        /// Get returns null for a missing key instead of throwing; set adds the key or replaces its
        /// value. A null key throws ArgumentNullException in both directions.
        /// </summary>
        public BPD_Diagram this[string key]
        {
            get { return (BPD_Diagram)_innerHash[key]; }
            set { _innerHash[key] = value; }
        }

        /// <summary>
        /// A non-string key or non-BPD_Diagram value throws InvalidCastException before the table
        /// is touched; a null key casts to a null string and then fails in the table.
        /// </summary>
        object IDictionary.this[object key]
        {
            get { return this[(string)key]; }
            set { this[(string)key] = (BPD_Diagram)value; }
        }

        /// <summary>
        /// The same KeyList is returned on every call and tracks later changes, so a Count read
        /// after an Add already includes the new key.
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

        public virtual IBPD_DiagramCollection Values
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
        /// Throws ArgumentException when the key is already present, whereas the indexer setter
        /// replaces the existing value.
        /// </summary>
        public void Add(string key, BPD_Diagram value)
        {
            _innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value)
        {
            this.Add((string)key, (BPD_Diagram)value);
        }

        public void Clear()
        {
            _innerHash.Clear();
        }

        /// <summary>
        /// Hashtable.Clone is shallow: the clone has its own table, but the keys and BPD_Diagram
        /// values are the same objects. The clone starts with no cached key or value list.
        /// </summary>
        public object Clone()
        {
            BPD_DiagramCollection dictionary = new BPD_DiagramCollection(Tag.Default);
            dictionary._innerHash = (System.Collections.Hashtable)_innerHash.Clone();
            return dictionary;
        }

        /// <summary>
        /// Gives the same answer as ContainsKey; both look at keys only.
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
        /// Scans every entry and compares with Equals, so its cost grows with Count, unlike the
        /// hashed key lookups.
        /// </summary>
        public bool ContainsValue(BPD_Diagram value)
        {
            return _innerHash.ContainsValue(value);
        }

        /// <summary>
        /// Runs no bounds checks itself; the ICollection.CopyTo path calls CheckTargetArray first.
        /// Entries arrive in the table's enumeration order, starting at arrayIndex.
        /// </summary>
        public void CopyTo(stringBPD_DiagramEntry[] array, int arrayIndex)
        {
            foreach (stringBPD_DiagramEntry entry in this)
                array[arrayIndex++] = entry;
        }

        /// <summary>
        /// The array must really be a stringBPD_DiagramEntry[]; a DictionaryEntry[] or object[]
        /// passes CheckTargetArray but then fails the cast with InvalidCastException.
        /// </summary>
        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            this.CheckTargetArray(array, arrayIndex);
            this.CopyTo((stringBPD_DiagramEntry[])array, arrayIndex);
        }

        /// <summary>
        /// Order is the hash table's, not insertion order, and changing the collection during
        /// enumeration makes the next MoveNext throw InvalidOperationException.
        /// </summary>
        public IstringBPD_DiagramEnumerator GetEnumerator()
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
        /// The result shares the original's entries through a synchronized wrapper: changes made
        /// through either are seen by both, but only calls made through the returned collection are
        /// synchronized.
        /// </summary>
        public static BPD_DiagramCollection Synchronized(BPD_DiagramCollection dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");
            BPD_DiagramCollection collection = new BPD_DiagramCollection(Tag.Default);
            collection._innerHash = System.Collections.Hashtable.Synchronized(dictionary._innerHash);
            return collection;
        }

        /// <summary>
        /// Example: with 4 entries, a 4-slot array and arrayIndex 1, only 3 slots are free, so this
        /// throws. An empty collection fits an empty array, since arrayIndex may equal Length.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            // Rank is checked before any length test because Length on a multidimensional array
            // counts all of its elements.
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
        /// Typed members build a fresh entry from the inner enumerator's key and value; the
        /// non-generic members pass the inner values straight through, so IEnumerator.Current
        /// yields a DictionaryEntry rather than a stringBPD_DiagramEntry.
        /// </summary>
        private sealed class Enumerator : IstringBPD_DiagramEnumerator, IDictionaryEnumerator
        {           
            private readonly System.Collections.IDictionaryEnumerator _innerEnumerator;

            internal Enumerator(BPD_DiagramCollection dictionary)
            {                
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            public stringBPD_DiagramEntry Current
            {
                get { return new stringBPD_DiagramEntry(this.Key, this.Value); }
            }

            object IEnumerator.Current
            {
                get { return _innerEnumerator.Current; }
            }

            public stringBPD_DiagramEntry Entry
            {
                get { return new stringBPD_DiagramEntry(this.Key, this.Value); }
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

            public BPD_Diagram Value
            {
                get { return (BPD_Diagram)_innerEnumerator.Value; }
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
        /// Stores only a reference to its owner, so Count, SyncRoot and enumeration reflect the
        /// collection's current table.
        /// </summary>
        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable
        {
            private BPD_DiagramCollection _dictionary;

            internal KeyList(BPD_DiagramCollection dictionary)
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
            /// Checks space against the owner's Count, then takes each entry's Key; while the table
            /// is unchanged the keys come out in the same order as ValueList.CopyTo writes the
            /// values.
            /// </summary>
            public void CopyTo(string[] array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_DiagramEntry entry in _dictionary)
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
        /// Walks the Hashtable's own Keys collection, which lists keys in the same order in which
        /// its Values collection lists their values.
        /// </summary>
        [Serializable]
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(BPD_DiagramCollection dictionary)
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
        /// Values view built the same way as KeyList, reading the owner on every call.
        /// </summary>
        [Serializable]
        private sealed class ValueList : IBPD_DiagramCollection, ICollection, IEnumerable
        {
            private BPD_DiagramCollection _dictionary;

            internal ValueList(BPD_DiagramCollection dictionary)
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

            public void CopyTo(BPD_Diagram[] array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_DiagramEntry entry in _dictionary)
                    array[arrayIndex++] = entry.Value;
            }

            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo((BPD_Diagram[])array, arrayIndex);
            }

            public IBPD_DiagramEnumerator GetEnumerator()
            {
                return new ValueEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator)this.GetEnumerator();
            }
        }

        /// <summary>
        /// Walks the Hashtable's Values collection and casts each item to BPD_Diagram as it is
        /// read.
        /// </summary>
        [Serializable]
        private sealed class ValueEnumerator : IBPD_DiagramEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal ValueEnumerator(BPD_DiagramCollection dictionary)
            {
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public BPD_Diagram Current
            {
                get { return (BPD_Diagram)_innerEnumerator.Current; }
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
        /// Its single value only selects the private constructor, giving it a signature that no
        /// public overload has.
        /// </summary>
        private enum Tag
        {
            Default
        }
    }
}
