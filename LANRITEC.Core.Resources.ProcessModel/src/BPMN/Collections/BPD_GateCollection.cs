/*
 * Maps string keys to BPD_Gate values on top of a private Hashtable, offering typed members
 * alongside the object-based IDictionary ones. Each IDictionary or ICollection member casts its
 * arguments and forwards to the typed member, which forwards to the inner table. Keys and Values
 * return cached KeyList and ValueList views that hold a reference back to this collection, and
 * each nested enumerator wraps an enumerator taken from the table when it is created. Clone and
 * Synchronized build an empty instance through the private Tag constructor and then assign the
 * table themselves.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	/// <summary>
	/// Strongly typed dictionary of gates keyed by string.
	/// </summary>
	[Serializable]
	public class BPD_GateCollection : IstringBPD_GateDictionary, IstringBPD_GateCollection, IDictionary, ICollection, IEnumerable, ICloneable
	{
		/// <summary>
		/// Holds every entry, and all counting, lookup and changes go through it; the views and
		/// enumerators reach it through their owning collection.
		/// </summary>
		private Hashtable _innerHash;
		/// <summary>
		/// Not carried over by Clone or Synchronized, so each new collection builds its own key
		/// view over its own table on first read.
		/// </summary>
		private KeyList _keyList;
		private ValueList _valueList;

		/// <summary>
		/// Leaves _innerHash null; used only by Clone and Synchronized, which assign it straight
		/// after.
		/// </summary>
		private BPD_GateCollection(Tag tag)
		{
		}

		public BPD_GateCollection()
		{
			// With no provider or comparer, keys use string Equals and GetHashCode, so lookups are
			// case-sensitive.
			_innerHash = new Hashtable();
		}

		/// <summary>
		/// The provider and comparer replace the keys' own hashing and equality; a case-insensitive
		/// pair, for example, would treat two keys differing only in case as one entry.
		/// </summary>
		public BPD_GateCollection(IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(provider, comparer);
		}

		public BPD_GateCollection(int capacity)
		{
			_innerHash = new Hashtable(capacity);
		}

		public BPD_GateCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, provider, comparer);
		}

		/// <summary>
		/// Hashtable only accepts a load factor from 0.1 to 1.0 and throws
		/// ArgumentOutOfRangeException outside that range.
		/// </summary>
		public BPD_GateCollection(int capacity, float loadFactor)
		{
			_innerHash = new Hashtable(capacity, loadFactor);
		}

		public BPD_GateCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
		}

		public BPD_GateCollection(BPD_GateCollection dictionary)
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");
			// Copies the entries into a new table, so later changes to either collection do not
			// affect the other.
			_innerHash = new Hashtable((IDictionary) dictionary._innerHash);
		}

		public BPD_GateCollection(IDictionary dictionary)
		{
			// Entries are copied without checking their types; the typed members cast each key and
			// value only when they read it.
			_innerHash = new Hashtable(dictionary);
		}

		public BPD_GateCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, provider, comparer);
		}

		public BPD_GateCollection(IDictionary dictionary, float loadFactor)
		{
			_innerHash = new Hashtable(dictionary, loadFactor);
		}

		public BPD_GateCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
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
			// True for a collection made by Synchronized, because its table is the synchronized
			// Hashtable wrapper.
			get { return _innerHash.IsSynchronized; }
		}

		public BPD_Gate this[string key]
		{
			// A missing key returns null, not an exception.
			get { return (BPD_Gate) _innerHash[key]; }
			// Adds the key or replaces its gate. A null key throws ArgumentNullException, but a
			// null gate is stored, so a null read can mean a missing key or a stored null.
			set { _innerHash[key] = value; }
		}

		object IDictionary.this[object key]
		{
			// A key that is not a string throws InvalidCastException rather than returning null.
			get { return this[(string) key]; }
			// A value that is not a BPD_Gate throws InvalidCastException; null passes the cast and
			// is stored.
			set { this[(string) key] = (BPD_Gate) value; }
		}

		public IstringCollection Keys
		{
			get
			{
				// The key and value views are built once and reused; they read the live table
				// rather than a snapshot.
				if (_keyList == null)
					_keyList = new KeyList(this);
				return _keyList;
			}
		}

		ICollection IDictionary.Keys
		{
			// The cast succeeds because KeyList implements ICollection as well as
			// IstringCollection.
			get { return (ICollection) Keys; }
		}

		public object SyncRoot
		{
			get { return _innerHash.SyncRoot; }
		}

		/// <summary>
		/// Being virtual, a subclass may return a different view; the IDictionary.Values member
		/// casts whatever comes back to ICollection.
		/// </summary>
		public virtual IBPD_GateCollection Values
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
			get { return (ICollection) Values; }
		}

		public void Add(string key, BPD_Gate value)
		{
			// Throws ArgumentException on a duplicate key, unlike the indexer setter, which
			// overwrites.
			_innerHash.Add(key, value);
		}

		void IDictionary.Add(object key, object value)
		{
			// The casts run before the add, so a key or value of the wrong type throws
			// InvalidCastException and leaves the table unchanged.
			Add((string) key, (BPD_Gate) value);
		}

		public void Clear()
		{
			_innerHash.Clear();
		}

		/// <summary>
		/// The clone gets its own table, so adding or removing keys afterwards affects only one
		/// side, unlike the result of Synchronized.
		/// </summary>
		public object Clone()
		{
			BPD_GateCollection collection = new BPD_GateCollection(Tag.Default);
			// Shallow copy: the gates are shared between the original and the clone.
			collection._innerHash = (Hashtable) _innerHash.Clone();
			return collection;
		}

		public bool Contains(string key)
		{
			// Gives the same result as ContainsKey; both exist because IDictionary requires
			// Contains.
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

		public bool ContainsValue(BPD_Gate value)
		{
			// Scans every value using Equals, so the cost grows with Count; passing null finds any
			// stored null gate.
			return _innerHash.ContainsValue(value);
		}

		/// <summary>
		/// Example: 3 gates copied into a length-4 array at index 2 fill slots 2 and 3, then throw
		/// IndexOutOfRangeException on the third, leaving those slots written.
		/// </summary>
		public void CopyTo(stringBPD_GateEntry[] array, int arrayIndex)
		{
			// Writes one typed entry per gate; it is not range-checked here.
			foreach (stringBPD_GateEntry entry in this)
				array[arrayIndex++] = entry;
		}

		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);
			// This cast runs only after the size checks pass; an array of another element type
			// then throws InvalidCastException.
			CopyTo((stringBPD_GateEntry[]) array, arrayIndex);
		}

		public IstringBPD_GateEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			// Enumerator implements IDictionaryEnumerator and IEnumerator, so both this cast and
			// the next one succeed.
			return (IDictionaryEnumerator) GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator) GetEnumerator();
		}

		public void Remove(string key)
		{
			// Removing an absent key does nothing; a null key throws ArgumentNullException from
			// the Hashtable.
			_innerHash.Remove(key);
		}

		void IDictionary.Remove(object key)
		{
			Remove((string) key);
		}

		/// <summary>
		/// Enumeration is not serialized by the wrapper, so callers that enumerate from several
		/// threads still need to lock SyncRoot themselves.
		/// </summary>
		public static BPD_GateCollection Synchronized(BPD_GateCollection dictionary)
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");
			BPD_GateCollection collection = new BPD_GateCollection(Tag.Default);
			// The result wraps the same table as the argument, so both see every change; only
			// access through the wrapper is serialized.
			collection._innerHash = Hashtable.Synchronized(dictionary._innerHash);
			return collection;
		}

		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Rank > 1)
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			// An index equal to the length is accepted when there is nothing to copy, so an empty
			// collection fits a zero-length array.
			if (arrayIndex > array.Length)
				throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
			// Example: 3 gates, array length 5, index 3 leaves 2 slots and throws.
			if (_innerHash.Count > array.Length - arrayIndex)
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}

		private sealed class Enumerator : IstringBPD_GateEnumerator, IDictionaryEnumerator, IEnumerator
		{
			/// <summary>
			/// Taken from the table at construction, so adding or removing a gate afterwards makes
			/// MoveNext throw InvalidOperationException.
			/// </summary>
			private readonly IDictionaryEnumerator _innerEnumerator;

			internal Enumerator(BPD_GateCollection dictionary)
			{
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}

			public stringBPD_GateEntry Current
			{
				// Builds a new entry on each read, so changes to it do not reach the dictionary.
				get { return new stringBPD_GateEntry(Key, Value); }
			}

			object IEnumerator.Current
			{
				// The object-typed Current returns the table's raw DictionaryEntry, not a
				// stringBPD_GateEntry, so foreach through IEnumerable or IDictionary yields
				// DictionaryEntry values.
				get { return _innerEnumerator.Current; }
			}

			public stringBPD_GateEntry Entry
			{
				get { return new stringBPD_GateEntry(Key, Value); }
			}

			DictionaryEntry IDictionaryEnumerator.Entry
			{
				get { return _innerEnumerator.Entry; }
			}

			public string Key
			{
				// Key and Value read the table's current entry, so they throw
				// InvalidOperationException before the first MoveNext or after the last one
				// returns false.
				get { return (string) _innerEnumerator.Key; }
			}

			object IDictionaryEnumerator.Key
			{
				get { return _innerEnumerator.Key; }
			}

			public BPD_Gate Value
			{
				get { return (BPD_Gate) _innerEnumerator.Value; }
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
				// Moves back before the first entry, so the next MoveNext starts a new pass.
				_innerEnumerator.Reset();
			}
		}

		[Serializable]
		private sealed class KeyList : IstringCollection, ICollection, IEnumerable
		{
			/// <summary>
			/// Holds a reference to the collection rather than a copy, so Count and enumeration
			/// follow later changes, and Clear on the owner also empties the view.
			/// </summary>
			private BPD_GateCollection _dictionary;

			internal KeyList(BPD_GateCollection dictionary)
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
				// The size check compares against the owner's Count, which equals the number of
				// keys.
				_dictionary.CheckTargetArray(array, arrayIndex);
				// Iterates the whole dictionary, so keys appear in hash order, the same order as
				// the values.
				foreach (stringBPD_GateEntry entry in _dictionary)
					array[arrayIndex++] = entry.Key;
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

		[Serializable]
		private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal KeyEnumerator(BPD_GateCollection dictionary)
			{
				// Walks the table's own key collection instead of its entries; this gives the same
				// order that KeyList.CopyTo gets by walking the entries.
				_innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
			}

			public string Current
			{
				get { return (string) _innerEnumerator.Current; }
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

		[Serializable]
		private sealed class ValueList : IBPD_GateCollection, ICollection, IEnumerable
		{
			private BPD_GateCollection _dictionary;

			internal ValueList(BPD_GateCollection dictionary)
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

			public void CopyTo(BPD_Gate[] array, int arrayIndex)
			{
				// The number of values equals the number of entries, so the owner's check fits
				// this array as well.
				_dictionary.CheckTargetArray(array, arrayIndex);
				foreach (stringBPD_GateEntry entry in _dictionary)
					array[arrayIndex++] = entry.Value;
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo((BPD_Gate[]) array, arrayIndex);
			}

			public IBPD_GateEnumerator GetEnumerator()
			{
				return new ValueEnumerator(_dictionary);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator) GetEnumerator();
			}
		}

		[Serializable]
		private sealed class ValueEnumerator : IBPD_GateEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal ValueEnumerator(BPD_GateCollection dictionary)
			{
				// Walks Hashtable.Values, so a gate stored under several keys appears once for
				// each key.
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}

			public BPD_Gate Current
			{
				get { return (BPD_Gate) _innerEnumerator.Current; }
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
		/// Used only as the parameter type of the private constructor, which Clone and Synchronized
		/// call with Tag.Default.
		/// </summary>
		private enum Tag
		{
			Default
		}
	}
}
