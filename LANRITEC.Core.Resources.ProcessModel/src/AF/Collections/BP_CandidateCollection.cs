/*
 * Wraps a non-generic Hashtable in a dictionary with string keys and BP_Candidate values. Typed
 * members sit beside explicit IDictionary members, which cast their object arguments and call the
 * typed versions. Every operation forwards to the single _innerHash field. The nested key list,
 * value list and enumerators hold no data of their own and read that table when used, so they
 * reflect later changes. Clone and Synchronized build an empty shell through the private Tag
 * constructor and then install their own table in it.
 */
using System;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	[Serializable]
	public class BP_CandidateCollection : IstringBP_CandidateDictionary, IDictionary, ICloneable
	{
		/// <summary>
		/// Leaves _innerHash null, so any caller must assign the field before the instance is used;
		/// the one-value Tag parameter only gives this constructor a signature distinct from the
		/// public parameterless one.
		/// </summary>
		private BP_CandidateCollection(Tag tag)
		{}
		public BP_CandidateCollection()
		{
			_innerHash = new Hashtable();
		}
		public BP_CandidateCollection(IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(provider, comparer);
		}
		public BP_CandidateCollection(int capacity)
		{
			_innerHash = new Hashtable(capacity);
		}
		public BP_CandidateCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, provider, comparer);
		}
		public BP_CandidateCollection(int capacity, float loadFactor)
		{
			_innerHash = new Hashtable(capacity, loadFactor);
		}
		public BP_CandidateCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
		}
		public BP_CandidateCollection(BP_CandidateCollection dictionary)
		{
			if (dictionary == null) throw new ArgumentNullException("dictionary");
			// Copies the other collection's entries into a new table, so later adds or removes on
			// either collection do not affect the other, while the BP_Candidate objects themselves
			// are shared.
			_innerHash = new Hashtable(dictionary._innerHash);
		}
		public BP_CandidateCollection(IDictionary dictionary)
		{
			// Hashtable's copy constructor does not check key or value types, so an entry that is
			// not string/BP_Candidate gets in here and fails only when a typed member casts it.
			_innerHash = new Hashtable(dictionary);
		}
		public BP_CandidateCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, provider, comparer);
		}
		public BP_CandidateCollection(IDictionary dictionary, float loadFactor)
		{
			_innerHash = new Hashtable(dictionary, loadFactor);
		}
		public BP_CandidateCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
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
		public BP_Candidate this[string key]
		{
			// Returns null for a missing key, as the Hashtable indexer does, so a null result
			// cannot tell an absent key from a stored null; the setter adds a new key or replaces
			// the existing value.
			get { return (BP_Candidate)_innerHash[key]; }
			set { _innerHash[key] = value; }
		}
		object IDictionary.this[object key]
		{
			// The casts throw InvalidCastException for a key that is not a string or a value that
			// is not a BP_Candidate; a null value passes the cast.
			get { return this[(string)key]; }
			set { this[(string)key] = (BP_Candidate)value; }
		}
		public IstringCollection Keys
		{
			get
			{
				// Created on first access and cached; the list holds this collection rather than a
				// snapshot, so it shows the current keys.
				if (_keyList == null) _keyList = new KeyList(this);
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
    
		public virtual IBP_CandidateCollection Values
		{
			get
			{
				// Cached like Keys and backed by this collection, not by a copy of the values.
				if (_valueList == null) _valueList = new ValueList(this);
				return _valueList;
			}
		}
		ICollection IDictionary.Values
		{
			get { return (ICollection)Values; }
		}
		public void Add(string key, BP_Candidate value)
		{
			// Hashtable.Add throws ArgumentException when the key is already present; the indexer
			// setter overwrites instead.
			_innerHash.Add(key, value);
		}
		void IDictionary.Add(object key, object value)
		{
			Add((string)key, (BP_Candidate)value);
		}
		public void Clear()
		{
			_innerHash.Clear();
		}
		public object Clone()
		{
			BP_CandidateCollection dictionary = new BP_CandidateCollection(Tag.Default);
			// Hashtable.Clone is shallow: the clone has its own table, so key changes are
			// independent, but both point to the same BP_Candidate objects; the clone starts
			// without cached key and value lists.
			dictionary._innerHash = (Hashtable) _innerHash.Clone();
			return dictionary;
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
		public bool ContainsValue(BP_Candidate value)
		{
			// Scans the values and compares them with Equals, so its cost grows with Count, unlike
			// the key lookups.
			return _innerHash.ContainsValue(value);
		}
		public void CopyTo(stringBP_CandidateEntry[] array, int arrayIndex)
		{
			// Writes one typed entry per key/value pair, using the typed enumerator.
			foreach (stringBP_CandidateEntry entry in this) array[arrayIndex++] = entry;
		}
		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);
			// After the checks, the cast throws InvalidCastException unless the array really is a
			// stringBP_CandidateEntry array, for example when an object[] is passed.
			CopyTo((stringBP_CandidateEntry[])array, arrayIndex);
		}
		public IstringBP_CandidateEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return (IDictionaryEnumerator)GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator)GetEnumerator();
		}
		public void Remove(string key)
		{
			_innerHash.Remove(key);
		}
		void IDictionary.Remove(object key)
		{
			Remove((string)key);
		}
		public static BP_CandidateCollection Synchronized(BP_CandidateCollection dictionary)
		{
			if (dictionary == null) throw new ArgumentNullException("dictionary");
			BP_CandidateCollection tmp = new BP_CandidateCollection(Tag.Default);
			// The new instance wraps the same table in Hashtable's synchronized wrapper, so writes
			// through either object are seen by both.
			tmp._innerHash = Hashtable.Synchronized(dictionary._innerHash);
			return tmp;
		}
		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null) throw new ArgumentNullException("array");
			if (array.Rank > 1) throw new ArgumentException("Argument cannot be multidimensional.", "array");
		    	if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			if (arrayIndex > array.Length) throw new ArgumentException("Argument cannot exceed array length.", "arrayIndex");
			// Example: with 3 entries and an array of length 5, index 2 passes (5 - 2 = 3 free
			// slots) but index 3 fails because 3 > 2; an index equal to the length passes only for
			// an empty collection.
			if (_innerHash.Count > array.Length - arrayIndex) throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}
		private sealed class Enumerator : IstringBP_CandidateEnumerator, IDictionaryEnumerator, IEnumerator
		{
			public stringBP_CandidateEntry Current
			{
				// Builds a new typed entry from Key and Value on each read, while the untyped
				// IEnumerator.Current returns the Hashtable's own DictionaryEntry instead.
				get { return new stringBP_CandidateEntry(Key, Value); }
			}
      
			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}
			public stringBP_CandidateEntry Entry
			{
				get { return new stringBP_CandidateEntry(Key, Value); }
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
			public BP_Candidate Value
			{
				get { return (BP_Candidate)_innerEnumerator.Value; }
			}
			object IDictionaryEnumerator.Value
			{
				get { return _innerEnumerator.Value; }
			}
			internal Enumerator(BP_CandidateCollection dictionary)
			{
				// Takes the table's enumerator at construction; as with any Hashtable enumerator,
				// MoveNext throws InvalidOperationException once the collection has been changed.
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}
			public bool MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}
			public void Reset()
			{
				_innerEnumerator.Reset();
			}
			private readonly IDictionaryEnumerator _innerEnumerator;
		}
		[Serializable]
		private sealed class KeyList : IstringCollection, ICollection, IEnumerable
		{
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
			internal KeyList(BP_CandidateCollection dictionary)
			{
				_dictionary = dictionary;
			}
			public void CopyTo(string[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				foreach (stringBP_CandidateEntry entry in _dictionary) array[arrayIndex++] = entry.Key;
			}
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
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
			private BP_CandidateCollection _dictionary;
		}
		[Serializable]
		private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
		{
			public string Current
			{
				get { return (string)_innerEnumerator.Current; }
			}
			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}
			internal KeyEnumerator(BP_CandidateCollection dictionary)
			{
				// Walks Hashtable.Keys, whose order matches Hashtable.Values used by
				// ValueEnumerator, so keys and values read from an unchanged collection line up by
				// position.
				_innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
			}
			public bool MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}
			public void Reset()
			{
				_innerEnumerator.Reset();
			}
			private readonly IEnumerator _innerEnumerator;
		}
		[Serializable]
		private sealed class ValueList : IBP_CandidateCollection, ICollection, IEnumerable
		{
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
			internal ValueList(BP_CandidateCollection dictionary)
			{
				_dictionary = dictionary;
			}
			public void CopyTo(BP_Candidate[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				foreach (stringBP_CandidateEntry entry in _dictionary) array[arrayIndex++] = entry.Value;
			}
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo((BP_Candidate[])array, arrayIndex);
			}
			public IBP_CandidateEnumerator GetEnumerator()
			{
				return new ValueEnumerator(_dictionary);
			}
			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator)GetEnumerator();
			}
			private BP_CandidateCollection _dictionary;
		}
		[Serializable]
		private sealed class ValueEnumerator : IBP_CandidateEnumerator, IEnumerator
		{
			public BP_Candidate Current
			{
				get { return (BP_Candidate)_innerEnumerator.Current; }
			}
			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}
			internal ValueEnumerator(BP_CandidateCollection dictionary)
			{
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}
			public bool MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}
			public void Reset()
			{
				_innerEnumerator.Reset();
			}
			private readonly IEnumerator _innerEnumerator;
		}
		private enum Tag
		{
			Default
		}
		/// <summary>
		/// Holds all of the collection's data; every count, lookup and enumeration goes through it,
		/// and it is null only on instances from the private Tag constructor until their caller
		/// assigns it.
		/// </summary>
		private Hashtable _innerHash;
		private KeyList _keyList;
		private ValueList _valueList;
	}
}
