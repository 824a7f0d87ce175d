/*
 * Two string-keyed dictionaries, one for BP_Product values and one for BP_Metric values, each wrap
 * a single non-generic Hashtable and cast keys and values at every entry point. Every public and
 * explicit interface member forwards to that table, so hashing, duplicate-key and null-key rules,
 * enumeration order and thread-safety are the Hashtable's own. Nested KeyList and ValueList
 * objects are live views over the owning collection. The key, value and entry enumerators each
 * wrap an enumerator of the same table, so all of them see later changes and fail alike if the
 * table changes mid-enumeration. The entry structs convert both ways to DictionaryEntry so the
 * typed and untyped paths can share data.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
    /// <summary>
    /// Typed key/value pair handed out by the enumerator and filled by CopyTo; as a struct it is
    /// copied on assignment, so setting Key or Value on a copy never changes the collection.
    /// </summary>
    [Serializable]
    public struct stringBP_ProductEntry
    {
        /// <summary>
        /// Stores both parts as given, without any checks.
        /// </summary>
        public stringBP_ProductEntry(string key, BP_Product value) {
            _key = key;
            _value = value;
        }

        string _key;
        public string Key {
            get { return _key; }
            set { _key = value; }
        }

        BP_Product _value;
        public BP_Product Value {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A null Key or Value in the entry is skipped and left at its default; a non-null key that
        /// is not a string, or a value that is not a BP_Product, throws InvalidCastException.
        /// CopyTo relies on this conversion for each table entry.
        /// </summary>
        public static implicit operator stringBP_ProductEntry(DictionaryEntry entry) {
            stringBP_ProductEntry pair = new stringBP_ProductEntry();
            if (entry.Key != null) pair.Key = (string)entry.Key;
            if (entry.Value != null) pair.Value = (BP_Product)entry.Value;
            return pair;
        }

        /// <summary>
        /// Reverse conversion; both fields are passed through as they are, nulls included.
        /// </summary>
        public static implicit operator DictionaryEntry(stringBP_ProductEntry pair) {
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// The constructors differ only in which Hashtable constructor they call, so capacity, load
    /// factor, hash provider and comparer behave exactly as they do in Hashtable.
    /// </summary>
    [Serializable]
    public class BP_ProductCollection:
        IstringBP_ProductDictionary,
        ICloneable, ICollection, IDictionary, IEnumerable
    {
        /// <summary>
        /// Leaves _innerHash null. Clone and Synchronized assign it right after construction, and
        /// any new caller must do the same before the object is used, since every member
        /// dereferences it. The Tag argument only separates this overload from the public
        /// parameterless one.
        /// </summary>
        private BP_ProductCollection(Tag tag) {
        }

        public BP_ProductCollection() {
            _innerHash = new Hashtable();
        }

        /// <summary>
        /// Keys are hashed with provider and compared with comparer instead of their own
        /// GetHashCode and Equals; Hashtable falls back to the defaults for whichever argument is
        /// null.
        /// </summary>
        public BP_ProductCollection(IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(provider, comparer);
        }

        public BP_ProductCollection(int capacity) {
            _innerHash = new Hashtable(capacity);
        }

        public BP_ProductCollection(int capacity, IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(capacity, provider, comparer);
        }

        /// <summary>
        /// loadFactor goes straight to Hashtable, which rejects values outside 0.1 to 1.0 with
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BP_ProductCollection(int capacity, float loadFactor) {
            _innerHash = new Hashtable(capacity, loadFactor);
        }

        public BP_ProductCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
        }

        /// <summary>
        /// Entries are copied into a new table, so adding or removing on either collection
        /// afterwards does not affect the other; the values themselves are not cloned.
        /// </summary>
        public BP_ProductCollection(BP_ProductCollection dictionary) {
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            _innerHash = new Hashtable(dictionary._innerHash);
        }

        /// <summary>
        /// A null dictionary makes Hashtable throw ArgumentNullException. Entries whose key is not
        /// a string or whose value is not a BP_Product are accepted here and only fail later, on a
        /// typed read.
        /// </summary>
        public BP_ProductCollection(IDictionary dictionary) {
            _innerHash = new Hashtable(dictionary);
        }

        public BP_ProductCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(dictionary, provider, comparer);
        }

        public BP_ProductCollection(IDictionary dictionary, float loadFactor) {
            _innerHash = new Hashtable(dictionary, loadFactor);
        }

        public BP_ProductCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
        }

        public int Count {
            get { return _innerHash.Count; }
        }

        public bool IsFixedSize {
            get { return _innerHash.IsFixedSize; }
        }

        public bool IsReadOnly {
            get { return _innerHash.IsReadOnly; }
        }

        public bool IsSynchronized {
            get { return _innerHash.IsSynchronized; }
        }

        /// <summary>
        /// Get returns whatever Hashtable returns for the key, which is null when the key is
        /// absent. Set adds the key or replaces its value, so unlike Add it never throws on a
        /// duplicate key.
        /// </summary>
        public BP_Product this[string key] {
            get { return (BP_Product)_innerHash[key]; }
            set { _innerHash[key] = value; }
        }

        /// <summary>
        /// A key that is not a string, or a value that is not a BP_Product, throws
        /// InvalidCastException before the table is touched.
        /// </summary>
        object IDictionary.this[object key] {
            get { return this[(string)key]; }
            set { this[(string)key] = (BP_Product)value; }
        }

        /// <summary>
        /// Created on first use and reused afterwards; the view holds the collection, not a
        /// snapshot, so it always reflects the current keys.
        /// </summary>
        IstringCollection _keyList;
        public IstringCollection Keys {
            get {
                if (_keyList == null) _keyList = new KeyList(this);
                return _keyList;
            }
        }

        /// <summary>
        /// KeyList implements ICollection, so this cast always succeeds.
        /// </summary>
        ICollection IDictionary.Keys {
            get { return (ICollection)Keys; }
        }

        public object SyncRoot {
            get { return _innerHash.SyncRoot; }
        }

        IBP_ProductCollection _valueList;
        /// <summary>
        /// Virtual, so a derived class can supply a different view; the explicit IDictionary.Values
        /// below also goes through this property.
        /// </summary>
        public virtual IBP_ProductCollection Values {
            get {
                if (_valueList == null) _valueList = new ValueList(this);
                return _valueList;
            }
        }

        ICollection IDictionary.Values {
            get { return (ICollection)Values; }
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException when the key already exists and
        /// ArgumentNullException for a null key.
        /// </summary>
        public void Add(string key, BP_Product value) {
            _innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value) {
            Add((string)key, (BP_Product)value);
        }

        public void Clear() {
            _innerHash.Clear();
        }

        /// <summary>
        /// Hashtable.Clone is shallow: the clone gets its own table holding the same keys and value
        /// references, so later additions or removals on one side do not show on the other. The Tag
        /// constructor avoids building a table that would be replaced at once.
        /// </summary>
        public object Clone() {
            BP_ProductCollection clone = new BP_ProductCollection(Tag.Default);
            clone._innerHash = (Hashtable)_innerHash.Clone();
            return clone;
        }

        /// <summary>
        /// Contains and ContainsKey both defer to Hashtable and give the same answer; a null key
        /// throws ArgumentNullException.
        /// </summary>
        public bool Contains(string key) {
            return _innerHash.Contains(key);
        }

        /// <summary>
        /// A non-string key throws InvalidCastException rather than returning false.
        /// </summary>
        bool IDictionary.Contains(object key) {
            return Contains((string)key);
        }

        public bool ContainsKey(string key) {
            return _innerHash.ContainsKey(key);
        }

        /// <summary>
        /// Scans every stored value with Equals, so the cost grows with Count; a null value is
        /// allowed and matches stored nulls.
        /// </summary>
        public bool ContainsValue(BP_Product value) {
            return _innerHash.ContainsValue(value);
        }

        /// <summary>
        /// Converts each DictionaryEntry from the Hashtable into a stringBP_ProductEntry; this
        /// public overload skips CheckTargetArray.
        /// </summary>
        public void CopyTo(stringBP_ProductEntry[] array, int arrayIndex) {
            // Entries are written in the table's enumeration order, one slot per entry, starting
            // at arrayIndex.
            foreach (DictionaryEntry entry in _innerHash)
                array[arrayIndex++] = entry;
        }

        /// <summary>
        /// After the checks pass, the cast requires a real stringBP_ProductEntry[]; an object[] or
        /// DictionaryEntry[] of the right size throws InvalidCastException.
        /// </summary>
        void ICollection.CopyTo(Array array, int arrayIndex) {
            CheckTargetArray(array, arrayIndex);
            CopyTo((stringBP_ProductEntry[])array, arrayIndex);
        }

        /// <summary>
        /// Each call returns a new enumerator over the current table; changing the collection while
        /// it runs makes MoveNext throw InvalidOperationException, as Hashtable does.
        /// </summary>
        public IstringBP_ProductEnumerator GetEnumerator() {
            return new Enumerator(this);
        }

        /// <summary>
        /// Enumerator implements IDictionaryEnumerator, so the cast holds; callers on this path
        /// receive DictionaryEntry values rather than the typed struct.
        /// </summary>
        IDictionaryEnumerator IDictionary.GetEnumerator() {
            return (IDictionaryEnumerator)GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return (IEnumerator)GetEnumerator();
        }

        /// <summary>
        /// Removing a key that is not present does nothing; a null key throws
        /// ArgumentNullException.
        /// </summary>
        public void Remove(string key) {
            _innerHash.Remove(key);
        }

        /// <summary>
        /// A non-string key throws InvalidCastException.
        /// </summary>
        void IDictionary.Remove(object key) {
            Remove((string)key);
        }

        /// <summary>
        /// The wrapper and the original share one underlying table. Writes through the wrapper are
        /// locked and writes through the original are not, yet each sees the other's changes.
        /// Enumerators and the Keys and Values views also read that table, so callers lock SyncRoot
        /// around any iteration.
        /// </summary>
        public static BP_ProductCollection Synchronized(BP_ProductCollection dictionary) {
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            BP_ProductCollection wrapper = new BP_ProductCollection(Tag.Default);
            wrapper._innerHash = Hashtable.Synchronized(dictionary._innerHash);
            return wrapper;
        }

        /// <summary>
        /// Rejects null, multidimensional or too-short targets. Example: 3 entries into an array of
        /// length 5 need arrayIndex 0 to 2, since 5 - 3 = 2.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex) {
            if (array == null) throw new ArgumentNullException("array");
            if (array.Rank > 1) throw new ArgumentException("Argument cannot be multidimensional.", "array");
            if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            // arrayIndex equal to array.Length passes here so that an empty collection may target
            // the end of the array; the next check rejects that position for any non-empty
            // collection.
            if (!(arrayIndex <= array.Length)) throw new ArgumentException("Argument cannot exceed array length.", "arrayIndex");
            if (_innerHash.Count > array.Length - arrayIndex) throw new ArgumentException("Argument section must be large enough for collection.", "array");
        }

        /// <summary>
        /// Read-only live view over the keys; it keeps only a reference to the owning collection,
        /// so Count and contents follow later changes.
        /// </summary>
        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable {
            private BP_ProductCollection _dictionary;

            internal KeyList(BP_ProductCollection dictionary) {
                _dictionary = dictionary;
            }

            /// <summary>
            /// Keys are taken by walking the entries, so for an unchanged collection their order
            /// matches the entry enumerator's order.
            /// </summary>
            public void CopyTo(string[] array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBP_ProductEntry pair in _dictionary)
                    array[arrayIndex++] = pair.Key;
            }

            /// <summary>
            /// The array must really be a string[]; any other element type throws
            /// InvalidCastException after the checks pass.
            /// </summary>
            void ICollection.CopyTo(Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                CopyTo((string[])array, arrayIndex);
            }

            /// <summary>
            /// Walks the table's Keys collection directly rather than the entries.
            /// </summary>
            public IstringEnumerator GetEnumerator() {
                return new KeyEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator() {
                return (IEnumerator)GetEnumerator();
            }

            public int Count {
                get { return _dictionary.Count; }
            }

            public bool IsSynchronized {
                get { return _dictionary.IsSynchronized; }
            }

            public object SyncRoot {
                get { return _dictionary.SyncRoot; }
            }
        }

        /// <summary>
        /// Each instance wraps a fresh enumerator over the table's Keys, so it starts before the
        /// first key and follows the table's rules on modification during enumeration.
        /// </summary>
        [Serializable]
        private sealed class KeyEnumerator: IstringEnumerator, IEnumerator {
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(BP_ProductCollection dictionary) {
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }

            /// <summary>
            /// Before the first MoveNext, or after MoveNext has returned false, the inner
            /// enumerator throws InvalidOperationException.
            /// </summary>
            public string Current {
                get { return (string)_innerEnumerator.Current; }
            }

            object IEnumerator.Current {
                get { return _innerEnumerator.Current; }
            }

            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }

            public void Reset() {
                _innerEnumerator.Reset();
            }
        }

        /// <summary>
        /// Read-only live view over the values; it keeps only a reference to the owning collection,
        /// so it always reflects the current contents.
        /// </summary>
        [Serializable]
        private sealed class ValueList : IBP_ProductCollection, ICollection, IEnumerable {
            private BP_ProductCollection _dictionary;

            internal ValueList(BP_ProductCollection dictionary) {
                _dictionary = dictionary;
            }

            /// <summary>
            /// Values come from the same entry walk that KeyList uses, so when nothing changes in
            /// between, index i in both arrays belongs to one entry.
            /// </summary>
            public void CopyTo(BP_Product[] array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBP_ProductEntry pair in _dictionary)
                    array[arrayIndex++] = pair.Value;
            }

            /// <summary>
            /// The array must really be a BP_Product[]; any other element type throws
            /// InvalidCastException.
            /// </summary>
            void ICollection.CopyTo(Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                CopyTo((BP_Product[])array, arrayIndex);
            }

            public IBP_ProductEnumerator GetEnumerator() {
                return new ValueEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator() {
                return (IEnumerator)GetEnumerator();
            }

            public int Count {
                get { return _dictionary.Count; }
            }

            public bool IsSynchronized {
                get { return _dictionary.IsSynchronized; }
            }

            public object SyncRoot {
                get { return _dictionary.SyncRoot; }
            }
        }

        /// <summary>
        /// Reads the table's Values collection, whose order matches the Keys order for the same
        /// unchanged table.
        /// </summary>
        [Serializable]
        private sealed class ValueEnumerator: IBP_ProductEnumerator, IEnumerator {
            private readonly IEnumerator _innerEnumerator;

            internal ValueEnumerator(BP_ProductCollection dictionary) {
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public BP_Product Current {
                get { return (BP_Product)_innerEnumerator.Current; }
            }

            object IEnumerator.Current {
                get { return _innerEnumerator.Current; }
            }

            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }

            public void Reset() {
                _innerEnumerator.Reset();
            }
        }

        /// <summary>
        /// Presents one Hashtable dictionary enumerator in typed and untyped form: the public
        /// members cast, and the explicit interface members return the raw objects.
        /// </summary>
        private sealed class Enumerator : IstringBP_ProductEnumerator, IDictionaryEnumerator, IEnumerator {
            private readonly IDictionaryEnumerator _innerEnumerator;

            internal Enumerator(BP_ProductCollection dictionary) {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            /// <summary>
            /// A new pair is built from Key and Value on each read, so changing the returned struct
            /// does not affect the collection.
            /// </summary>
            public stringBP_ProductEntry Current {
                get { return new stringBP_ProductEntry(Key, Value); }
            }

            /// <summary>
            /// Non-generic foreach and IEnumerable callers receive the table's DictionaryEntry, not
            /// a stringBP_ProductEntry.
            /// </summary>
            object IEnumerator.Current {
                get { return _innerEnumerator.Current; }
            }

            public stringBP_ProductEntry Entry {
                get { return new stringBP_ProductEntry(Key, Value); }
            }

            DictionaryEntry IDictionaryEnumerator.Entry {
                get { return _innerEnumerator.Entry; }
            }

            /// <summary>
            /// The cast fails only for a non-string key, which can enter solely through the
            /// constructors that copy an IDictionary.
            /// </summary>
            public string Key {
                get { return (string)_innerEnumerator.Key; }
            }

            object IDictionaryEnumerator.Key {
                get { return _innerEnumerator.Key; }
            }

            public BP_Product Value {
                get { return (BP_Product)_innerEnumerator.Value; }
            }

            object IDictionaryEnumerator.Value {
                get { return _innerEnumerator.Value; }
            }

            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }

            public void Reset() {
                _innerEnumerator.Reset();
            }
        }

        /// <summary>
        /// Its single value serves only to pick the private constructor.
        /// </summary>
        private enum Tag {
            Default
        }

        /// <summary>
        /// Sole store for all entries; it is null only between the private constructor and the
        /// assignment that follows it.
        /// </summary>
        private Hashtable _innerHash;
    }

    /// <summary>
    /// Same pair shape as stringBP_ProductEntry, but for BP_Metric values; the enumerator creates a
    /// fresh one on each read.
    /// </summary>
    [Serializable]
    public struct stringBP_MetricEntry
    {
        public stringBP_MetricEntry(string key, BP_Metric value) {
            _key = key;
            _value = value;
        }

        string _key;
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        BP_Metric _value;
        public BP_Metric Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A null Key or Value is skipped and left at its default; a non-null key that is not a
        /// string, or a value that is not a BP_Metric, throws InvalidCastException.
        /// </summary>
        public static implicit operator stringBP_MetricEntry (DictionaryEntry entry) {
            stringBP_MetricEntry pair = new stringBP_MetricEntry();
            if (entry.Key != null) pair.Key = (string)entry.Key;
            if (entry.Value != null) pair.Value = (BP_Metric)entry.Value;
            return pair;
        }

        public static implicit operator DictionaryEntry (stringBP_MetricEntry pair) {
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// Mirrors BP_ProductCollection for BP_Metric values: one Hashtable holds every entry, and each
    /// member forwards to it with casts.
    /// </summary>
    [Serializable]
    public class BP_MetricCollection:
        IstringBP_MetricDictionary,
        ICloneable, ICollection, IDictionary, IEnumerable
    {
        /// <summary>
        /// Leaves _innerHash null; Clone and Synchronized set it immediately afterwards, and any
        /// other caller must too, since every member uses it.
        /// </summary>
        private BP_MetricCollection(Tag tag) {
        }

        public BP_MetricCollection() {
            _innerHash = new Hashtable();
        }

        public BP_MetricCollection(IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(provider, comparer);
        }

        public BP_MetricCollection(int capacity) {
            _innerHash = new Hashtable(capacity);
        }

        public BP_MetricCollection(int capacity, IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(capacity, provider, comparer);
        }

        public BP_MetricCollection(int capacity, float loadFactor) {
            _innerHash = new Hashtable(capacity, loadFactor);
        }

        public BP_MetricCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
        }

        /// <summary>
        /// Copies the entries into a new table, so later additions or removals on either side stay
        /// separate; the values are not cloned.
        /// </summary>
        public BP_MetricCollection(BP_MetricCollection dictionary) {
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            _innerHash = new Hashtable(dictionary._innerHash);
        }

        public BP_MetricCollection(IDictionary dictionary) {
            _innerHash = new Hashtable(dictionary);
        }

        public BP_MetricCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(dictionary, provider, comparer);
        }

        public BP_MetricCollection(IDictionary dictionary, float loadFactor) {
            _innerHash = new Hashtable(dictionary, loadFactor);
        }

        public BP_MetricCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer) {
            _innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
        }

        public int Count {
            get { return _innerHash.Count; }
        }

        public bool IsFixedSize {
            get { return _innerHash.IsFixedSize; }
        }

        public bool IsReadOnly {
            get { return _innerHash.IsReadOnly; }
        }

        public bool IsSynchronized {
            get { return _innerHash.IsSynchronized; }
        }

        /// <summary>
        /// Get yields Hashtable's result for the key, null when it is absent. Set adds or replaces,
        /// so a duplicate key never throws here.
        /// </summary>
        public BP_Metric this[string key] {
            get { return (BP_Metric)_innerHash[key]; }
            set { _innerHash[key] = value; }
        }

        object IDictionary.this[object key] {
            get { return this[(string)key]; }
            set { this[(string)key] = (BP_Metric)value; }
        }

        IstringCollection _keyList;
        /// <summary>
        /// Built on first access and cached; it reads through to this collection instead of copying
        /// the keys.
        /// </summary>
        public IstringCollection Keys {
            get {
                if (_keyList == null) _keyList = new KeyList(this);
                return _keyList;
            }
        }

        ICollection IDictionary.Keys {
            get { return (ICollection)Keys; }
        }

        public object SyncRoot {
            get { return _innerHash.SyncRoot; }
        }

        IBP_MetricCollection _valueList;
        public virtual IBP_MetricCollection Values {
            get {
                if (_valueList == null) _valueList = new ValueList(this);
                return _valueList;
            }
        }

        ICollection IDictionary.Values {
            get { return (ICollection)Values; }
        }

        /// <summary>
        /// Throws ArgumentException on an existing key and ArgumentNullException on a null key,
        /// both from Hashtable.
        /// </summary>
        public void Add(string key, BP_Metric value) {
            _innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value) {
            Add((string)key, (BP_Metric)value);
        }

        public void Clear() {
            _innerHash.Clear();
        }

        /// <summary>
        /// Shallow copy: a separate table with the same keys and value references, so structural
        /// changes to either side stay apart.
        /// </summary>
        public object Clone() {
            BP_MetricCollection clone = new BP_MetricCollection(Tag.Default);
            clone._innerHash = (Hashtable)_innerHash.Clone();
            return clone;
        }

        public bool Contains(string key) {
            return _innerHash.Contains(key);
        }

        /// <summary>
        /// A non-string key throws InvalidCastException instead of returning false.
        /// </summary>
        bool IDictionary.Contains(object key) {
            return Contains((string)key);
        }

        public bool ContainsKey(string key) {
            return _innerHash.ContainsKey(key);
        }

        /// <summary>
        /// Checks each value in turn with Equals; a null value matches stored nulls.
        /// </summary>
        public bool ContainsValue(BP_Metric value) {
            return _innerHash.ContainsValue(value);
        }

        /// <summary>
        /// Each table entry passes through the implicit DictionaryEntry conversion, one slot per
        /// entry from arrayIndex upward; no bounds check runs on this path.
        /// </summary>
        public void CopyTo(stringBP_MetricEntry[] array, int arrayIndex) {
            foreach (DictionaryEntry entry in _innerHash)
                array[arrayIndex++] = entry;
        }

        /// <summary>
        /// After validation, the cast requires a real stringBP_MetricEntry[], or it throws
        /// InvalidCastException.
        /// </summary>
        void ICollection.CopyTo(Array array, int arrayIndex) {
            CheckTargetArray(array, arrayIndex);
            CopyTo((stringBP_MetricEntry[])array, arrayIndex);
        }

        /// <summary>
        /// Each call returns a new enumerator; modifying the collection while it runs makes
        /// MoveNext throw InvalidOperationException.
        /// </summary>
        public IstringBP_MetricEnumerator GetEnumerator() {
            return new Enumerator(this);
        }

        IDictionaryEnumerator IDictionary.GetEnumerator() {
            return (IDictionaryEnumerator)GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return (IEnumerator)GetEnumerator();
        }

        /// <summary>
        /// A missing key is ignored; a null key throws ArgumentNullException.
        /// </summary>
        public void Remove(string key) {
            _innerHash.Remove(key);
        }

        void IDictionary.Remove(object key) {
            Remove((string)key);
        }

        /// <summary>
        /// Both objects share one table, and only writes through the wrapper are locked; iteration
        /// through either needs a lock on SyncRoot.
        /// </summary>
        public static BP_MetricCollection Synchronized(BP_MetricCollection dictionary) {
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            BP_MetricCollection wrapper = new BP_MetricCollection(Tag.Default);
            wrapper._innerHash = Hashtable.Synchronized(dictionary._innerHash);
            return wrapper;
        }

        /// <summary>
        /// Rejects null, multidimensional or too-short targets. With 4 entries and an array of
        /// length 10, arrayIndex 6 is the largest accepted, since 10 - 6 = 4, and 7 throws.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex) {
            if (array == null) throw new ArgumentNullException("array");
            if (array.Rank > 1) throw new ArgumentException("Argument cannot be multidimensional.", "array");
            if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            if (!(arrayIndex <= array.Length)) throw new ArgumentException("Argument cannot exceed array length.", "arrayIndex");
            if (_innerHash.Count > array.Length - arrayIndex) throw new ArgumentException("Argument section must be large enough for collection.", "array");
        }

        /// <summary>
        /// Read-only live view over the keys; Count and contents always come from the owning
        /// collection.
        /// </summary>
        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable {
            private BP_MetricCollection _dictionary;

            internal KeyList(BP_MetricCollection dictionary) {
                _dictionary = dictionary;
            }

            /// <summary>
            /// Keys follow the entry enumerator's order because they are read from the entries.
            /// </summary>
            public void CopyTo(string[] array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBP_MetricEntry pair in _dictionary)
                    array[arrayIndex++] = pair.Key;
            }

            void ICollection.CopyTo(Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                CopyTo((string[])array, arrayIndex);
            }

            public IstringEnumerator GetEnumerator() {
                return new KeyEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator() {
                return (IEnumerator)GetEnumerator();
            }

            public int Count {
                get { return _dictionary.Count; }
            }

            public bool IsSynchronized {
                get { return _dictionary.IsSynchronized; }
            }

            public object SyncRoot {
                get { return _dictionary.SyncRoot; }
            }
        }

        [Serializable]
        private sealed class KeyEnumerator: IstringEnumerator, IEnumerator {
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(BP_MetricCollection dictionary) {
                // Wraps a fresh enumerator over the table's Keys; it throws if the collection
                // changes during enumeration.
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }

            public string Current {
                get { return (string)_innerEnumerator.Current; }
            }

            object IEnumerator.Current {
                get { return _innerEnumerator.Current; }
            }

            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }

            public void Reset() {
                _innerEnumerator.Reset();
            }
        }

        [Serializable]
        private sealed class ValueList : IBP_MetricCollection, ICollection, IEnumerable {
            private BP_MetricCollection _dictionary;

            internal ValueList(BP_MetricCollection dictionary) {
                _dictionary = dictionary;
            }

            /// <summary>
            /// Values are read in entry order, matching the key order that KeyList yields for the
            /// same unchanged collection.
            /// </summary>
            public void CopyTo(BP_Metric[] array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBP_MetricEntry pair in _dictionary)
                    array[arrayIndex++] = pair.Value;
            }

            void ICollection.CopyTo(Array array, int arrayIndex) {
                _dictionary.CheckTargetArray(array, arrayIndex);
                CopyTo((BP_Metric[])array, arrayIndex);
            }

            public IBP_MetricEnumerator GetEnumerator() {
                return new ValueEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator() {
                return (IEnumerator)GetEnumerator();
            }

            public int Count {
                get { return _dictionary.Count; }
            }

            public bool IsSynchronized {
                get { return _dictionary.IsSynchronized; }
            }

            public object SyncRoot {
                get { return _dictionary.SyncRoot; }
            }
        }

        [Serializable]
        private sealed class ValueEnumerator: IBP_MetricEnumerator, IEnumerator {
            private readonly IEnumerator _innerEnumerator;

            internal ValueEnumerator(BP_MetricCollection dictionary) {
                // The table's Values enumerate in the same order as its Keys while nothing
                // changes.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public BP_Metric Current {
                get { return (BP_Metric)_innerEnumerator.Current; }
            }

            object IEnumerator.Current {
                get { return _innerEnumerator.Current; }
            }

            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }

            public void Reset() {
                _innerEnumerator.Reset();
            }
        }

        /// <summary>
        /// Pairs the typed BP_Metric view with the raw IDictionaryEnumerator view of one table
        /// enumerator.
        /// </summary>
        private sealed class Enumerator : IstringBP_MetricEnumerator, IDictionaryEnumerator, IEnumerator {
            private readonly IDictionaryEnumerator _innerEnumerator;

            internal Enumerator(BP_MetricCollection dictionary) {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            /// <summary>
            /// Builds a new pair from Key and Value on each read; edits to it never reach the
            /// collection.
            /// </summary>
            public stringBP_MetricEntry Current {
                get { return new stringBP_MetricEntry(Key, Value); }
            }

            /// <summary>
            /// Untyped callers receive the table's DictionaryEntry instead of the typed struct.
            /// </summary>
            object IEnumerator.Current {
                get { return _innerEnumerator.Current; }
            }

            public stringBP_MetricEntry Entry {
                get { return new stringBP_MetricEntry(Key, Value); }
            }

            DictionaryEntry IDictionaryEnumerator.Entry {
                get { return _innerEnumerator.Entry; }
            }

            public string Key {
                get { return (string)_innerEnumerator.Key; }
            }

            object IDictionaryEnumerator.Key {
                get { return _innerEnumerator.Key; }
            }

            /// <summary>
            /// Throws InvalidCastException only for a value that entered through a constructor
            /// copying an IDictionary and is not a BP_Metric.
            /// </summary>
            public BP_Metric Value {
                get { return (BP_Metric)_innerEnumerator.Value; }
            }

            object IDictionaryEnumerator.Value {
                get { return _innerEnumerator.Value; }
            }

            public bool MoveNext() {
                return _innerEnumerator.MoveNext();
            }

            public void Reset() {
                _innerEnumerator.Reset();
            }
        }

        private enum Tag {
            Default
        }

        /// <summary>
        /// Sole store for the entries; it is null only between the private constructor and the
        /// assignment that follows it.
        /// </summary>
        private Hashtable _innerHash;
    }
}
