/*
 * Wraps a non-generic Hashtable so that callers see string keys and BP_Process values, while every
 * store, lookup, removal and enumeration goes to the one table held in _innerHash. The typed
 * members do the work, and the explicit IDictionary, ICollection and IEnumerable members cast
 * their object arguments and forward to them, so a wrongly typed key or value fails with
 * InvalidCastException at that cast. Keys and Values hand out views that are created on first use,
 * cached, and read the live table rather than a snapshot. The enumerators wrap the Hashtable's own
 * enumerators, so order is the table's order, and a change made during a pass invalidates them.
 * Clone and Synchronized use a private constructor that leaves the table unset and assign it
 * straight afterwards.
 */
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections {
    /// <summary>
    /// A strongly typed version of <see cref="System.Collections.DictionaryEntry"/>
    /// </summary>
    [System.Serializable()]
    public struct stringBP_ProcessEntry {
        /// <summary>
        /// Both fields are null in a default entry, and the struct is copied by value, so setting
        /// Key or Value on a copy never changes the collection it came from.
        /// </summary>
        private System.String _key;
        private LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process _value;

        public stringBP_ProcessEntry(System.String key, LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process value) {
            _key = key;
            _value = value;
        }

        /// <summary>
        /// <see cref="System.Collections.DictionaryEntry.Key"/>
        /// </summary>
        public System.String Key {
            get {
                return _key;
            }

            set {
                _key = value;
            }
        }

        /// <summary>
        /// <see cref="System.Collections.DictionaryEntry.Value"/>
        /// </summary>
        public LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process Value {
            get {
                return _value;
            }

            set {
                _value = value;
            }
        }

        /// <summary>
        /// Casts Key to string and Value to BP_Process. Null passes either cast, but a non-string
        /// key or a value that is not a BP_Process throws InvalidCastException. This conversion is
        /// what lets CopyTo assign the Hashtable's DictionaryEntry items straight into a typed
        /// array.
        /// </summary>
        public static implicit operator LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry(System.Collections.DictionaryEntry entry) {
            return new LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry(((string)(entry.Key)), ((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process)(entry.Value)));
        }

        /// <summary>
        /// Goes the other way, storing the string and BP_Process references as the entry's object
        /// key and value.
        /// </summary>
        public static implicit operator System.Collections.DictionaryEntry(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry pair) {
            return new System.Collections.DictionaryEntry(pair.Key, pair.Value);
        }
    }

    [System.Serializable()]
    public class BP_ProcessCollection : LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.IstringBP_ProcessDictionary, System.ICloneable, ICollection, IDictionary, IEnumerable {
        /// <summary>
        /// Holds every entry. Each public constructor creates it; only the private Tag constructor
        /// leaves it null, and both of its callers assign it before returning the new instance.
        /// </summary>
        private System.Collections.Hashtable _innerHash;

        /// <summary>
        /// Built on the first read of Keys and then reused. It holds this collection rather than a
        /// copy, so it always shows the current keys.
        /// </summary>
        private KeyList _keyList;

        /// <summary>
        /// Built and cached the same way as _keyList, through the first read of Values.
        /// </summary>
        private ValueList _valueList;

        public BP_ProcessCollection() {
            _innerHash = new System.Collections.Hashtable();
        }

        /// <summary>
        /// The provider and comparer take the place of the keys' own GetHashCode and Equals for
        /// hashing and matching. For example, a case-insensitive pair would make "A" and "a" the
        /// same key.
        /// </summary>
        public BP_ProcessCollection(System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new System.Collections.Hashtable(provider, comparer);
        }

        /// <summary>
        /// Capacity is only a starting size, and the table grows as entries are added. Hashtable
        /// throws ArgumentOutOfRangeException for a negative capacity.
        /// </summary>
        public BP_ProcessCollection(int capacity) {
            _innerHash = new System.Collections.Hashtable(capacity);
        }

        public BP_ProcessCollection(int capacity, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new System.Collections.Hashtable(capacity, provider, comparer);
        }

        /// <summary>
        /// Hashtable accepts a load factor from 0.1 to 1.0 and throws ArgumentOutOfRangeException
        /// outside that range.
        /// </summary>
        public BP_ProcessCollection(int capacity, float loadFactor) {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor);
        }

        public BP_ProcessCollection(int capacity, float loadFactor, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor, provider, comparer);
        }

        /// <summary>
        /// Copies the entries into a new Hashtable, so later adds or removes on either collection
        /// do not affect the other, though both hold the same BP_Process objects. The new table
        /// uses default hashing and comparison, whatever the source used.
        /// </summary>
        public BP_ProcessCollection(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection dictionary) {
            if ((dictionary == null)) {
                throw new System.ArgumentNullException("dictionary");
            }
            _innerHash = new System.Collections.Hashtable(((System.Collections.IDictionary)(dictionary._innerHash)));
        }

        /// <summary>
        /// Entries are copied with no type check. A non-string key or a value that is not a
        /// BP_Process gets in here and fails only later, with InvalidCastException, when it is read
        /// through a typed member. A null dictionary makes the Hashtable constructor throw
        /// ArgumentNullException.
        /// </summary>
        public BP_ProcessCollection(System.Collections.IDictionary dictionary) {
            _innerHash = new System.Collections.Hashtable(dictionary);
        }

        public BP_ProcessCollection(System.Collections.IDictionary dictionary, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            _innerHash = new System.Collections.Hashtable(dictionary, provider, comparer);
        }

        public BP_ProcessCollection(System.Collections.IDictionary dictionary, float loadFactor) {
            _innerHash = new System.Collections.Hashtable(dictionary, loadFactor);
        }

        public BP_ProcessCollection(System.Collections.IDictionary dictionary, float loadFactor, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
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
        /// True for a collection returned by Synchronized, whose table is a Hashtable.Synchronized
        /// wrapper.
        /// </summary>
        public bool IsSynchronized {
            get {
                return _innerHash.IsSynchronized;
            }
        }

        /// <summary>
        /// Reading a missing key returns null rather than throwing, because the Hashtable indexer
        /// does so. Writing adds the key or replaces its value. A null key throws
        /// ArgumentNullException in both directions.
        /// </summary>
        public LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process this[System.String key] {
            get {
                return ((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process)(_innerHash[key]));
            }

            set {
                _innerHash[key] = value;
            }
        }

        /// <summary>
        /// Casts before forwarding. A non-string key or a value that is not a BP_Process throws
        /// InvalidCastException, while null passes the cast and reaches the typed indexer.
        /// </summary>
        System.Object System.Collections.IDictionary.this[System.Object key] {
            get {
                return this[((string)(key))];
            }

            set {
                this[((string)(key))] = ((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process)(value));
            }
        }

        /// <summary>
        /// Gets an <see cref="IstringCollection"/> object containing the keys of the <see cref="BP_ProcessCollection"/>.
        /// </summary>
        public LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.IstringCollection Keys {
            get {
                if ((_keyList == null)) {
                    _keyList = new KeyList(this);
                }
                return _keyList;
            }
        }

        /// <summary>
        /// The cast holds because KeyList also implements ICollection.
        /// </summary>
        System.Collections.ICollection System.Collections.IDictionary.Keys {
            get {
                return ((System.Collections.ICollection)(this.Keys));
            }
        }

        public System.Object SyncRoot {
            get {
                return _innerHash.SyncRoot;
            }
        }

        /// <summary>
        /// Gets an <see cref="IBP_ProcessCollection"/> object containing the values of the <see cref="BP_ProcessCollection"/>.
        /// </summary>
        public virtual LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.IBP_ProcessCollection Values {
            get {
                if ((_valueList == null)) {
                    _valueList = new ValueList(this);
                }
                return _valueList;
            }
        }

        /// <summary>
        /// The cast holds because ValueList also implements ICollection.
        /// </summary>
        System.Collections.ICollection System.Collections.IDictionary.Values {
            get {
                return ((System.Collections.ICollection)(this.Values));
            }
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.Add"/>
        /// </summary>
        public void Add(System.String key, LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process value) {
            // Unlike the indexer setter, Add throws ArgumentException when the key already exists.
            // A null key throws ArgumentNullException.
            _innerHash.Add(key, value);
        }

        void System.Collections.IDictionary.Add(System.Object key, System.Object value) {
            this.Add(((string)(key)), ((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process)(value)));
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.Clear"/>
        /// </summary>
        public void Clear() {
            // The cached Keys and Values views stay usable afterwards and report zero entries,
            // because they read this collection live.
            _innerHash.Clear();
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.Clone"/>
        /// </summary>
        public System.Object Clone() {
            // Uses the private Tag constructor so that no table is built only to be thrown away,
            // then assigns a Hashtable.Clone of the current table. That clone is shallow: the two
            // collections have separate entry sets but share the same BP_Process objects. The copy
            // starts with no cached Keys or Values view, which matters because the views here
            // point at this instance. The copy is always a plain BP_ProcessCollection, even when
            // called on a derived type.
            LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection copy = new LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection(Tag.Default);
            copy._innerHash = ((System.Collections.Hashtable)(_innerHash.Clone()));
            return copy;
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.Contains"/>
        /// </summary>
        public bool Contains(System.String key) {
            // Gives the same result as ContainsKey. Both look up keys only, never values.
            return _innerHash.Contains(key);
        }

        bool System.Collections.IDictionary.Contains(System.Object key) {
            return this.Contains(((string)(key)));
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.ContainsKey"/>
        /// </summary>
        public bool ContainsKey(System.String key) {
            return _innerHash.ContainsKey(key);
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.ContainsValue"/>
        /// </summary>
        public bool ContainsValue(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process value) {
            // Scans every entry and compares with Equals, so its cost grows with Count, unlike the
            // hashed key lookups.
            return _innerHash.ContainsValue(value);
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.CopyTo"/>
        /// </summary>
        public void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry[] array, int arrayIndex) {
            // Fills the array in the Hashtable's enumeration order, which is neither insertion
            // order nor key order. Each DictionaryEntry becomes a typed entry through the implicit
            // conversion above. For example, with 2 entries and arrayIndex 3, slots 3 and 4 are
            // written.
            foreach (System.Collections.DictionaryEntry entry in _innerHash) {
                array[arrayIndex] = entry;
                arrayIndex = (arrayIndex + 1);
            }
        }

        /// <summary>
        /// Validation runs before the cast, so a bad index or too little space raises
        /// ArgumentException. An array whose element type is not stringBP_ProcessEntry then fails
        /// the cast with InvalidCastException.
        /// </summary>
        void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
            this.CheckTargetArray(array, arrayIndex);
            this.CopyTo(((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry[])(array)), arrayIndex);
        }

        /// <summary>
        /// <see cref="IDictionary.GetEnumerator"/>
        /// </summary>
        public IstringBP_ProcessEnumerator GetEnumerator() {
            // Each call starts a fresh pass over the table. Adding, removing or replacing an entry
            // while the pass is in use makes the next MoveNext throw InvalidOperationException.
            return new Enumerator(this);
        }

        /// <summary>
        /// The cast holds because Enumerator implements IDictionaryEnumerator, so non-generic
        /// callers get DictionaryEntry items through its explicit members.
        /// </summary>
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
            return ((System.Collections.IDictionaryEnumerator)(this.GetEnumerator()));
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return ((System.Collections.IEnumerator)(this.GetEnumerator()));
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.Remove"/>
        /// </summary>
        public void Remove(System.String key) {
            // A key that is not present is ignored, and a null key throws ArgumentNullException.
            _innerHash.Remove(key);
        }

        void System.Collections.IDictionary.Remove(System.Object key) {
            this.Remove(((string)(key)));
        }

        /// <summary>
        /// <see cref="System.Collections.Hashtable.Synchronized"/>
        /// </summary>
        public static LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection Synchronized(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection dictionary) {
            // The result wraps the same table rather than a copy, so changes made through either
            // collection are seen by both. Writes made through the returned collection go through
            // the Hashtable.Synchronized wrapper, and each instance keeps its own cached Keys and
            // Values views.
            if ((dictionary == null)) {
                throw new System.ArgumentNullException("dictionary");
            }
            LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection copy = new LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection(Tag.Default);
            copy._innerHash = System.Collections.Hashtable.Synchronized(dictionary._innerHash);
            return copy;
        }

        // This protects the default constructor from being called by a derived class's constructor.  We need to hide the default
        // constructor because we can't initialize the inner Hashtable if we don't know the real type of the object.
        private BP_ProcessCollection(Tag tag) {
        }

        /// <summary>
        /// Example: with 3 entries and an array of length 5, index 2 passes and index 3 throws.
        /// </summary>
        private void CheckTargetArray(System.Array array, int arrayIndex) {
            if ((array == null)) {
                throw new System.ArgumentNullException("array");
            }
            // Array.Length counts the elements across all dimensions, so the space test below only
            // makes sense for a single-dimension array.
            if ((array.Rank > 1)) {
                throw new System.ArgumentException("Argument cannot be multidimensional.", "array");
            }
            if ((arrayIndex < 0)) {
                throw new System.ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            }
            // An index equal to the length passes, which works out only for an empty collection.
            // For example, with 0 entries, length 5 and index 5, the call is accepted and nothing
            // is written.
            if ((arrayIndex > array.Length)) {
                throw new System.ArgumentException("Argument cannot exceed array length.", "arrayIndex");
            }
            if ((_innerHash.Count > (array.Length - arrayIndex))) {
                throw new System.ArgumentException("Argument section must be large enough for collection.", "array");
            }
        }

        /// <summary>
        /// Adapts the Hashtable's IDictionaryEnumerator. The typed members cast the current key and
        /// value, while the explicit interface members return the underlying objects unchanged.
        /// </summary>
        private sealed class Enumerator : IstringBP_ProcessEnumerator, IDictionaryEnumerator, IEnumerator {
            /// <summary>
            /// Taken once at construction. Reset rewinds this same enumerator rather than making a
            /// new one.
            /// </summary>
            private readonly System.Collections.IDictionaryEnumerator _innerEnumerator;
            #region Constructors
            internal Enumerator(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection dictionary) {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            #endregion
            #region Properties
            /// <summary>
            /// Builds a new entry from Key and Value on each read. Reading it before the first
            /// MoveNext or after the end throws InvalidOperationException from the inner
            /// enumerator.
            /// </summary>
            public LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry Current {
                get {
                    return new LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry(this.Key, this.Value);
                }
            }

            /// <summary>
            /// Returns the Hashtable's boxed DictionaryEntry, not a stringBP_ProcessEntry, so
            /// non-generic callers get the standard entry type.
            /// </summary>
            System.Object System.Collections.IEnumerator.Current {
                get {
                    return _innerEnumerator.Current;
                }
            }

            /// <summary>
            /// <see cref="System.Collections.IDictionaryEnumerator.Entry"/>
            /// </summary>
            public LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry Entry {
                get {
                    return new LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry(this.Key, this.Value);
                }
            }

            System.Collections.DictionaryEntry System.Collections.IDictionaryEnumerator.Entry {
                get {
                    return _innerEnumerator.Entry;
                }
            }

            /// <summary>
            /// <see cref="System.Collections.IDictionaryEnumerator.Key"/>
            /// </summary>
            public System.String Key {
                get {
                    // A key that is not a string, such as one copied in through an IDictionary
                    // constructor, throws InvalidCastException here.
                    return ((string)(_innerEnumerator.Key));
                }
            }

            System.Object System.Collections.IDictionaryEnumerator.Key {
                get {
                    return _innerEnumerator.Key;
                }
            }

            /// <summary>
            /// <see cref="System.Collections.IDictionaryEnumerator.Value"/>
            /// </summary>
            public LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process Value {
                get {
                    return ((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process)(_innerEnumerator.Value));
                }
            }

            System.Object System.Collections.IDictionaryEnumerator.Value {
                get {
                    return _innerEnumerator.Value;
                }
            }

            #endregion
            #region Methods
            /// <summary>
            /// <see cref="System.Collections.IDictionaryEnumerator.MoveNext"/>
            /// </summary>
            public bool MoveNext() {
                // Returns false once all entries have been visited. After that, Current throws
                // until Reset is called.
                return _innerEnumerator.MoveNext();
            }

            /// <summary>
            /// <see cref="System.Collections.IDictionaryEnumerator.Reset"/>
            /// </summary>
            public void Reset() {
                // Moves back to before the first entry. Like MoveNext, it throws
                // InvalidOperationException if the table changed after the enumerator was created.
                _innerEnumerator.Reset();
            }

            #endregion
        }

        /// <summary>
        /// A view of the keys that stores only the owning collection, so Count and enumeration
        /// reflect its present contents. The class has no members that add or remove keys.
        /// </summary>
        [System.Serializable()]
        private sealed class KeyList : LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.IstringCollection, ICollection, IEnumerable {
            private LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection _dictionary;

            internal KeyList(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection dictionary) {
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

            public System.Object SyncRoot {
                get {
                    return _dictionary.SyncRoot;
                }
            }

            public void CopyTo(System.String[] array, int arrayIndex) {
                // Checks the space against the dictionary's Count, then writes the keys in the
                // order the dictionary's own enumerator visits its entries.
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry entry in _dictionary) {
                    array[arrayIndex] = entry.Key;
                    arrayIndex = (arrayIndex + 1);
                }
            }

            void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
                // Checking first means a multidimensional or undersized array is reported as
                // ArgumentException before the string[] cast is tried.
                _dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo(((string[])(array)), arrayIndex);
            }

            public IstringEnumerator GetEnumerator() {
                // Walks the Hashtable's Keys collection directly instead of going through whole
                // entries.
                return new KeyEnumerator(_dictionary);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return ((System.Collections.IEnumerator)(this.GetEnumerator()));
            }
        }

        [System.Serializable()]
        private sealed class KeyEnumerator : LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.IstringEnumerator, IEnumerator {
            private readonly System.Collections.IEnumerator _innerEnumerator;
            internal KeyEnumerator(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection dictionary) {
                // Follows the same rule as the entry enumerator: a change to the table after this
                // point makes MoveNext throw InvalidOperationException.
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }

            public string Current {
                get {
                    return ((string)(_innerEnumerator.Current));
                }
            }

            System.Object System.Collections.IEnumerator.Current {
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

        /// <summary>
        /// Does for values what KeyList does for keys, reading the owning collection live.
        /// </summary>
        [System.Serializable()]
        private sealed class ValueList : LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.IBP_ProcessCollection, ICollection, IEnumerable {
            private LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection _dictionary;

            internal ValueList(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection dictionary) {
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

            public System.Object SyncRoot {
                get {
                    return _dictionary.SyncRoot;
                }
            }

            public void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process[] array, int arrayIndex) {
                // Values come out in the dictionary's enumeration order. So copying keys and
                // values into two arrays at the same index pairs them up, provided the collection
                // is not changed between the two calls.
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.stringBP_ProcessEntry entry in _dictionary) {
                    array[arrayIndex] = entry.Value;
                    arrayIndex = (arrayIndex + 1);
                }
            }

            void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo(((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process[])(array)), arrayIndex);
            }

            public IBP_ProcessEnumerator GetEnumerator() {
                // Walks the Hashtable's Values collection, so a null stored as a value comes out
                // as a null BP_Process.
                return new ValueEnumerator(_dictionary);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return ((System.Collections.IEnumerator)(this.GetEnumerator()));
            }
        }

        [System.Serializable()]
        private sealed class ValueEnumerator : LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.IBP_ProcessEnumerator, IEnumerator {
            private readonly System.Collections.IEnumerator _innerEnumerator;
            internal ValueEnumerator(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections.BP_ProcessCollection dictionary) {
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process Current {
                get {
                    // A stored value that is not a BP_Process throws InvalidCastException here,
                    // not at the time it was inserted.
                    return ((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process)(_innerEnumerator.Current));
                }
            }

            System.Object System.Collections.IEnumerator.Current {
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

        /// <summary>
        /// Exists only to give the private constructor its own signature. Default is the only value
        /// passed to it.
        /// </summary>
        private enum Tag {
            Default = 0,
        }
    }
}
