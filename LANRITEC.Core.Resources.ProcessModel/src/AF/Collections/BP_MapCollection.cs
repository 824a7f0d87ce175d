using System;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	/// <summary>
	/// Provides access to a collection of BP_Map objects.
	/// </summary>
	[Serializable]
	public class BP_MapCollection : IstringBP_MapDictionary, IstringBP_MapCollection, IDictionary, ICollection, IEnumerable, ICloneable
	{
		// Define the Tag enumeration with a single member: Default.
		private enum Tag { Default }

		/// <summary>
		/// Backing store for every entry. Every constructor except the Tag one assigns it, and all
		/// members read it without a null check.
		/// </summary>
		private Hashtable _innerHash;
		/// <summary>
		/// Created lazily by Keys and then reused. The view holds this dictionary, not a copy, so
		/// it always reflects the current contents.
		/// </summary>
		private KeyList _keyList;
		/// <summary>
		/// Created lazily by Values and reused. Like the key view, it reads through to this
		/// dictionary on every call.
		/// </summary>
		private ValueList _valueList;

		// Private constructor that overloads the constructor that
		// contains no parameters. Provides a way to avoid allocating
		// a new Hashtable when cloning an existing BP_MapCollection.
		private BP_MapCollection(Tag tag)
		{
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class as
		/// empty and having the default initial capacity, the default 
		/// load factor, the default hash code provider, 
		/// and the default comparer.
		/// </summary>
		public BP_MapCollection()
		{
			// Keys are compared with String.GetHashCode and String.Equals, so lookups are ordinal
			// and case-sensitive.
			_innerHash = new Hashtable();
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class as
		/// empty and having the default initial capacity, the default 
		/// load factor, and the specified hash code provider and comparer.
		/// </summary>
		public BP_MapCollection(IHashCodeProvider provider, IComparer comparer)
		{
			// A null provider or comparer makes Hashtable fall back to the key's own GetHashCode
			// and Equals.
			_innerHash = new Hashtable(provider, comparer);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection 
		/// class as empty and having the specified initial 
		/// capacity, the default load factor, the default hash 
		/// code provider, and the default comparer.
		/// </summary>
		public BP_MapCollection(Int32 capacity)
		{
			// Capacity is only a sizing hint. A negative value makes Hashtable throw
			// ArgumentOutOfRangeException.
			_innerHash = new Hashtable(capacity);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class 
		/// as empty and having the specified initial capacity, the
		/// default load factor, and the specified hash code provider and comparer.
		/// </summary>
		public BP_MapCollection(Int32 capacity, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, provider, comparer);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class as 
		/// empty and having the specified initial capacity, the specified
		/// load factor, the default hash code provider, and the default comparer.
		/// </summary>
		public BP_MapCollection(Int32 capacity, Single loadFactor)
		{
			// Hashtable accepts a load factor only from 0.1 to 1.0 and throws
			// ArgumentOutOfRangeException outside that range.
			_innerHash = new Hashtable(capacity, loadFactor);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class as
		/// empty and having the specified initial capacity, the 
		/// specified load factor, and the specified hash code provider and comparer.
		/// </summary>
		public BP_MapCollection(Int32 capacity, Single loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class as a copy
		/// of the specified BP_MapCollection and having the same initial
		/// capacity as the number of entries being copied, the default load
		/// factor, the default hash code provider, and the default comparer.
		/// </summary>
		public BP_MapCollection(BP_MapCollection dictionary)
		{
			if (dictionary == null) throw new ArgumentNullException("dictionary");
			// Only the entries are copied; the source's hash code provider and comparer are not
			// carried over. The BP_Map references are shared, so the new collection is shallow.
			_innerHash = new Hashtable(dictionary._innerHash);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class as a copy
		/// of the specified IDictionary and having the same initial 
		/// capacity as the number of entries being copied, the default 
		/// load factor, and the default hash code provider and comparer.
		/// </summary>
		public BP_MapCollection(IDictionary dictionary)
		{
			// A null dictionary is passed straight through, and Hashtable throws
			// ArgumentNullException for it. Keys that are not strings are accepted here but fail
			// later on the typed members.
			_innerHash = new Hashtable(dictionary);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class as a copy
		/// of the specified IDictionary and having the same initial 
		/// capacity as the number of entries being copied, the specified 
		/// hash code provider and comparer, and the default load factor.
		/// </summary>
		public BP_MapCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, provider, comparer);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection class as a copy
		/// of the specified IDictionary and having the same initial 
		/// capacity as the number of entries being copied, the specified 
		/// load factor, the default hash code provider and the default comparer.
		/// </summary>
		public BP_MapCollection(IDictionary dictionary, Single loadFactor)
		{
			_innerHash = new Hashtable(dictionary, loadFactor);
		}

		/// <summary>
		/// Initializes a new instance of the BP_MapCollection 
		/// class as a copy of the specified IDictionary and having 
		/// the same initial capacity as the number of entries being copied, 
		/// the specified load factor, and the specified hash code provider 
		/// and comparer.
		/// </summary>
		public BP_MapCollection(IDictionary dictionary, Single loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
		}

		/// <summary>
		/// Gets the number of elements contained in the BP_MapCollection.
		/// </summary>
		public Int32 Count
		{
			get
			{
				return _innerHash.Count;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the BP_MapCollection
		/// has a fixed size.
		/// </summary>
		public Boolean IsFixedSize
		{
			get
			{
				return _innerHash.IsFixedSize;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the BP_MapCollection
		/// is read-only.
		/// </summary>
		public Boolean IsReadOnly
		{
			get
			{
				return _innerHash.IsReadOnly;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether access to the BP_MapCollection
		/// is synchronized (thread safe).
		/// </summary>
		public Boolean IsSynchronized
		{
			get
			{
				return _innerHash.IsSynchronized;
			}
		}

		/// <summary>
		/// Gets or sets the value of the entry having the specified key in the BP_MapCollection.
		/// </summary>
		public BP_Map this[String key]
		{
			get
			{
				// A missing key gives null rather than an exception. Callers cannot tell "absent"
				// from "stored null" without ContainsKey.
				return (BP_Map)_innerHash[key];
			}
			set
			{
				// This adds the entry or silently replaces it. Use Add when a duplicate key must
				// be an error.
				_innerHash[key] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the entry having the specified key in the BP_MapCollection.
		/// </summary>
		Object IDictionary.this[Object key]
		{
			get
			{
				// A key that is not a String throws InvalidCastException before the table is
				// consulted.
				return this[(String)key];
			}
			set
			{
				// A value that is neither a BP_Map nor null throws InvalidCastException, so the
				// table never holds foreign types through this path.
				this[(String)key] = (BP_Map)value;
			}
		}

		/// <summary>
		/// Gets an IstringCollection containing the keys in the BP_MapCollection.
		/// </summary>
		public IstringCollection Keys
		{
			get
			{
				if (_keyList == null) _keyList = new KeyList(this);
				return _keyList;
			}
		}

		/// <summary>
		/// Gets an ICollection containing the keys in the BP_MapCollection.
		/// </summary>
		ICollection IDictionary.Keys
		{
			get
			{
				// The cast holds because KeyList also implements ICollection.
				return (ICollection)Keys;
			}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize
		/// access to the BP_MapCollection.
		/// </summary>
		public Object SyncRoot
		{
			get
			{
				return _innerHash.SyncRoot;
			}
		}

		/// <summary>
		/// Gets an IBP_MapCollection containing the values in the BP_MapCollection.
		/// </summary>
		public virtual IBP_MapCollection Values
		{
			get
			{
				if (_valueList == null) _valueList = new ValueList(this);
				return (_valueList);
			}
		}

		/// <summary>
		/// Gets an ICollection containing the values in the BP_MapCollection.
		/// </summary>
		ICollection IDictionary.Values
		{
			get
			{
				// The cast holds because ValueList also implements ICollection.
				return (ICollection)Values;
			}
		}

		/// <summary>
		/// Adds an element with the specified BP_Map value and key to the BP_MapCollection.
		/// </summary>
		public void Add(String key, BP_Map value)
		{
			// A duplicate key throws ArgumentException and a null key throws
			// ArgumentNullException. Unlike the indexer setter, this never overwrites an entry.
			_innerHash.Add(key, value);
		}

		void IDictionary.Add(Object key, Object value)
		{
			Add((String)key, (BP_Map)value);
		}

		/// <summary>
		/// Removes all entries from the BP_MapCollection.
		/// </summary>
		public void Clear()
		{
			_innerHash.Clear();
		}

		/// <summary>
		/// Creates a shallow copy of the BP_MapCollection.
		/// </summary>
		public Object Clone()
		{
			// The Tag constructor skips allocating a Hashtable that would be replaced on the next
			// line.
			BP_MapCollection dictionary = new BP_MapCollection(Tag.Default);
			// This is a shallow copy: the BP_Map objects are shared with the source, and the hash
			// code provider and comparer are kept. The key and value views are not copied; they
			// are rebuilt lazily for the clone.
			dictionary._innerHash = (Hashtable)_innerHash.Clone();
			return dictionary;
		}

		/// <summary>
		/// Determines whether the BP_MapCollection contains the
		/// specified key.
		/// </summary>
		public Boolean Contains(String key)
		{
			// This gives the same answer as ContainsKey; both exist to satisfy different
			// interfaces.
			return _innerHash.Contains(key);
		}

		Boolean IDictionary.Contains(Object key)
		{
			return Contains((String)key);
		}

		/// <summary>
		/// Determines whether the BP_MapCollection contains the
		/// specified key.
		/// </summary>
		public Boolean ContainsKey(String key)
		{
			return _innerHash.ContainsKey(key);
		}

		/// <summary>
		/// Determines whether the BP_MapCollection contains a specific value.
		/// </summary>
		public Boolean ContainsValue(BP_Map value)
		{
			// This scans every entry using Equals on the values, so its cost grows with Count.
			return _innerHash.ContainsValue(value);
		}

		/// <summary>
		/// Copies the BP_MapCollection entries to a stringBP_MapEntry array,
		/// starting at the specified array index.
		/// </summary>
		public void CopyTo(stringBP_MapEntry[] array, Int32 arrayIndex)
		{
			foreach (stringBP_MapEntry entry in this) array[arrayIndex++] = entry;
		}

		void ICollection.CopyTo(Array array, Int32 arrayIndex)
		{
			// Validating before the cast gives argument errors for a null, multidimensional or
			// too-short array, rather than a cast failure.
			CheckTargetArray(array, arrayIndex);
			CopyTo((stringBP_MapEntry[])array, arrayIndex);
		}

		/// <summary>
		/// Returns an BP_MapCollection.Enumerator for the BP_MapCollection.
		/// </summary>
		public IstringBP_MapEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			// The cast holds because Enumerator also implements IDictionaryEnumerator.
			return (IDictionaryEnumerator)GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator)GetEnumerator();
		}

		/// <summary>
		/// Removes the entry having the specified key from the BP_MapCollection.
		/// </summary>
		public void Remove(String key)
		{
			// Removing a key that is not present does nothing and does not throw.
			_innerHash.Remove(key);
		}

		void IDictionary.Remove(Object key)
		{
			Remove((String)key);
		}

		/// <summary>
		/// Returns a synchronized (thread-safe) wrapper for the BP_MapCollection.
		/// </summary>
		public static BP_MapCollection Synchronized(BP_MapCollection dictionary)
		{
			if (dictionary == null) throw new ArgumentNullException("dictionary");
			// Like Clone, this starts from the Tag constructor so it can take over an existing
			// table.
			BP_MapCollection newDictionary = new BP_MapCollection(Tag.Default);
			// The wrapper and the original share one table, so writes through either are visible
			// in both. Only calls made through the wrapper are serialized.
			newDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);
			return newDictionary;
		}

		// Validates the specified target array, array index, and
		// element count as suitable arguments to a CopyTo method.
		private void CheckTargetArray(Array array, Int32 arrayIndex)
		{
			// Rejects a null array, a multidimensional array, a negative index and a target region
			// that is too small, in that order.
			if (array == null) throw new ArgumentNullException("array");
			if (array.Rank > 1) throw new ArgumentException("Argument cannot be multidimensional.", "array");
			if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			if (!(arrayIndex <= array.Length)) throw new ArgumentException("Argument cannot exceed array length.", "arrayIndex");
			// The remaining room must hold every entry. For example, with Length 5 and arrayIndex
			// 3 there are 2 free slots, so 3 entries throw.
			if (_innerHash.Count > (array.Length - arrayIndex)) throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}

		// Type-safe enumerator.
		private sealed class Enumerator : IstringBP_MapEnumerator, IDictionaryEnumerator
		{
			internal Enumerator(BP_MapCollection dictionary)
			{
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}

			public stringBP_MapEntry Current
			{
				get
				{
					// A new entry is built on each read from the current Key and Value. Read it
					// only after MoveNext has returned true.
					return new stringBP_MapEntry(Key, Value);
				}
			}

			Object IEnumerator.Current
			{
				get
				{
					// The untyped Current returns the table's boxed DictionaryEntry, not a
					// stringBP_MapEntry. Code that casts it must expect DictionaryEntry.
					return _innerEnumerator.Current;
				}
			}

			public stringBP_MapEntry Entry
			{
				get
				{
					return new stringBP_MapEntry(Key, Value);
				}
			}

			DictionaryEntry IDictionaryEnumerator.Entry
			{
				get
				{
					return _innerEnumerator.Entry;
				}
			}

			public String Key
			{
				get
				{
					return (String)_innerEnumerator.Key;
				}
			}

			Object IDictionaryEnumerator.Key
			{
				get
				{
					return _innerEnumerator.Key;
				}
			}

			public BP_Map Value
			{
				get
				{
					return (BP_Map)_innerEnumerator.Value;
				}
			}

			Object IDictionaryEnumerator.Value
			{
				get
				{
					return _innerEnumerator.Value;
				}
			}

			public Boolean MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}

			public void Reset()
			{
				_innerEnumerator.Reset();
			}

			private readonly IDictionaryEnumerator _innerEnumerator;
		}

		// Type-safe IstringCollection.
		[Serializable]
		private sealed class KeyList : IstringCollection, ICollection, IEnumerable
		{
			internal KeyList(BP_MapCollection dictionary)
			{
				_dictionary = dictionary;
			}

			public Int32 Count
			{
				get
				{
					return _dictionary.Count;
				}
			}

			public Boolean IsSynchronized
			{
				get
				{
					return _dictionary.IsSynchronized;
				}
			}

			public Object SyncRoot
			{
				get
				{
					return _dictionary.SyncRoot;
				}
			}

			public void CopyTo(String[] array, Int32 arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				// Keys are written in table enumeration order, which is unspecified and can change
				// after the table grows.
				foreach (stringBP_MapEntry entry in _dictionary) array[arrayIndex++] = entry.Key;
			}

			void ICollection.CopyTo(Array array, Int32 arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo((String[])array, arrayIndex);
			}

			public IstringEnumerator GetEnumerator()
			{
				return new KeyEnumerator(_dictionary);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator)GetEnumerator();
			}

			private BP_MapCollection _dictionary;
		}

		// Type-safe IEnumerator.
		[Serializable]
		private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
		{
			internal KeyEnumerator(BP_MapCollection dictionary)
			{
				// This enumerates Hashtable.Keys, so it follows the same order and invalidation
				// rules as the table.
				_innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
			}

			public String Current
			{
				get
				{
					return (String)_innerEnumerator.Current;
				}
			}

			Object IEnumerator.Current
			{
				get
				{
					return _innerEnumerator.Current;
				}
			}

			public Boolean MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}

			public void Reset()
			{
				_innerEnumerator.Reset();
			}

			private readonly IEnumerator _innerEnumerator;
		}

		// Type-safe IBP_MapCollection.
		[Serializable]
		private sealed class ValueList : IBP_MapCollection, ICollection, IEnumerable
		{
			internal ValueList(BP_MapCollection dictionary)
			{
				_dictionary = dictionary;
			}

			public Int32 Count
			{
				get
				{
					return _dictionary.Count;
				}
			}

			public Boolean IsSynchronized
			{
				get
				{
					return _dictionary.IsSynchronized;
				}
			}

			public Object SyncRoot
			{
				get
				{
					return _dictionary.SyncRoot;
				}
			}

			public void CopyTo(BP_Map[] array, Int32 arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				// Values are written in table order. A null stored value is copied as null.
				foreach (stringBP_MapEntry entry in _dictionary) array[arrayIndex++] = entry.Value;
			}

			void ICollection.CopyTo(Array array, Int32 arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo((BP_Map[])array, arrayIndex);
			}

			public IBP_MapEnumerator GetEnumerator()
			{
				return new ValueEnumerator(_dictionary);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator)GetEnumerator();
			}

			private BP_MapCollection _dictionary;
		}

		// Type-safe IEnumerator.
		[Serializable]
		private sealed class ValueEnumerator : IBP_MapEnumerator, IEnumerator
		{
			internal ValueEnumerator(BP_MapCollection dictionary)
			{
				// This enumerates Hashtable.Values, so modifying the dictionary during enumeration
				// invalidates it.
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}

			public BP_Map Current
			{
				get
				{
					return (BP_Map)_innerEnumerator.Current;
				}
			}

			Object IEnumerator.Current
			{
				get
				{
					return _innerEnumerator.Current;
				}
			}

			public Boolean MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}

			public void Reset()
			{
				_innerEnumerator.Reset();
			}

			private readonly IEnumerator _innerEnumerator;
		}
	}
}
