/*
 * Stores BP_Department objects under string keys in a private Hashtable and exposes them through
 * strongly typed dictionary members as well as the non-generic IDictionary, ICollection and
 * IEnumerable interfaces. Each explicit interface member casts its object arguments and forwards
 * to the typed member of the same name, which forwards to the inner table. Keys and Values return
 * cached views that read the same table rather than copies, and the nested enumerators wrap the
 * table's own enumerators, casting keys and values as they are read. Clone and Synchronized build
 * an instance through a private constructor that leaves the table unset and then assign the table
 * directly.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections {
 #region Dependent types

    [Serializable]
    public class BP_DepartmentCollection : IstringBP_DepartmentDictionary, ICollection, IDictionary, IEnumerable {
        
        /// <summary>
        /// The only storage for the collection. The nested views and enumerators reach it through
        /// their owning instance, so whatever table this field holds is what they all read.
        /// </summary>
        private System.Collections.Hashtable _innerHash;

        /// <summary>
        /// Leaves _innerHash null, so every member would fail until it is assigned. Clone and
        /// Synchronized assign it right after calling this constructor. The Tag parameter exists
        /// only to give this constructor a signature that differs from the public parameterless
        /// one.
        /// </summary>
        private BP_DepartmentCollection(Tag tag) {
        }

        // Std constructor
        public BP_DepartmentCollection() {
            _innerHash = new System.Collections.Hashtable();
        }
        
        // Std constructor
        public BP_DepartmentCollection(System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            // The provider and comparer decide how keys hash and match; a case-insensitive pair,
            // for example, makes "Sales" and "sales" the same key.
            _innerHash = new System.Collections.Hashtable(provider, comparer);
        }
        
        // Std constructor
        public BP_DepartmentCollection(int capacity) {
            _innerHash = new System.Collections.Hashtable(capacity);
        }
        
        // Std constructor
        public BP_DepartmentCollection(int capacity, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new System.Collections.Hashtable(capacity, provider, comparer);
        }
        
        // Std constructor
        public BP_DepartmentCollection(int capacity, float loadFactor) {
            // Hashtable only accepts a load factor from 0.1 to 1.0 and throws
            // ArgumentOutOfRangeException for any other value.
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor);
        }
        
        // Std constructor
        public BP_DepartmentCollection(int capacity, float loadFactor, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor, provider, comparer);
        }
        
        // Weakly-typed copy constructor
        public BP_DepartmentCollection(BP_DepartmentCollection dictionary) {
            if ((dictionary == null) ) {
                throw new System.ArgumentNullException("dictionary");
            }
            // Copies the entries into a new table, so later adds and removes on either collection
            // do not affect the other, while the BP_Department objects themselves are shared. The
            // new table uses the default key hashing and comparison, whatever provider the source
            // used.
            _innerHash = new System.Collections.Hashtable(dictionary._innerHash);
        }
        
        // Weakly-typed copy constructor
        public BP_DepartmentCollection(System.Collections.IDictionary dictionary) {
            // A null dictionary makes the Hashtable constructor throw ArgumentNullException. Keys
            // and values are not type-checked here, so the source should hold only string keys and
            // BP_Department values; the typed getters cast on every read.
            _innerHash = new System.Collections.Hashtable(dictionary);
        }
        
        // Weakly-typed copy constructor
        public BP_DepartmentCollection(System.Collections.IDictionary dictionary, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new System.Collections.Hashtable(dictionary, provider, comparer);
        }
        
        // Weakly-typed copy constructor
        public BP_DepartmentCollection(System.Collections.IDictionary dictionary, float loadFactor) {
            _innerHash = new System.Collections.Hashtable(dictionary, loadFactor);
        }
        
        // Weakly-typed copy constructor
        public BP_DepartmentCollection(System.Collections.IDictionary dictionary, float loadFactor, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new System.Collections.Hashtable(dictionary, loadFactor, provider, comparer);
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
        /// True only for an instance built by Synchronized, whose inner table is the synchronized
        /// wrapper.
        /// </summary>
        public bool IsSynchronized {
            get {
                return _innerHash.IsSynchronized;
            }
        }
        
        public BP_Department this[string key] {
            get {
                // A missing key gives null rather than an exception; a null key throws
                // ArgumentNullException from the Hashtable.
                return ((BP_Department)(_innerHash[key]));
            }
            set {
                // Adds the key if it is absent and replaces the value if it is present, unlike
                // Add, which throws on a duplicate.
                _innerHash[key] = value;
            }
        }
        
        object System.Collections.IDictionary.this[object key]
        {
            get {
                // A key that is not a string throws InvalidCastException before any lookup takes
                // place.
                return this[((string)(key))];
            }
            set {
                this[((string)(key))] = ((BP_Department)(value));
            }
        }
        
        private KeyList _keyList;
        
        public IstringCollection Keys {
            get {
                // The view is created on first use and then reused. It holds this instance rather
                // than a snapshot, so it always reflects later changes.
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
        /// Callers lock this object to make enumeration or multi-step updates atomic, because
        /// enumerating is not synchronized even on a Synchronized wrapper.
        /// </summary>
        public object SyncRoot {
            get {
                return _innerHash.SyncRoot;
            }
        }
        
        private ValueList _valueList;
        
        // Strongly-typed accessor returns immutable collection
        public virtual IBP_DepartmentCollection Values {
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
        
        public void Add(string key, BP_Department value) {
            // A duplicate key throws ArgumentException and a null key throws
            // ArgumentNullException; a null value is accepted.
            _innerHash.Add(key, value);
        }
        
        void System.Collections.IDictionary.Add(object key, object value) {
            Add(((string)(key)), ((BP_Department)(value)));
        }
        
        public void Clear() {
            _innerHash.Clear();
        }

        public object Clone() {
            BP_DepartmentCollection copy = new BP_DepartmentCollection(Tag.Default);
            // Hashtable.Clone is shallow, so the copy has its own table but shares every
            // BP_Department object with the original. The copy starts with no cached key or value
            // view.
            copy._innerHash = ((Hashtable)(_innerHash.Clone()));
            return copy;
        }
        
        public bool Contains(string key) {
            // Gives the same answer as ContainsKey, since both call the Hashtable's key lookup.
            return _innerHash.Contains(key);
        }
        
        bool System.Collections.IDictionary.Contains(object key) {
            return Contains(((string)(key)));
        }
        
        public bool ContainsKey(string key) {
            return _innerHash.ContainsKey(key);
        }
        
        public bool ContainsValue(BP_Department value) {
            // Scans every entry and compares values with Equals, so the cost grows with Count,
            // unlike a key lookup.
            return _innerHash.ContainsValue(value);
        }
        
        public void CopyTo(stringBP_DepartmentEntry[] array, int arrayIndex) {
            // Builds typed entries in enumeration order, since the Hashtable copy would store
            // DictionaryEntry items that a typed entry array cannot hold.
            foreach (stringBP_DepartmentEntry entry in this) {
                // This overload does no bounds checking, so the caller must size the array. An
                // array that is too short throws IndexOutOfRangeException partway through, after
                // the earlier slots have already been written.
                array[arrayIndex++] = entry;
            }
        }
        
        void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
            // Validates before casting, so a null or multidimensional array produces an argument
            // exception rather than a cast failure.
            CheckTargetArray(array, arrayIndex);
            // The array must really be a stringBP_DepartmentEntry[]; an array of any other element
            // type throws InvalidCastException.
            CopyTo(((stringBP_DepartmentEntry[])(array)), arrayIndex);
        }
        
        public IstringBP_DepartmentEnumerator GetEnumerator() {
            // Each call returns a fresh enumerator over the table as it stands. If the collection
            // is changed during enumeration, the next MoveNext throws InvalidOperationException.
            return new Enumerator(this);
        }
        
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
            // This cast always succeeds because Enumerator implements IDictionaryEnumerator.
            return ((System.Collections.IDictionaryEnumerator)(GetEnumerator()));
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return ((System.Collections.IEnumerator)(GetEnumerator()));
        }

        public void Remove(string key) {
            // Removing a key that is not present does nothing and throws nothing.
            _innerHash.Remove(key);
        }
        
        void System.Collections.IDictionary.Remove(object key) {
            Remove(((string)(key)));
        }
        
        public static BP_DepartmentCollection Synchronized(BP_DepartmentCollection dictionary) {
            if ((dictionary == null)) {
                throw new System.ArgumentNullException("dictionary");
            }
            BP_DepartmentCollection copy = new BP_DepartmentCollection(Tag.Default);
            // The wrapper shares the original's table, so writes made through either instance are
            // seen by both. The original instance itself stays unsynchronized.
            copy._innerHash = Hashtable.Synchronized(dictionary._innerHash);
            return copy;
        }
        
        /// <summary>
        /// Rules shared by the typed CopyTo methods: one dimension, index from 0 up to Length,
        /// and room for every entry from that index, e.g. 3 entries at index 2 need a length of at
        /// least 5.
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
            // Allows an empty collection copied to index == Length, as the framework
            // collections do.
            if ((arrayIndex > array.Length)) {
                throw new System.ArgumentException("Argument cannot exceed array length.", "arrayIndex");
            }
            // Compares the entry count with the free slots. For example, 4 entries at index 1 of a
            // length-4 array leave 3 slots; 4 > 3, so it throws.
            if ((_innerHash.Count > (array.Length - arrayIndex))) {
                throw new System.ArgumentException("Argument section must be large enough for collection.", "array");
            }
        }
        
        private enum Tag {
            
            Default = 0,
        }
        
        private sealed class Enumerator : IstringBP_DepartmentEnumerator, IDictionaryEnumerator, IEnumerator {
            
            private readonly IDictionaryEnumerator _innerEnumerator;
            
            internal Enumerator(BP_DepartmentCollection dictionary) {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }
            
            public stringBP_DepartmentEntry Current {
                get {
                    // Builds a new typed entry on each read. Reading before the first MoveNext or
                    // after the last item throws InvalidOperationException from the inner
                    // enumerator.
                    return new stringBP_DepartmentEntry(Key, Value);
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    // Non-generic consumers receive the Hashtable's boxed DictionaryEntry here,
                    // not the typed entry returned by the public Current.
                    return _innerEnumerator.Current;
                }
            }
            
            public stringBP_DepartmentEntry Entry {
                get {
                    return new stringBP_DepartmentEntry(Key, Value);
                }
            }
            
            System.Collections.DictionaryEntry System.Collections.IDictionaryEnumerator.Entry {
                get {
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
            
            public BP_Department Value {
                get {
                    return ((BP_Department)(_innerEnumerator.Value));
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
            
            private BP_DepartmentCollection _dictionary;
            
            internal KeyList(BP_DepartmentCollection dictionary) {
                // Keeps a reference to the live collection, so Count and the enumeration follow
                // every change made to it.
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
                // Uses the collection's entry count, which equals the number of keys, so the same
                // bounds rule applies.
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBP_DepartmentEntry entry in _dictionary) {
                    array[arrayIndex++] = entry.Key;
                }
            }
            
            void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // Casting after the check means only an array of the wrong element type can fail
                // here, with InvalidCastException.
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
            
            private readonly System.Collections.IEnumerator _innerEnumerator;

            internal KeyEnumerator(BP_DepartmentCollection dictionary) {
                // The Hashtable returns keys in the same order as its values, so this enumerator
                // and ValueEnumerator line up item by item over an unchanged table.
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
        private sealed class ValueList : IBP_DepartmentCollection, ICollection, IEnumerable {
            
            private BP_DepartmentCollection _dictionary;
            
            internal ValueList(BP_DepartmentCollection dictionary) {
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
            
            public void CopyTo(BP_Department[] array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBP_DepartmentEntry entry in _dictionary) {
                    // Writes only the values, in the table's enumeration order, starting at
                    // arrayIndex.
                    array[arrayIndex++] = entry.Value;
                }
            }
            
            void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // The array must be a BP_Department[]; a different element type throws
                // InvalidCastException after the check passes.
                CopyTo(((BP_Department[])(array)), arrayIndex);
            }
            
            public IBP_DepartmentEnumerator GetEnumerator() {
                return new ValueEnumerator(_dictionary);
            }
            
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return ((System.Collections.IEnumerator)(GetEnumerator()));
            }
        }
        
        [Serializable()]
        private sealed class ValueEnumerator : IBP_DepartmentEnumerator, IEnumerator {
            
            private readonly System.Collections.IEnumerator _innerEnumerator;
            
            internal ValueEnumerator(BP_DepartmentCollection dictionary) {
                // Walks the table's Values collection and casts each item to BP_Department when
                // Current is read.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }
            
            public BP_Department Current {
                get {
                    return ((BP_Department)(_innerEnumerator.Current));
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
#endregion
}
