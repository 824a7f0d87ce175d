/*
 * Maps string keys to BPD_Entity objects through a private Hashtable, with typed members for
 * callers and explicit IDictionary, ICollection and IEnumerable members that cast and forward to
 * them. The stringBPD_EntityEntry struct is the typed key/value pair, and its implicit conversions
 * move values to and from the DictionaryEntry items the Hashtable stores. Keys and Values hand out
 * cached views that hold the collection itself and read its table on each call. The enumerators
 * wrap the Hashtable's own enumerators, so order and change detection follow Hashtable rules.
 * Clone and Synchronized create an instance with no table and then assign one directly.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    using System;
    using System.Collections;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
    
    #region Dependent types
    
    [Serializable()]
    public struct stringBPD_EntityEntry {
        
        private string _key;
        
        private BPD_Entity _value;
        
        public stringBPD_EntityEntry(string key, BPD_Entity value) {
            _key = key;
            _value = value;
        }
        
        public string Key {
            get {
                return _key;
            }
            set {
                _key = value;
            }
        }
        
        public BPD_Entity Value {
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }
        
        public static implicit operator stringBPD_EntityEntry(System.Collections.DictionaryEntry entry) {
            stringBPD_EntityEntry pair;
            pair = new stringBPD_EntityEntry();
            // A null key or value leaves that field at its default of null instead of being cast.
            // A non-null key that is not a string, or a value that is not a BPD_Entity, throws
            // InvalidCastException.
            if ((entry.Key != null)) {
                pair.Key = ((string)(entry.Key));
            }
            if ((entry.Value != null)) {
                pair.Value = ((BPD_Entity)(entry.Value));
            }
            return pair;
        }
        
        public static implicit operator System.Collections.DictionaryEntry(stringBPD_EntityEntry pair) {
            // Converts back into the Hashtable's own entry type, carrying both fields unchanged,
            // including nulls.
            return new System.Collections.DictionaryEntry(pair.Key, pair.Value);
        }
    }
    #endregion
    
    [Serializable()]
    public class BPD_EntityCollection : IstringBPD_EntityDictionary, ICollection, IDictionary, IEnumerable {
        
        /// <summary>
        /// The single store behind every member. The views and enumerators reach it through their
        /// owning collection.
        /// </summary>
        private Hashtable _innerHash;

        /// <summary>
        /// Leaves _innerHash null, so the instance is unusable until a table is assigned, as Clone
        /// and Synchronized do right away. The Tag argument only separates this signature from the
        /// public parameterless constructor.
        /// </summary>
        private BPD_EntityCollection(Tag tag) {
        }

        // Std constructor
        public BPD_EntityCollection() {
            _innerHash = new Hashtable();
        }
        
        // Std constructor
        public BPD_EntityCollection(System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            // The provider and comparer set how keys are hashed and matched; for example, a
            // case-insensitive pair treats "Task" and "task" as one key.
            _innerHash = new Hashtable(provider, comparer);
        }
        
        // Std constructor
        public BPD_EntityCollection(int capacity) {
            _innerHash = new Hashtable(capacity);
        }
        
        // Std constructor
        public BPD_EntityCollection(int capacity, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new Hashtable(capacity, provider, comparer);
        }
        
        // Std constructor
        public BPD_EntityCollection(int capacity, float loadFactor) {
            // Hashtable throws ArgumentOutOfRangeException unless the load factor lies between 0.1
            // and 1.0.
            _innerHash = new Hashtable(capacity, loadFactor);
        }
        
        // Std constructor
        public BPD_EntityCollection(int capacity, float loadFactor, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
        }
        
        // Weakly-typed copy constructor
        public BPD_EntityCollection(BPD_EntityCollection dictionary) {
            if ((dictionary == null)) {
                throw new System.ArgumentNullException("dictionary");
            }
            // Copies the entries into a separate table, so adding or removing on either collection
            // does not affect the other, while the BPD_Entity objects are shared. The copy uses
            // default key comparison, not the source's provider.
            _innerHash = new Hashtable(dictionary._innerHash);
        }
        
        // Weakly-typed copy constructor
        public BPD_EntityCollection(System.Collections.IDictionary dictionary) {
            // A null source throws ArgumentNullException from the Hashtable constructor. Nothing
            // checks the entry types here; a wrong key or value type fails only later, when a
            // typed getter casts it.
            _innerHash = new Hashtable(dictionary);
        }
        
        // Weakly-typed copy constructor
        public BPD_EntityCollection(System.Collections.IDictionary dictionary, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new Hashtable(dictionary, provider, comparer);
        }
        
        // Weakly-typed copy constructor
        public BPD_EntityCollection(System.Collections.IDictionary dictionary, float loadFactor) {
            _innerHash = new Hashtable(dictionary, loadFactor);
        }
        
        // Weakly-typed copy constructor
        public BPD_EntityCollection(System.Collections.IDictionary dictionary, float loadFactor, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
        }

        public int Count {
            get {
                return _innerHash.Count;
            }
        }
        
        public bool IsFixedSize {
            get {
                return _innerHash.IsFixedSize;
            }
        }
        
        public bool IsReadOnly {
            get {
                return _innerHash.IsReadOnly;
            }
        }
        
        /// <summary>
        /// Returns true only for an instance made by Synchronized.
        /// </summary>
        public bool IsSynchronized {
            get {
                return _innerHash.IsSynchronized;
            }
        }
        
        public BPD_Entity this[string key] {
            get {
                // Returns null for an absent key; a null key throws ArgumentNullException from the
                // Hashtable.
                return ((BPD_Entity)(_innerHash[key]));
            }
            set {
                // Inserts or overwrites, so it never throws on an existing key the way Add does.
                _innerHash[key] = value;
            }
        }
        
        object System.Collections.IDictionary.this[object key]
        {
            get {
                // Casting a key that is not a string throws InvalidCastException.
                return this[((string)(key))];
            }
            set {
                this[((string)(key))] = ((BPD_Entity)(value));
            }
        }
        
        private KeyList _keyList;
        
        public IstringCollection Keys {
            get {
                // Built once and cached. It reads the live table, so items added after this call
                // also appear through it.
                if ((_keyList == null)) {
                    _keyList = new KeyList(this);
                }
                return _keyList;
            }
        }
        
        System.Collections.ICollection System.Collections.IDictionary.Keys {
            get {
                return ((System.Collections.ICollection)(Keys));
            }
        }
        
        /// <summary>
        /// Locking this object is how callers make enumeration safe against concurrent writers,
        /// because a Synchronized wrapper synchronizes only single calls.
        /// </summary>
        public object SyncRoot {
            get {
                return _innerHash.SyncRoot;
            }
        }
        
        private ValueList _valueList;
        
        // Strongly-typed accessor returns immutable collection
        public virtual IBPD_EntityCollection Values {
            get {
                if ((_valueList == null)) {
                    _valueList = new ValueList(this);
                }
                return _valueList;
            }
        }
        
        System.Collections.ICollection System.Collections.IDictionary.Values {
            get {
                return ((System.Collections.ICollection)(Values));
            }
        }
        
        public void Add(string key, BPD_Entity value) {
            // Throws ArgumentException if the key already exists and ArgumentNullException for a
            // null key; null values are stored as given.
            _innerHash.Add(key, value);
        }
        
        void System.Collections.IDictionary.Add(object key, object value) {
            Add(((string)(key)), ((BPD_Entity)(value)));
        }
        
        public void Clear() {
            _innerHash.Clear();
        }

        public object Clone() {
            BPD_EntityCollection copy = new BPD_EntityCollection(Tag.Default);
            // Shallow copy: the new instance gets its own table, but both tables refer to the same
            // BPD_Entity objects.
            copy._innerHash = ((Hashtable)(_innerHash.Clone()));
            return copy;
        }
        
        public bool Contains(string key) {
            // Identical in effect to ContainsKey; both perform the Hashtable key lookup.
            return _innerHash.Contains(key);
        }
        
        bool System.Collections.IDictionary.Contains(object key) {
            return Contains(((string)(key)));
        }
        
        public bool ContainsKey(string key) {
            return _innerHash.ContainsKey(key);
        }
        
        public bool ContainsValue(BPD_Entity value) {
            // A linear pass over all values using Equals, so it is slower than a key lookup on
            // large collections.
            return _innerHash.ContainsValue(value);
        }
        
        public void CopyTo(stringBPD_EntityEntry[] array, int arrayIndex) {
            // No bounds check here; each entry is copied as a typed pair in enumeration order.
            foreach (stringBPD_EntityEntry entry in this) {
                // With a short array, IndexOutOfRangeException stops the loop with the earlier
                // slots already filled.
                array[arrayIndex++] = entry;
            }
        }
        
        void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
            // Runs the bounds and rank checks first, so a null or multidimensional array reports
            // an argument error rather than a cast error.
            CheckTargetArray(array, arrayIndex);
            // Only an array whose element type is stringBPD_EntityEntry passes this cast; any
            // other element type throws InvalidCastException.
            CopyTo(((stringBPD_EntityEntry[])(array)), arrayIndex);
        }
        
        public IstringBPD_EntityEnumerator GetEnumerator() {
            // Each call starts a new pass over the current table. Any Add, Remove, Clear or
            // indexer write made during the pass makes the next MoveNext throw
            // InvalidOperationException.
            return new Enumerator(this);
        }
        
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
            // The cast cannot fail, because Enumerator implements IDictionaryEnumerator.
            return ((System.Collections.IDictionaryEnumerator)(GetEnumerator()));
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return ((System.Collections.IEnumerator)(GetEnumerator()));
        }

        public void Remove(string key) {
            // An absent key is silently ignored.
            _innerHash.Remove(key);
        }
        
        void System.Collections.IDictionary.Remove(object key) {
            Remove(((string)(key)));
        }
        
        public static BPD_EntityCollection Synchronized(BPD_EntityCollection dictionary) {
            if ((dictionary == null)) {
                throw new System.ArgumentNullException("dictionary");
            }
            BPD_EntityCollection copy = new BPD_EntityCollection(Tag.Default);
            // The wrapper and the original share one table, so changes made through either are
            // visible in both. Only calls made through the wrapper are synchronized.
            copy._innerHash = Hashtable.Synchronized(dictionary._innerHash);
            return copy;
        }
        
        /// <summary>
        /// One dimension, index from 0 up to Length, and room for every entry from that index:
        /// 4 entries at index 1 need a length of at least 5.
        /// </summary>
        private void CheckTargetArray(System.Array array, int arrayIndex) {
            if ((array == null)) {
                throw new System.ArgumentNullException("array");
            }
            if ((array.Rank > 1)) {
                throw new System.ArgumentException("Argument cannot be multidimensional.", "array");
            }
            if ((arrayIndex < 0)) {
                throw new System.ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            }
            // An empty collection may be copied to index == Length, as the framework
            // collections allow.
            if ((arrayIndex > array.Length)) {
                throw new System.ArgumentException("Argument cannot exceed array length.", "arrayIndex");
            }
            // Free slots are Length minus arrayIndex. For example, 2 entries at index 3 of a
            // length-5 array fit exactly, since 2 > 2 is false.
            if ((_innerHash.Count > (array.Length - arrayIndex))) {
                throw new System.ArgumentException("Argument section must be large enough for collection.", "array");
            }
        }
        
        private enum Tag {
            
            Default = 0,
        }
        
        private sealed class Enumerator : IstringBPD_EntityEnumerator, IDictionaryEnumerator, IEnumerator {
            
            private readonly IDictionaryEnumerator _innerEnumerator;
            
            internal Enumerator(BPD_EntityCollection dictionary) {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }
            
            public stringBPD_EntityEntry Current {
                get {
                    // Creates a new typed pair from the current key and value on every read.
                    // Before the first MoveNext or after the end, the inner enumerator throws
                    // InvalidOperationException.
                    return new stringBPD_EntityEntry(Key, Value);
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    // The non-generic path yields the boxed DictionaryEntry from the Hashtable,
                    // not a stringBPD_EntityEntry.
                    return _innerEnumerator.Current;
                }
            }
            
            public stringBPD_EntityEntry Entry {
                get {
                    return new stringBPD_EntityEntry(Key, Value);
                }
            }
            
            System.Collections.DictionaryEntry System.Collections.IDictionaryEnumerator.Entry {
                get {
                    // Passes the Hashtable's entry through unchanged, so it carries the same key
                    // and value as the typed Entry above.
                    return _innerEnumerator.Entry;
                }
            }
            
            public string Key {
                get {
                    return ((string)(_innerEnumerator.Key));
                }
            }
            
            object System.Collections.IDictionaryEnumerator.Key {
                get {
                    return _innerEnumerator.Key;
                }
            }
            
            public BPD_Entity Value {
                get {
                    return ((BPD_Entity)(_innerEnumerator.Value));
                }
            }
            
            object System.Collections.IDictionaryEnumerator.Value {
                get {
                    return _innerEnumerator.Value;
                }
            }
            
            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }
            
            public void Reset() {
                _innerEnumerator.Reset();
            }
        }
        
        [Serializable()]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable {
            
            private BPD_EntityCollection _dictionary;
            
            internal KeyList(BPD_EntityCollection dictionary) {
                // Stores the owning collection, not a copy, so Count, copying and enumeration
                // always see the current entries.
                _dictionary = dictionary;
            }
            
            public int Count {
                get {
                    return _dictionary.Count;
                }
            }
            
            public bool IsSynchronized {
                get {
                    return _dictionary.IsSynchronized;
                }
            }
            
            public object SyncRoot {
                get {
                    return _dictionary.SyncRoot;
                }
            }
            
            public void CopyTo(string[] array, int arrayIndex) {
                // The entry count equals the key count, so the collection's own bounds check is
                // valid for a key array.
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_EntityEntry entry in _dictionary) {
                    array[arrayIndex++] = entry.Key;
                }
            }
            
            void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // The array must be a string[]; any other element type throws InvalidCastException
                // once the check has passed.
                CopyTo(((string[])(array)), arrayIndex);
            }
            
            public IstringEnumerator GetEnumerator() {
                return new KeyEnumerator(_dictionary);
            }
            
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return ((System.Collections.IEnumerator)(GetEnumerator()));
            }
        }
        
        [Serializable()]
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator {
            
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(BPD_EntityCollection dictionary) {
                // Keys come out in the same order as the table's values, so a key enumeration and
                // a value enumeration of an unchanged table pair up position by position.
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }
            
            public string Current {
                get {
                    return ((string)(_innerEnumerator.Current));
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return _innerEnumerator.Current;
                }
            }

            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }
            
            public void Reset() {
                _innerEnumerator.Reset();
            }
        }
        
        [Serializable()]
        private sealed class ValueList : IBPD_EntityCollection, ICollection, IEnumerable {
            
            private BPD_EntityCollection _dictionary;
            
            internal ValueList(BPD_EntityCollection dictionary) {
                _dictionary = dictionary;
            }
            
            public int Count {
                get {
                    return _dictionary.Count;
                }
            }
            
            public bool IsSynchronized {
                get {
                    return _dictionary.IsSynchronized;
                }
            }
            
            public object SyncRoot {
                get {
                    return _dictionary.SyncRoot;
                }
            }
            
            public void CopyTo(BPD_Entity[] array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_EntityEntry entry in _dictionary) {
                    // Copies just the values, in enumeration order, beginning at arrayIndex.
                    array[arrayIndex++] = entry.Value;
                }
            }
            
            void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // The array must be a BPD_Entity[]; any other element type throws
                // InvalidCastException after validation.
                CopyTo(((BPD_Entity[])(array)), arrayIndex);
            }
            
            public IBPD_EntityEnumerator GetEnumerator() {
                return new ValueEnumerator(_dictionary);
            }
            
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return ((System.Collections.IEnumerator)(GetEnumerator()));
            }
        }
        
        [Serializable()]
        private sealed class ValueEnumerator : IBPD_EntityEnumerator, IEnumerator {
            
            private readonly IEnumerator _innerEnumerator;
            
            internal ValueEnumerator(BPD_EntityCollection dictionary) {
                // Iterates the table's Values collection; each item is cast to BPD_Entity only
                // when Current is read.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }
            
            public BPD_Entity Current {
                get {
                    return ((BPD_Entity)(_innerEnumerator.Current));
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return _innerEnumerator.Current;
                }
            }

            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }
            
            public void Reset() {
                _innerEnumerator.Reset();
            }
        }
    }
}
