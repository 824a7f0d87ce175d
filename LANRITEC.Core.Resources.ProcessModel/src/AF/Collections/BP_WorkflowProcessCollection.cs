/*
 * Stores BP_WorkflowProcess objects under string keys in a wrapped non-generic Hashtable. It
 * offers a typed API plus the IDictionary and ICollection members, which cast their object
 * arguments and forward to the typed ones. The entry struct converts implicitly to and from
 * DictionaryEntry, so Hashtable entries can be read as typed pairs. Keys and Values are live views
 * over the owning collection, built on first access, and every enumerator wraps one of the inner
 * table's, so Hashtable's rules on order and on changes during enumeration apply. Clone and
 * Synchronized create an empty shell through the private Tag constructor and then install their
 * own table.
 */
using System;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
    [Serializable()]
    public struct stringBP_WorkflowProcessEntry
    {
        private string _key;
        private BP_WorkflowProcess _value;

        public stringBP_WorkflowProcessEntry(string key, BP_WorkflowProcess value)
        {
            _key = key;
            _value = value;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public BP_WorkflowProcess Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A null key or value is left at the struct default of null. Any other key that is not a
        /// string, or value that is not a BP_WorkflowProcess, throws InvalidCastException.
        /// </summary>
        public static implicit operator stringBP_WorkflowProcessEntry(DictionaryEntry entry)
        {
            stringBP_WorkflowProcessEntry pair = new stringBP_WorkflowProcessEntry();

            if (entry.Key != null)
                pair.Key = (string) entry.Key;

            if (entry.Value != null)
                pair.Value = (BP_WorkflowProcess) entry.Value;

            return pair;
        }

        /// <summary>
        /// Builds the entry from the current Key and Value, passing null ones through unchanged.
        /// </summary>
        public static implicit operator DictionaryEntry(stringBP_WorkflowProcessEntry pair)
        {
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }

    [Serializable()]
    public class BP_WorkflowProcessCollection : IstringBP_WorkflowProcessDictionary, IDictionary, ICloneable
    {
        /// <summary>
        /// Holds every entry, and all members and nested views read or write through it. Only the
        /// private Tag constructor leaves it unset, and both of its callers assign it straight
        /// after.
        /// </summary>
        private Hashtable _innerHash;
        /// <summary>
        /// These views are created on first access to Keys or Values and then cached. They keep a
        /// reference to this collection, so they reflect later additions and removals.
        /// </summary>
        private KeyList _keyList;
        private ValueList _valueList;

        public BP_WorkflowProcessCollection()
        {
            _innerHash = new Hashtable();
        }

        public BP_WorkflowProcessCollection(IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(provider, comparer);
        }

        public BP_WorkflowProcessCollection(int capacity)
        {
            _innerHash = new Hashtable(capacity);
        }

        public BP_WorkflowProcessCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(capacity, provider, comparer);
        }

        public BP_WorkflowProcessCollection(int capacity, float loadFactor)
        {
            _innerHash = new Hashtable(capacity, loadFactor);
        }

        public BP_WorkflowProcessCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
        }

        /// <summary>
        /// Copies the entry references into a new Hashtable, so both collections share the same
        /// BP_WorkflowProcess objects while adding or removing keys in one does not affect the
        /// other.
        /// </summary>
        public BP_WorkflowProcessCollection(BP_WorkflowProcessCollection dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            _innerHash = new Hashtable(dictionary._innerHash);
        }

        /// <summary>
        /// The Hashtable constructor rejects a null dictionary with ArgumentNullException. A key
        /// that is not a string, or a value that is not a BP_WorkflowProcess, is accepted here and
        /// only throws when read through the typed members.
        /// </summary>
        public BP_WorkflowProcessCollection(IDictionary dictionary)
        {
            _innerHash = new Hashtable(dictionary);
        }

        public BP_WorkflowProcessCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(dictionary, provider, comparer);
        }

        public BP_WorkflowProcessCollection(IDictionary dictionary, float loadFactor)
        {
            _innerHash = new Hashtable(dictionary, loadFactor);
        }

        public BP_WorkflowProcessCollection(IDictionary dictionary, float loadFactor,
            IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
        }

        /// <summary>
        /// Leaves _innerHash unassigned. It is reached only through Tag.Default from Clone and
        /// Synchronized, which install their table next.
        /// </summary>
        private BP_WorkflowProcessCollection(Tag tag) { }

        public int Count => _innerHash.Count;

        public bool IsFixedSize => _innerHash.IsFixedSize;

        public bool IsReadOnly => _innerHash.IsReadOnly;

        public bool IsSynchronized => _innerHash.IsSynchronized;

        public BP_WorkflowProcess this[string key]
        {
            // A missing key yields null, as Hashtable does. Setting a key adds it, or replaces an
            // existing value, where Add would throw.
            get { return (BP_WorkflowProcess) _innerHash[key]; }
            set { _innerHash[key] = value; }
        }

        object IDictionary.this[object key]
        {
            // A key that is not a string, or a value that is not a BP_WorkflowProcess, throws
            // InvalidCastException before the table is touched.
            get { return this[(string)key]; }
            set { this[(string)key] = (BP_WorkflowProcess) value; }
        }

        public IstringCollection Keys
        {
            get
            {
                // Created once and reused, so reading Keys twice returns the same object.
                if (_keyList == null)
                    _keyList = new KeyList(this);

                return _keyList;
            }
        }

        /// <summary>
        /// Keys always returns a KeyList, which implements ICollection, so this cast succeeds.
        /// </summary>
        ICollection IDictionary.Keys => (ICollection) Keys;

        public object SyncRoot => _innerHash.SyncRoot;

        public virtual IBP_WorkflowProcessCollection Values
        {
            get
            {
                if (_valueList == null)
                    _valueList = new ValueList(this);

                return _valueList;
            }
        }

        ICollection IDictionary.Values => (ICollection) Values;

        public void Add(string key, BP_WorkflowProcess value)
        {
            // Hashtable.Add throws ArgumentException on a duplicate key and ArgumentNullException
            // on a null key; use the indexer to overwrite.
            _innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value)
        {
            Add((string)key, (BP_WorkflowProcess) value);
        }

        public void Clear()
        {
            _innerHash.Clear();
        }

        public object Clone()
        {
            BP_WorkflowProcessCollection clone = new BP_WorkflowProcessCollection(Tag.Default);
            // Hashtable.Clone is shallow: the clone has its own table, but both point at the same
            // BP_WorkflowProcess objects. The clone starts with no cached Keys or Values view.
            clone._innerHash = (Hashtable) _innerHash.Clone();
            return clone;
        }

        public bool Contains(string key)
        {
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

        public bool ContainsValue(BP_WorkflowProcess value)
        {
            // Compares every value with Equals in turn, so its cost grows with Count, unlike a key
            // lookup.
            return _innerHash.ContainsValue(value);
        }

        /// <summary>
        /// Writes the entries one by one in the Hashtable's enumeration order, starting at
        /// arrayIndex. For example, 3 entries at index 2 fill slots 2, 3 and 4.
        /// </summary>
        public void CopyTo(stringBP_WorkflowProcessEntry[] array, int arrayIndex)
        {
            foreach (stringBP_WorkflowProcessEntry pair in this)
                array[arrayIndex++] = pair;
        }

        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            CheckTargetArray(array, arrayIndex);
            // The cast throws InvalidCastException for any other element type, such as object[] or
            // DictionaryEntry[], even after the checks have passed.
            CopyTo((stringBP_WorkflowProcessEntry[]) array, arrayIndex);
        }

        public IstringBP_WorkflowProcessEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            // Enumerator implements both interfaces, so these casts succeed. Through these
            // non-generic paths, Current yields the inner DictionaryEntry rather than the typed
            // struct.
            return (IDictionaryEnumerator) GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator) GetEnumerator();
        }

        public void Remove(string key)
        {
            // Removing a key that is not present does nothing, as with Hashtable.Remove.
            _innerHash.Remove(key);
        }

        void IDictionary.Remove(object key)
        {
            Remove((string) key);
        }

        /// <summary>
        /// Returns a new collection that shares the argument's storage, so changes made through
        /// either one are seen by both. IsSynchronized reports true only on the returned wrapper.
        /// </summary>
        public static BP_WorkflowProcessCollection Synchronized(BP_WorkflowProcessCollection dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            BP_WorkflowProcessCollection synchronizedDictionary = new BP_WorkflowProcessCollection(Tag.Default);
            synchronizedDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);
            return synchronizedDictionary;
        }

        /// <summary>
        /// Rejects null, multidimensional or too short targets. For example, length 10 at index 7
        /// holds at most 3 entries, so 4 entries throw.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");

            if (array.Rank > 1)
                throw new ArgumentException("Argument cannot be multidimensional.", "array");

            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");

            // An arrayIndex equal to Length passes here, for example length 5 at index 5. After
            // that, only an empty collection passes the next check.
            if (!(arrayIndex <= array.Length))
                throw new ArgumentException("Argument cannot exceed array length.", "arrayIndex");

            if (_innerHash.Count > (array.Length - arrayIndex))
                throw new ArgumentException("Argument section must be large enough for collection.", "array");
        }

        #region Nested type: Enumerator

        /// <summary>
        /// Adapts the inner Hashtable enumerator. The typed members build a fresh entry struct on
        /// each read, while the explicit ones pass the inner objects through. Adding or removing
        /// entries during enumeration makes the next MoveNext throw InvalidOperationException, as
        /// Hashtable does.
        /// </summary>
        private sealed class Enumerator : IstringBP_WorkflowProcessEnumerator, IDictionaryEnumerator, IEnumerator
        {
            private readonly IDictionaryEnumerator _innerEnumerator;

            internal Enumerator(BP_WorkflowProcessCollection dictionary)
            {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            /// <summary>
            /// Current and Entry give equal results. Both read Key and Value, so both throw
            /// InvalidOperationException before the first MoveNext or after the last.
            /// </summary>
            public stringBP_WorkflowProcessEntry Current => new stringBP_WorkflowProcessEntry(Key, Value);

            object IEnumerator.Current => _innerEnumerator.Current;

            public stringBP_WorkflowProcessEntry Entry => new stringBP_WorkflowProcessEntry(Key, Value);

            DictionaryEntry IDictionaryEnumerator.Entry => _innerEnumerator.Entry;

            public string Key => (string) _innerEnumerator.Key;

            object IDictionaryEnumerator.Key => _innerEnumerator.Key;

            public BP_WorkflowProcess Value => (BP_WorkflowProcess) _innerEnumerator.Value;

            object IDictionaryEnumerator.Value => _innerEnumerator.Value;

            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }

            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        }
        #endregion

        #region Nested type: KeyList

        /// <summary>
        /// A live view of the keys: Count, SyncRoot and enumeration all read the owning collection,
        /// so fetching Keys copies nothing.
        /// </summary>
        [Serializable()]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable
        {
            BP_WorkflowProcessCollection _dictionary;

            internal KeyList(BP_WorkflowProcessCollection dictionary)
            {
                _dictionary = dictionary;
            }

            public int Count => _dictionary.Count;

            public bool IsSynchronized => _dictionary.IsSynchronized;

            public object SyncRoot => _dictionary.SyncRoot;

            public void CopyTo(string[] array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);

                // Walks the same entry enumeration as ValueList.CopyTo. A key copy and a value
                // copy taken with no change in between therefore line up slot by slot.
                foreach (stringBP_WorkflowProcessEntry pair in _dictionary)
                    array[arrayIndex++] = pair.Key;
            }

            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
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
        #endregion
  
        #region Nested type: KeyEnumerator

        [Serializable()]
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
        {

            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(BP_WorkflowProcessCollection dictionary)
            {
                // Enumerates Hashtable.Keys directly rather than the entries, casting each key to
                // string.
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }
      
            public string Current => (string) _innerEnumerator.Current;

            object IEnumerator.Current => _innerEnumerator.Current;

            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }

            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        }
        #endregion

        #region Nested type: ValueList

        /// <summary>
        /// The value counterpart of KeyList, with the same live behaviour and the same target
        /// checks.
        /// </summary>
        [Serializable()]
        private sealed class ValueList : IBP_WorkflowProcessCollection, ICollection, IEnumerable
        {
            BP_WorkflowProcessCollection _dictionary;

            internal ValueList(BP_WorkflowProcessCollection dictionary)
            {
                _dictionary = dictionary;
            }

            public int Count => _dictionary.Count;

            public bool IsSynchronized => _dictionary.IsSynchronized;

            public object SyncRoot => _dictionary.SyncRoot;

            public void CopyTo(BP_WorkflowProcess[] array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);

                foreach (stringBP_WorkflowProcessEntry pair in _dictionary)
                    array[arrayIndex++] = pair.Value;
            }

            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                CopyTo((BP_WorkflowProcess[]) array, arrayIndex);
            }

            public IBP_WorkflowProcessEnumerator GetEnumerator()
            {
                return new ValueEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator) GetEnumerator();
            }
        }
        #endregion
  
        #region Nested type: ValueEnumerator

        [Serializable()]
        private sealed class ValueEnumerator : IBP_WorkflowProcessEnumerator, IEnumerator
        {

            private readonly IEnumerator _innerEnumerator;

            internal ValueEnumerator(BP_WorkflowProcessCollection dictionary)
            {
                // Enumerates Hashtable.Values directly; a null value stays null after the cast.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }
      
            public BP_WorkflowProcess Current => (BP_WorkflowProcess) _innerEnumerator.Current;

            object IEnumerator.Current => _innerEnumerator.Current;

            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }

            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        }
        #endregion

        #region Nested type: Tag

        /// <summary>
        /// Has a single member and exists only to give the private constructor a distinct
        /// signature.
        /// </summary>
        private enum Tag
        {
            Default,
        }
        #endregion

    }
}
