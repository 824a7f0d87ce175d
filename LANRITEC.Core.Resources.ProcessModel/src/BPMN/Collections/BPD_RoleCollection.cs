/*
 * Maps string keys to BPD_Role objects by wrapping a non-generic Hashtable. The strongly typed
 * members cast to and from object, and the explicit IDictionary members cast their arguments and
 * forward to the typed ones. Every read, write and count goes to the one inner table, so entries
 * have no order beyond the table's own, and every view over it stays live. Keys and Values hand
 * out cached KeyList and ValueList wrappers that read through the owner, and the nested
 * enumerators wrap enumerators of the inner table or of its Keys or Values collections. Clone and
 * Synchronized build their results with a private constructor that leaves the table unset until
 * they assign it.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    using System;
    using System.Collections;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
    
    
    /// <summary>
    /// A mutable key and role pair used as the typed entry. Because it is a struct, a default
    /// instance has a null key and a null value, and changing a copy never changes the collection.
    /// </summary>
    [System.Serializable()]
    public struct stringBPD_RoleEntry {
        
        private string _key;
        
        private BPD_Role _value;
        
        public stringBPD_RoleEntry(string key, BPD_Role value) {
            this._key = key;
            this._value = value;
        }
        
        public string Key {
            get {
                return this._key;
            }
            set {
                this._key = value;
            }
        }
        
        public BPD_Role Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <summary>
        /// A missing key or value stays null instead of throwing. A non-null key that is not a
        /// string, or a value that is not a BPD_Role, throws InvalidCastException.
        /// </summary>
        public static implicit operator stringBPD_RoleEntry(DictionaryEntry entry) {
            stringBPD_RoleEntry pair = new stringBPD_RoleEntry();
            if ((entry.Key != null)) {
                pair.Key = ((string)(entry.Key));
            }
            if ((entry.Value != null)) {
                pair.Value = ((BPD_Role)(entry.Value));
            }
            return pair;
        }
        
        /// <summary>
        /// Builds a DictionaryEntry from the pair as it stands, passing a null key or value through
        /// unchanged.
        /// </summary>
        public static implicit operator DictionaryEntry(stringBPD_RoleEntry pair) {
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }

    [System.Serializable()]
    public class BPD_RoleCollection : IstringBPD_RoleDictionary, IstringBPD_RoleCollection, System.Collections.IDictionary, System.Collections.ICollection, System.Collections.IEnumerable, System.ICloneable {
        
        /// <summary>
        /// Holds every entry. All public constructors set it, and only the private Tag constructor
        /// leaves it null.
        /// </summary>
        private System.Collections.Hashtable _innerHash;
        
        /// <summary>
        /// _keyList and _valueList are created on the first read of Keys or Values and then reused,
        /// so callers get the same view object each time.
        /// </summary>
        private KeyList _keyList;
        
        private ValueList _valueList;
        
        /// <summary>
        /// Tag exists only to give the private constructor a signature distinct from the public
        /// ones.
        /// </summary>
        private enum Tag {
            
            Default = 0,
        }
        
        /// <summary>
        /// Leaves _innerHash null, so Clone and Synchronized assign it straight after calling this.
        /// </summary>
        private BPD_RoleCollection(Tag tag) {
        }
        
        public BPD_RoleCollection() {
            this._innerHash = new System.Collections.Hashtable();
        }
        
        /// <summary>
        /// The provider hashes keys and the comparer decides key equality. A case-insensitive pair
        /// therefore makes "Admin" and "admin" the same key.
        /// </summary>
        public BPD_RoleCollection(System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            this._innerHash = new System.Collections.Hashtable(provider, comparer);
        }
        
        public BPD_RoleCollection(int capacity) {
            this._innerHash = new System.Collections.Hashtable(capacity);
        }
        
        public BPD_RoleCollection(int capacity, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            this._innerHash = new System.Collections.Hashtable(capacity, provider, comparer);
        }
        
        /// <summary>
        /// loadFactor goes to Hashtable, which throws ArgumentOutOfRangeException for values
        /// outside 0.1 to 1.0.
        /// </summary>
        public BPD_RoleCollection(int capacity, float loadFactor) {
            this._innerHash = new System.Collections.Hashtable(capacity, loadFactor);
        }
        
        public BPD_RoleCollection(int capacity, float loadFactor, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            this._innerHash = new System.Collections.Hashtable(capacity, loadFactor, provider, comparer);
        }
        
        /// <summary>
        /// Copies the entries into a new table, so later adds or removes on either collection are
        /// not seen by the other, while the BPD_Role objects themselves are shared. The new table
        /// uses default hashing and comparison, not those of the source.
        /// </summary>
        public BPD_RoleCollection(BPD_RoleCollection dictionary) {
            if ((dictionary == null)) {
                throw new System.ArgumentNullException("dictionary");
            }
            this._innerHash = new System.Collections.Hashtable(dictionary._innerHash);
        }
        
        /// <summary>
        /// A null dictionary makes Hashtable throw ArgumentNullException. Every key must be a
        /// string and every value a BPD_Role, or the typed members throw InvalidCastException when
        /// they read those entries back.
        /// </summary>
        public BPD_RoleCollection(System.Collections.IDictionary dictionary) {
            this._innerHash = new System.Collections.Hashtable(dictionary);
        }
        
        public BPD_RoleCollection(System.Collections.IDictionary dictionary, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            // Entries are re-added under the given comparer. Two source keys it treats as equal,
            // such as "a" and "A" under a case-insensitive comparer, therefore throw
            // ArgumentException.
            this._innerHash = new System.Collections.Hashtable(dictionary, provider, comparer);
        }
        
        public BPD_RoleCollection(System.Collections.IDictionary dictionary, float loadFactor) {
            this._innerHash = new System.Collections.Hashtable(dictionary, loadFactor);
        }
        
        public BPD_RoleCollection(System.Collections.IDictionary dictionary, float loadFactor, System.Collections.IHashCodeProvider provider, System.Collections.IComparer comparer) {
            this._innerHash = new System.Collections.Hashtable(dictionary, loadFactor, provider, comparer);
        }
        
        public int Count {
            get {
                return this._innerHash.Count;
            }
        }
        
        public bool IsFixedSize {
            get {
                return this._innerHash.IsFixedSize;
            }
        }
        
        public bool IsReadOnly {
            get {
                return this._innerHash.IsReadOnly;
            }
        }
        
        public bool IsSynchronized {
            get {
                return this._innerHash.IsSynchronized;
            }
        }
        
        public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role this[string key] {
            get {
                // A missing key gives null rather than throwing, because Hashtable returns null
                // and the cast passes null through. A null key throws ArgumentNullException.
                return ((BPD_Role)(this._innerHash[key]));
            }
            set {
                // Setting adds the key if it is absent and replaces the value if it is present.
                // Add, by contrast, throws on an existing key.
                this._innerHash[key] = value;
            }
        }
        
        object System.Collections.IDictionary.this[object key] {
            get {
                // A non-string key throws InvalidCastException before the table is reached. A null
                // key casts to null and then throws as it does in the typed indexer.
                return this[((string)(key))];
            }
            set {
                // The value is cast as well, so anything other than a BPD_Role or null throws
                // InvalidCastException and nothing is stored.
                this[((string)(key))] = ((BPD_Role)(value));
            }
        }
        
        public IstringCollection Keys {
            get {
                // The view reads through to this collection, so entries added after Keys was first
                // read still appear in it.
                if ((this._keyList == null)) {
                    this._keyList = new KeyList(this);
                }
                return this._keyList;
            }
        }
        
        System.Collections.ICollection System.Collections.IDictionary.Keys {
            get {
                // The cast holds because KeyList also implements ICollection.
                return ((System.Collections.ICollection)(this.Keys));
            }
        }
        
        public object SyncRoot {
            get {
                return this._innerHash.SyncRoot;
            }
        }
        
        /// <summary>
        /// Values is virtual, and the explicit IDictionary.Values below goes through it, so an
        /// override changes both.
        /// </summary>
        public virtual IBPD_RoleCollection Values {
            get {
                if ((this._valueList == null)) {
                    this._valueList = new ValueList(this);
                }
                return this._valueList;
            }
        }
        
        System.Collections.ICollection System.Collections.IDictionary.Values {
            get {
                // The cast holds for ValueList, which implements ICollection. An override
                // returning an IBPD_RoleCollection that does not implement it would throw
                // InvalidCastException here.
                return ((System.Collections.ICollection)(this.Values));
            }
        }
        
        public void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role value) {
            // Hashtable.Add throws ArgumentException when the key is already present and
            // ArgumentNullException for a null key.
            this._innerHash.Add(key, value);
        }
        
        void System.Collections.IDictionary.Add(object key, object value) {
            this.Add(((string)(key)), ((BPD_Role)(value)));
        }
        
        public void Clear() {
            this._innerHash.Clear();
        }
        
        public object Clone() {
            // The clone is shallow: the copy gets its own table, but both tables hold the same
            // BPD_Role objects. The copy's key and value views start unset and are built over the
            // copy on first use.
            BPD_RoleCollection copy = new BPD_RoleCollection(Tag.Default);
            copy._innerHash = ((System.Collections.Hashtable)(this._innerHash.Clone()));
            return copy;
        }
        
        public bool Contains(string key) {
            // Contains and ContainsKey give the same answer, and both test keys, not values.
            return this._innerHash.Contains(key);
        }
        
        bool System.Collections.IDictionary.Contains(object key) {
            return this.Contains(((string)(key)));
        }
        
        public bool ContainsKey(string key) {
            return this._innerHash.ContainsKey(key);
        }
        
        public bool ContainsValue(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role value) {
            // Scans every entry, comparing each with the value's Equals, so the cost grows with
            // Count.
            return this._innerHash.ContainsValue(value);
        }
        
        public void CopyTo(stringBPD_RoleEntry[] array, int arrayIndex) {
            // Writes entries in the table's enumeration order, starting at arrayIndex. This typed
            // overload does no bounds checks, so an array that is too short throws
            // IndexOutOfRangeException partway through, after some slots have already been
            // written.
            foreach (stringBPD_RoleEntry entry in this) {
                array[arrayIndex++] = entry;
            }
        }
        
        void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
            // The check runs first, so a null, multidimensional or too small array fails before
            // anything is written. The cast that follows throws InvalidCastException for any other
            // element type.
            this.CheckTargetArray(array, arrayIndex);
            this.CopyTo(((stringBPD_RoleEntry[])(array)), arrayIndex);
        }
        
        public IstringBPD_RoleEnumerator GetEnumerator() {
            // Each call wraps a fresh enumerator of the inner table. Changing the collection
            // during enumeration makes the next MoveNext throw InvalidOperationException.
            return new Enumerator(this);
        }
        
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
            // The cast holds because Enumerator implements IDictionaryEnumerator.
            return ((System.Collections.IDictionaryEnumerator)(this.GetEnumerator()));
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return ((System.Collections.IEnumerator)(this.GetEnumerator()));
        }
        
        public void Remove(string key) {
            // Removing a key that is not present does nothing.
            this._innerHash.Remove(key);
        }
        
        void System.Collections.IDictionary.Remove(object key) {
            this.Remove(((string)(key)));
        }
        
        /// <summary>
        /// The wrapper shares the given collection's table, so changes made through either one are
        /// seen by both. Writes through the wrapper lock the table's SyncRoot, but enumeration is
        /// not covered by that lock.
        /// </summary>
        public static BPD_RoleCollection Synchronized(BPD_RoleCollection dictionary) {
            if ((dictionary == null)) {
                throw new System.ArgumentNullException("dictionary");
            }
            BPD_RoleCollection sync = new BPD_RoleCollection(Tag.Default);
            sync._innerHash = System.Collections.Hashtable.Synchronized(dictionary._innerHash);
            return sync;
        }
        
        /// <summary>
        /// The target range must hold every entry. Example: with Count 3 and Length 5, arrayIndex 2
        /// passes (3 &lt;= 3) and arrayIndex 3 throws. An arrayIndex equal to Length is accepted
        /// when the collection is empty.
        /// </summary>
        private void CheckTargetArray(System.Array array, int arrayIndex) {
            if ((array == null)) {
                throw new System.ArgumentNullException("array");
            }
            // Rank is checked because the typed CopyTo overloads index a flat, one-dimensional
            // array.
            if ((array.Rank > 1)) {
                throw new System.ArgumentException("Argument cannot be multidimensional.", "array");
            }
            if ((arrayIndex < 0)) {
                throw new System.ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            }
            if ((arrayIndex > array.Length)) {
                throw new System.ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
            }
            if ((this._innerHash.Count > (array.Length - arrayIndex))) {
                throw new System.ArgumentException("Argument section must be large enough for collection.", "array");
            }
        }
        
        /// <summary>
        /// The typed Current and Entry build a new stringBPD_RoleEntry from the inner key and value
        /// on each read. The non-generic Current and Entry return the inner Hashtable's
        /// DictionaryEntry unchanged.
        /// </summary>
        private sealed class Enumerator : IstringBPD_RoleEnumerator, System.Collections.IDictionaryEnumerator {
            
            private readonly System.Collections.IDictionaryEnumerator _innerEnumerator;
            
            internal Enumerator(BPD_RoleCollection dictionary) {
                this._innerEnumerator = dictionary._innerHash.GetEnumerator();
            }
            
            public stringBPD_RoleEntry Current {
                get {
                    // Reading before the first MoveNext, or after MoveNext has returned false,
                    // throws InvalidOperationException from the inner enumerator.
                    return new stringBPD_RoleEntry(this.Key, this.Value);
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    // Returns a boxed DictionaryEntry, not a stringBPD_RoleEntry, so non-generic
                    // callers must unbox it as DictionaryEntry.
                    return this._innerEnumerator.Current;
                }
            }
            
            public stringBPD_RoleEntry Entry {
                get {
                    return new stringBPD_RoleEntry(this.Key, this.Value);
                }
            }
            
            System.Collections.DictionaryEntry System.Collections.IDictionaryEnumerator.Entry {
                get {
                    return this._innerEnumerator.Entry;
                }
            }
            
            public string Key {
                get {
                    return ((string)(this._innerEnumerator.Key));
                }
            }
            
            object System.Collections.IDictionaryEnumerator.Key {
                get {
                    return this._innerEnumerator.Key;
                }
            }
            
            public BPD_Role Value {
                get {
                    return ((BPD_Role)(this._innerEnumerator.Value));
                }
            }
            
            object System.Collections.IDictionaryEnumerator.Value {
                get {
                    return this._innerEnumerator.Value;
                }
            }
            
            public bool MoveNext() {
                return this._innerEnumerator.MoveNext();
            }
            
            public void Reset() {
                // Restarts from the first entry, and throws InvalidOperationException if the
                // collection has changed since the enumerator was made.
                this._innerEnumerator.Reset();
            }
        }
        
        /// <summary>
        /// Keeps only a reference to its owner, so Count and contents follow later adds and
        /// removes.
        /// </summary>
        [System.Serializable()]
        private sealed class KeyList : IstringCollection, System.Collections.ICollection {
            
            private BPD_RoleCollection _dictionary;
            
            internal KeyList(BPD_RoleCollection dictionary) {
                this._dictionary = dictionary;
            }
            
            public int Count {
                get {
                    return this._dictionary.Count;
                }
            }
            
            public bool IsSynchronized {
                get {
                    return this._dictionary.IsSynchronized;
                }
            }
            
            public object SyncRoot {
                get {
                    return this._dictionary.SyncRoot;
                }
            }
            
            public void CopyTo(string[] array, int arrayIndex) {
                // Checks the target against the owner's Count, then copies the keys in the owner's
                // entry order.
                this._dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_RoleEntry entry in this._dictionary) {
                    array[arrayIndex++] = entry.Key;
                }
            }
            
            void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
                this._dictionary.CheckTargetArray(array, arrayIndex);
                // The cast throws InvalidCastException unless the array's element type is string.
                this.CopyTo(((string[])(array)), arrayIndex);
            }
            
            public IstringEnumerator GetEnumerator() {
                return new KeyEnumerator(this._dictionary);
            }
            
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return ((System.Collections.IEnumerator)(this.GetEnumerator()));
            }
        }
        
        /// <summary>
        /// Walks the inner table's Keys collection directly rather than going through the entry
        /// enumerator.
        /// </summary>
        [System.Serializable()]
        private sealed class KeyEnumerator : IstringEnumerator, System.Collections.IEnumerator {
            
            private readonly System.Collections.IEnumerator _innerEnumerator;
            
            internal KeyEnumerator(BPD_RoleCollection dictionary) {
                this._innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }
            
            public string Current {
                get {
                    return ((string)(this._innerEnumerator.Current));
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return this._innerEnumerator.Current;
                }
            }
            
            public bool MoveNext() {
                return this._innerEnumerator.MoveNext();
            }
            
            public void Reset() {
                this._innerEnumerator.Reset();
            }
        }
        
        /// <summary>
        /// A live view of the values that reads through the owner in the same way KeyList does.
        /// </summary>
        [System.Serializable()]
        private sealed class ValueList : IBPD_RoleCollection, System.Collections.ICollection {
            
            private BPD_RoleCollection _dictionary;
            
            internal ValueList(BPD_RoleCollection dictionary) {
                this._dictionary = dictionary;
            }
            
            public int Count {
                get {
                    return this._dictionary.Count;
                }
            }
            
            public bool IsSynchronized {
                get {
                    return this._dictionary.IsSynchronized;
                }
            }
            
            public object SyncRoot {
                get {
                    return this._dictionary.SyncRoot;
                }
            }
            
            public void CopyTo(BPD_Role[] array, int arrayIndex) {
                this._dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBPD_RoleEntry entry in this._dictionary) {
                    // Values come out in the owner's entry order. Index i therefore matches key i
                    // from Keys.CopyTo, provided the collection is not changed between the two
                    // calls.
                    array[arrayIndex++] = entry.Value;
                }
            }
            
            void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
                this._dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo(((BPD_Role[])(array)), arrayIndex);
            }
            
            public IBPD_RoleEnumerator GetEnumerator() {
                return new ValueEnumerator(this._dictionary);
            }
            
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return ((System.Collections.IEnumerator)(this.GetEnumerator()));
            }
        }
        
        [System.Serializable()]
        private sealed class ValueEnumerator : IBPD_RoleEnumerator, System.Collections.IEnumerator {
            
            private readonly System.Collections.IEnumerator _innerEnumerator;
            
            internal ValueEnumerator(BPD_RoleCollection dictionary) {
                // Hashtable.Values enumerates in the same order as Hashtable.Keys, so walking the
                // two enumerators side by side lines up each key with its value.
                this._innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }
            
            public BPD_Role Current {
                get {
                    return ((BPD_Role)(this._innerEnumerator.Current));
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return this._innerEnumerator.Current;
                }
            }
            
            public bool MoveNext() {
                return this._innerEnumerator.MoveNext();
            }
            
            public void Reset() {
                this._innerEnumerator.Reset();
            }
        }
    }
}
