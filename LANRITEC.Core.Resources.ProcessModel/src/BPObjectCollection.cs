/*
 * A string-keyed dictionary of BPObject values that wraps a non-generic Hashtable and offers typed
 * members next to the IDictionary ones, which cast their arguments and forward to the typed
 * versions. Each operation delegates to the inner table, so capacity, load factor, hash provider
 * and comparer act as in Hashtable. Keys and Values return lazily created live views over the same
 * table, and the private enumerator classes wrap the table's own enumerators, so changing the
 * collection while enumerating fails as Hashtable does.
 */
using System;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
        [Serializable]
		public class BPObjectCollection: IstringBPObjectDictionary, IstringBPObjectCollection, IDictionary, ICollection, IEnumerable, ICloneable 
		{
            /// <summary>
            /// Tag only selects the private constructor.
            /// </summary>
            private enum Tag
            {
                Default
            }
		

			private Hashtable _innerHash;
			
			private KeyList _keyList;
			
			private ValueList _valueList;
			
			/// <summary>
			/// Leaves _innerHash unset; Clone and Synchronized call this and then assign the table
			/// themselves.
			/// </summary>
			private BPObjectCollection(Tag tag)
			{
			}

			public BPObjectCollection()
			{
				_innerHash = new Hashtable();
			}

            public BPObjectCollection(IHashCodeProvider provider, IComparer comparer)
			{
				_innerHash = new Hashtable(provider, comparer);
			}

            public BPObjectCollection(int capacity)
			{
				_innerHash = new Hashtable(capacity);
			}

            public BPObjectCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
			{
				_innerHash = new Hashtable(capacity, provider, comparer);
			}

            public BPObjectCollection(int capacity, float loadFactor)
			{
				_innerHash = new Hashtable(capacity, loadFactor);
			}

            public BPObjectCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
			{
				_innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
			}

            /// <summary>
            /// Copies the other collection's entries into a new table; the BPObject values
            /// themselves are shared, not copied.
            /// </summary>
            public BPObjectCollection(BPObjectCollection dictionary)
			{
                if (dictionary == null)
					throw new ArgumentNullException("dictionary");

				_innerHash = new Hashtable(dictionary._innerHash);
			}

            public BPObjectCollection(IDictionary dictionary)
			{
				_innerHash = new Hashtable(dictionary);
			}

            public BPObjectCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
			{
				_innerHash = new Hashtable(dictionary, provider, comparer);
			}

            public BPObjectCollection(IDictionary dictionary, float loadFactor)
			{
				_innerHash = new Hashtable(dictionary, loadFactor);
			}

            public BPObjectCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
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

			/// <summary>
			/// Reading a missing key returns null instead of throwing; setting adds the key or
			/// replaces its value, while Add throws on a duplicate. A null key throws in both.
			/// </summary>
			public BPObject this[string key]
			{
				get { return (BPObject)_innerHash[key]; }
				set { _innerHash[key] = value; }
			}

			/// <summary>
			/// A key that is not a string or a value that is not a BPObject throws
			/// InvalidCastException here.
			/// </summary>
			object IDictionary.this[object key]
			{
				get { return this[(string)key]; }
				set { this[(string)key] = (BPObject)value; }
			}

			/// <summary>
			/// Created once and cached; it holds no copy, so later changes show through it.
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
				get { return (ICollection)Keys; }
			}

			public object SyncRoot
			{
				get { return _innerHash.SyncRoot; }
			}

			public virtual IBPObjectCollection Values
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
				get { return (ICollection)Values; }
			}

			public void Add(string key, BPObject value)
			{
				_innerHash.Add(key, value);
			}

			void IDictionary.Add(object key, object value)
			{
				Add((string)key, (BPObject)value);
			}

			public void Clear()
			{
				_innerHash.Clear();
			}

			/// <summary>
			/// Shallow: the new collection gets its own table but shares the same BPObject
			/// instances, and its key and value views are created afresh.
			/// </summary>
			public object Clone()
			{
				BPObjectCollection from = new BPObjectCollection(Tag.Default);
				from._innerHash = (Hashtable)_innerHash.Clone();
				return from;
			}

			public bool Contains(string key)
			{
				return _innerHash.Contains(key);
			}

			bool IDictionary.Contains(object key)
			{
				return Contains((string)key);
			}

			public bool ContainsKey(string key)
			{
				return _innerHash.ContainsKey(key);
			}

			public bool ContainsValue(BPObject value)
			{
				return _innerHash.ContainsValue(value);
			}

			/// <summary>
			/// Does no bounds check of its own, so too small an array throws
			/// IndexOutOfRangeException after some entries are written; ICollection.CopyTo
			/// validates first.
			/// </summary>
			public void CopyTo(stringBPObjectEntry[] array, int arrayIndex)
			{
				foreach (stringBPObjectEntry entry in this)
					array[arrayIndex++] = entry;
			}

			void ICollection.CopyTo(System.Array array, int arrayIndex)
			{
				CheckTargetArray(array, arrayIndex);
                // The array must be a stringBPObjectEntry[]; any other element type throws
                // InvalidCastException after the checks pass.
                CopyTo((stringBPObjectEntry[])array, arrayIndex);
			}

			public IstringBPObjectEnumerator GetEnumerator()
			{
				return new Enumerator(this);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				// Enumerator also implements IDictionaryEnumerator, so both non-generic
				// GetEnumerator casts succeed.
				return (IEnumerator)GetEnumerator();
			}

			IDictionaryEnumerator IDictionary.GetEnumerator()
			{
				return (IDictionaryEnumerator)GetEnumerator();
			}

			public void Remove(string key)
			{
				_innerHash.Remove(key);
			}

			void IDictionary.Remove(object key)
			{
				Remove((string)key);
			}

            /// <summary>
            /// The wrapper shares the original's table, so changes made through either are seen by
            /// both; only calls made through the wrapper are synchronized.
            /// </summary>
            public static BPObjectCollection Synchronized(BPObjectCollection dictionary)
			{
				if (dictionary == null)
					throw new ArgumentNullException("dictionary");

                BPObjectCollection output = new BPObjectCollection(Tag.Default);
				output._innerHash = Hashtable.Synchronized(dictionary._innerHash);
				return output;
			}

			/// <summary>
			/// Example: with 5 entries, an array of length 6 and arrayIndex 2 leave 4 slots, and 5
			/// &gt; 4 throws; an arrayIndex equal to the length passes only for an empty
			/// collection.
			/// </summary>
			private void CheckTargetArray(Array array, int arrayIndex)
			{
				if (array == null)
					throw new ArgumentNullException("array");
				if (array.Rank > 1)
					throw new ArgumentException("Argument cannot be multidimensional.", "array");
				if (arrayIndex < 0)
					throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
				if (arrayIndex > array.Length)
					throw new ArgumentException("Argument cannot exceed array length.", "arrayIndex");
				if (_innerHash.Count > array.Length - arrayIndex)
					throw new ArgumentException("Argument section must be large enough for collection.", "array");
			}

			private sealed class Enumerator: IstringBPObjectEnumerator, IDictionaryEnumerator
			{
				private readonly IDictionaryEnumerator _innerEnumerator;

                internal Enumerator(BPObjectCollection dictionary)
				{
					_innerEnumerator = dictionary._innerHash.GetEnumerator();
				}

				/// <summary>
				/// Builds a typed entry from Key and Value, while the non-generic Current below
				/// returns the inner table's boxed DictionaryEntry.
				/// </summary>
				public stringBPObjectEntry Current
				{
					get { return new stringBPObjectEntry(Key, Value); }
				}

				object IEnumerator.Current
				{
					get { return _innerEnumerator.Current; }
				}

				public stringBPObjectEntry Entry
				{
					get { return new stringBPObjectEntry(Key, Value); }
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

				public BPObject Value
				{
					get { return (BPObject)_innerEnumerator.Value; }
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
			/// Live key view: Count and enumeration read the owning collection each time.
			/// </summary>
			[Serializable]
			private sealed class KeyList: IstringCollection, ICollection, IEnumerable
			{
                private BPObjectCollection _dictionary;

                internal KeyList(BPObjectCollection dictionary)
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
					_dictionary.CheckTargetArray(array, arrayIndex);
					foreach (stringBPObjectEntry entry in _dictionary)
						array[arrayIndex++] = entry.Key;
				}

				void ICollection.CopyTo(Array array, int arrayIndex)
				{
					_dictionary.CheckTargetArray(array, arrayIndex);
					// The array must be a string[]; other element types throw
					// InvalidCastException.
					CopyTo((string[])array, arrayIndex);
				}

				public IstringEnumerator GetEnumerator()
				{
					return new KeyEnumerator(_dictionary);
				}

				IEnumerator IEnumerable.GetEnumerator()
				{
					return (IEnumerator)GetEnumerator();
				}
			}

			[Serializable]
			private sealed class KeyEnumerator: IstringEnumerator, IEnumerator
			{
				private readonly IEnumerator _innerEnumerator;

                internal KeyEnumerator(BPObjectCollection dictionary)
				{
					// Walks the table's Keys collection, whose order matches the value enumerator
					// over an unchanged table.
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
			/// Live value view that reads the owning collection the same way KeyList does.
			/// </summary>
			[Serializable]
			private sealed class ValueList: IBPObjectCollection, ICollection, IEnumerable
			{
				private BPObjectCollection _dictionary;

				internal ValueList(BPObjectCollection dictionary)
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

				public void CopyTo(BPObject[] array, int arrayIndex)
				{
					_dictionary.CheckTargetArray(array, arrayIndex);
					foreach (stringBPObjectEntry entry in _dictionary)
						array[arrayIndex++] = entry.Value;
				}

				void ICollection.CopyTo(Array array, int arrayIndex)
				{
					_dictionary.CheckTargetArray(array, arrayIndex);
					// The array must be castable to BPObject[]; otherwise InvalidCastException is
					// thrown.
					CopyTo((BPObject[])array, arrayIndex);
				}

				public IBPObjectEnumerator GetEnumerator()
				{
					return new ValueEnumerator(_dictionary);
				}

				IEnumerator IEnumerable.GetEnumerator()
				{
					return (IEnumerator)GetEnumerator();
				}
			}

			[Serializable]
			private sealed class ValueEnumerator: IBPObjectEnumerator, IEnumerator
			{
				private readonly IEnumerator _innerEnumerator;

                internal ValueEnumerator(BPObjectCollection dictionary)
				{
					_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
				}

				public BPObject Current
				{
					get { return (BPObject)_innerEnumerator.Current; }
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
		}
}
