/*
 * Maps string keys to BPD_Event values by wrapping a non-generic Hashtable. Each member delegates
 * to _innerHash. The object-typed interface members cast to string and BPD_Event and forward to
 * the typed members, so arguments of other types throw InvalidCastException. Keys and Values
 * return views that read the same hash table, and the three enumerator classes wrap the hash
 * table's own enumerators, so Hashtable's rules apply: order is unspecified, and changing the
 * table while enumerating makes the enumerator throw. Synchronized and Clone build through the
 * private Tag constructor and then assign _innerHash directly.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	#region //***** BPD_EventCollection *****//

	/// <summary>
	/// A typed key and value pair, which converts implicitly to and from DictionaryEntry so it can
	/// stand in where the non-generic interfaces expect entries.
	/// </summary>
	[Serializable()]
	public struct stringBPD_EventEntry			
	{
		private string _key;

		private BPD_Event _value;

		public stringBPD_EventEntry(string key, BPD_Event value)			
		{
			_key = key;

			_value = value;
		}

		public string Key			
		{
			get
			{
				return _key;
			}

			set
			{
				_key = value;
			}
		}

		public BPD_Event Value			
		{
			get
			{
				return _value;
			}

			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// A null key or value leaves that field at its default null. A non-null value of the wrong
		/// type throws InvalidCastException.
		/// </summary>
		public static implicit operator stringBPD_EventEntry(DictionaryEntry entry)
		{
			stringBPD_EventEntry pair = new stringBPD_EventEntry();

			if (entry.Key != null) pair.Key = (string)entry.Key;
			if (entry.Value != null) pair.Value = (BPD_Event)entry.Value;

			return pair;
		}

		public static implicit operator DictionaryEntry(stringBPD_EventEntry pair)
		{
			return new DictionaryEntry(pair.Key, pair.Value);
		}
	}


	[Serializable()]
	public class BPD_EventCollection : IstringBPD_EventDictionary, ICollection, IDictionary, IEnumerable
	{
		#region // Types

		/// <summary>
		/// A keys view with no storage of its own: Count, SyncRoot and the contents always follow
		/// the owning dictionary, including later additions and removals.
		/// </summary>
		[Serializable()]
		private sealed class KeyList : IstringCollection, ICollection, IEnumerable			
		{
			private BPD_EventCollection _dictionary;

			internal KeyList(BPD_EventCollection dictionary)				
			{
				_dictionary = dictionary;
			}
			#region ICollection Members

			public void CopyTo(string[] array, int arrayIndex)				
			{
				_dictionary.CheckTargetArray(array, arrayIndex);

				// Keys are written in the hash table's enumeration order, not insertion order.
				// CheckTargetArray has already confirmed there is room for every entry from
				// arrayIndex on.
				foreach (stringBPD_EventEntry pair in _dictionary)
					array[arrayIndex++] = pair.Key;
			}

			void ICollection.CopyTo(Array array, int arrayIndex)				
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				// The cast throws InvalidCastException for any array that is not a string array.
				CopyTo((string[])array, arrayIndex);
			}

			public int Count			
			{
				get
				{
					return (_dictionary.Count);
				}
			}

			public bool IsSynchronized			
			{
				get
				{
					return (_dictionary.IsSynchronized);
				}
			}

			public object SyncRoot			
			{
				get
				{
					return (_dictionary.SyncRoot);
				}
			}

			#endregion


			#region IEnumerable Members

			public IstringEnumerator GetEnumerator()
			{
				return new KeyEnumerator(_dictionary);
	
			}

			IEnumerator IEnumerable.GetEnumerator()				
			{
				return new KeyEnumerator(_dictionary);
  
			}


			#endregion

		}

		[Serializable()]
		private sealed class ValueList : IBPD_EventCollection, ICollection, IEnumerable			
		{
			private BPD_EventCollection _dictionary;

			internal ValueList(BPD_EventCollection dictionary)				
			{
				_dictionary = dictionary;
			}
			#region ICollection Members

			public void CopyTo(BPD_Event[] array, int arrayIndex)				
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
	
				// Values are written in the same enumeration order that the keys view uses for
				// keys.
				foreach (stringBPD_EventEntry pair in _dictionary)
					array[arrayIndex++] = pair.Value;
			}

			void ICollection.CopyTo(Array array, int arrayIndex)				
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo((BPD_Event[])array, arrayIndex);
			}

			public int Count			
			{
				get
				{
					return (_dictionary.Count);
				}
			}

			public bool IsSynchronized			
			{
				get
				{
					return (_dictionary.IsSynchronized);
				}
			}

			public object SyncRoot			
			{
				get
				{
					return (_dictionary.SyncRoot);
				}
			}

			#endregion


			#region IEnumerable Members
	
			public IBPD_EventEnumerator GetEnumerator()
			{
				return new ValueEnumerator(_dictionary);

			}
	
			IEnumerator IEnumerable.GetEnumerator()				
			{
				return new ValueEnumerator(_dictionary);

			}
	

			#endregion

		}

		/// <summary>
		/// Wraps the hash table's IDictionaryEnumerator. The typed Current and Entry build a new
		/// stringBPD_EventEntry from Key and Value on each read. The object-typed versions return
		/// the hash table's raw DictionaryEntry.
		/// </summary>
		private sealed class Enumerator : IstringBPD_EventEnumerator, IDictionaryEnumerator			
		{
			internal Enumerator(BPD_EventCollection dictionary)				
			{
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}

			#region IStringBPD_EventEnumerator Members

			public stringBPD_EventEntry Current			
			{
				get
				{
					// The pair is a copy, so setting its Key or Value does not change the
					// dictionary.
					return (new stringBPD_EventEntry(Key, Value));
				}
			}

			object IEnumerator.Current			
			{
				get
				{
					return (_innerEnumerator.Current);
				}
			}

			public bool MoveNext()				
			{
				return (_innerEnumerator.MoveNext());
			}

			public void Reset()				
			{
				_innerEnumerator.Reset();
			}

			#endregion

			#region IDictionaryEnumerator Members

			public stringBPD_EventEntry Entry			
			{
				get
				{
					return (new stringBPD_EventEntry(Key, Value));
				}
			}

			DictionaryEntry IDictionaryEnumerator.Entry			
			{
				get
				{
					return (_innerEnumerator.Entry);
				}
			}

			public string Key			
			{
				get
				{
					return ((string)_innerEnumerator.Key);
				}
			}

			object IDictionaryEnumerator.Key			
			{
				get
				{
					return (_innerEnumerator.Key);
				}
			}

			public BPD_Event Value			
			{
				get
				{
					return ((BPD_Event)_innerEnumerator.Value);
				}
			}

			object IDictionaryEnumerator.Value			
			{
				get
				{
					return (_innerEnumerator.Value);
				}
			}

			#endregion
	
			#region fields
			private readonly IDictionaryEnumerator _innerEnumerator;

			#endregion

		}

		[Serializable()]
		private sealed class KeyEnumerator : IstringEnumerator, IEnumerator			
		{
			internal KeyEnumerator(BPD_EventCollection dictionary)				
			{
				// Walks the hash table's Keys collection directly, so it is invalidated by the
				// same changes that invalidate the table's enumerator.
				_innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
			}

			#region IEnumerator Members

			public string Current			
			{
				get
				{
					return ((string)_innerEnumerator.Current);
				}
			}

			object IEnumerator.Current			
			{
				get
				{
					return (_innerEnumerator.Current);
				}
			}

			public bool MoveNext()				
			{
				return (_innerEnumerator.MoveNext());
			}

			public void Reset()				
			{
				_innerEnumerator.Reset();
			}

			#endregion
	
			#region fields

			private readonly IEnumerator _innerEnumerator;

			#endregion

		}

		[Serializable()]
		private sealed class ValueEnumerator : IBPD_EventEnumerator, IEnumerator			
		{
			internal ValueEnumerator(BPD_EventCollection dictionary)				
			{
				// Walks the hash table's Values collection, so the typed cast in Current expects
				// only BPD_Event values in the table.
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}
	
			#region IEnumerator Members

			public BPD_Event Current			
			{
				get
				{
					return ((BPD_Event)_innerEnumerator.Current);
				}
			}

			object IEnumerator.Current			
			{
				get
				{
					return (_innerEnumerator.Current);
				}
			}

			public bool MoveNext()				
			{
				return (_innerEnumerator.MoveNext());
			}

			public void Reset()				
			{
				_innerEnumerator.Reset();
			}
			#endregion
	
			#region fields

			readonly IEnumerator _innerEnumerator;

			#endregion
		}
		#endregion
		
		#region properties

		public int Count			
		{
			get
			{
				return (_innerHash.Count);
			}
		}

		public object SyncRoot			
		{
			get
			{
				return (_innerHash.SyncRoot);
			}
		}

		/// <summary>
		/// Created on first use and then reused, so every call returns the same view.
		/// </summary>
		public virtual IBPD_EventCollection Values			
		{
			get
			{
				if (_valueList == null)
					_valueList = new ValueList(this);

				return (_valueList);
			}
		}

		public bool IsReadOnly			
		{
			get
			{
				return (_innerHash.IsReadOnly);
			}
		}

		public bool IsSynchronized			
		{
			get
			{
				return (_innerHash.IsSynchronized);
			}
		}

		/// <summary>
		/// Through Hashtable, reading a missing key returns null rather than throwing, and
		/// assigning adds the key or replaces its value.
		/// </summary>
		public BPD_Event this[string key]			
		{
			get
			{
				return ((BPD_Event)_innerHash[key]);
			}
			set
			{
				_innerHash[key] = value;
			}
		}

		object IDictionary.this[object key]				
		{
			get
			{
				// Casts the key and forwards to the typed indexer. A value that is not a BPD_Event
				// throws InvalidCastException on set.
				return (this[(string)key]);

			}
			set
			{
				this[(string)key] = (BPD_Event)value;
			}
		}

		public bool IsFixedSize			
		{
			get
			{
				return (_innerHash.IsFixedSize);
			}
		}

		public IstringCollection Keys			
		{
			get
			{
				if (_keyList == null)
					_keyList = new KeyList(this);

				return (_keyList);
			}
		}

		ICollection IDictionary.Values			
		{
			get
			{
				return ((ICollection)Values);
			}
		}

		ICollection IDictionary.Keys			
		{
			get
			{
				return ((ICollection)Keys);
			}
		}
		#endregion

		#region constructors
		
		#region Default
		public BPD_EventCollection()			
		{
			_innerHash = new Hashtable();
		}
		#endregion

		#region Capacity

		/// <summary>
		/// Each public constructor creates a new Hashtable with the same arguments.
		/// </summary>
		public BPD_EventCollection(int capacity)			
		{
			_innerHash = new Hashtable(capacity);
		}
		#endregion

		#region LoadFactor

		public BPD_EventCollection(int capacity, float loadFactor)			
		{
			_innerHash = new Hashtable(capacity, loadFactor);
		}
		#endregion

		#region DictionaryOrCollection

		/// <summary>
		/// Copies the given dictionary's entries as they are. Values are not checked here, so a
		/// value that is not a BPD_Event only fails later, when a typed member casts it.
		/// </summary>
		public BPD_EventCollection(IDictionary dictionary)			
		{
			_innerHash = new Hashtable(dictionary);
		}
		#endregion

		#region HashCode IComparer
		public BPD_EventCollection(IHashCodeProvider provider, IComparer comparer)			
		{
			_innerHash = new Hashtable(provider, comparer);
		}
		#endregion

		#region Provider Compare

		public BPD_EventCollection(int capacity, IHashCodeProvider provider, IComparer comparer)			
		{
			_innerHash = new Hashtable(capacity, provider, comparer);
		}
		#endregion

		#region DictionaryProvider

		public BPD_EventCollection(IDictionary dictionary, float loadFactor)			
		{
			_innerHash = new Hashtable(dictionary, loadFactor);
		}
		#endregion

		#region Provider

		public BPD_EventCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)			
		{
			_innerHash = new Hashtable(dictionary, provider, comparer);
		}
		#endregion

		#region Capacity Provider
		public BPD_EventCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)			
		{
			_innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
		}
		#endregion

		#region Dictionary Provider
		public BPD_EventCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)			
		{
			_innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
		}
		#endregion

		#region Static Constructors

		/// <summary>
		/// Wraps the source's hash table with Hashtable.Synchronized, so the wrapper and the
		/// original share one table and see each other's changes.
		/// </summary>
		public static BPD_EventCollection Synchronized(BPD_EventCollection dictionary)			
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");

			BPD_EventCollection wrapper = new BPD_EventCollection(Tag.Default);
			wrapper._innerHash = Hashtable.Synchronized(dictionary._innerHash);

			return (wrapper);
		}
		#endregion

		#region Protected Instance Constructorss

		/// <summary>
		/// Leaves _innerHash null. Each caller must assign it right away, as Synchronized and Clone
		/// do.
		/// </summary>
		private BPD_EventCollection(Tag tag)			
		{
			
		}
		#endregion

		#region Copy Constructor
		/// <summary>
		/// The copy gets its own hash table, but the BPD_Event objects themselves are shared, not
		/// copied.
		/// </summary>
		public BPD_EventCollection(BPD_EventCollection dictionary)			
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");

			_innerHash = new Hashtable(dictionary._innerHash);
		}
		#endregion
		#endregion

		#region methods

		/// <summary>
		/// Hashtable.Add throws ArgumentException for a key already present and
		/// ArgumentNullException for a null key.
		/// </summary>
		public void Add(string key, BPD_Event value)			
		{
			_innerHash.Add(key, value);
		}

		void IDictionary.Add(object key, object value)				
		{
			Add((string)key, (BPD_Event)value);
		}


		public void Clear()			
		{
			_innerHash.Clear();
		}

		/// <summary>
		/// A shallow clone: a separate table that holds the same BPD_Event instances.
		/// </summary>
		public object Clone()			
		{
			BPD_EventCollection clonedHash= new BPD_EventCollection(Tag.Default);
			clonedHash._innerHash = (Hashtable)_innerHash.Clone();
			return (clonedHash);
		}

		/// <summary>
		/// For Hashtable, Contains and ContainsKey give the same result.
		/// </summary>
		public bool Contains(string key)			
		{
			return (_innerHash.Contains(key));
		}

		bool IDictionary.Contains(object key)				
		{
			return (Contains((string)key));
		}


		public bool ContainsKey(string key)			
		{
			return (_innerHash.ContainsKey(key));
		}

		/// <summary>
		/// Scans every value and compares with Equals, so the cost grows with Count.
		/// </summary>
		public bool ContainsValue(BPD_Event value)			
		{
			return (_innerHash.ContainsValue(value));
		}

		/// <summary>
		/// Example: an array of length 5 with index 3 leaves room for 2, so a collection of 3
		/// entries is rejected. Index 0 on an empty array is accepted when the collection is
		/// empty.
		/// </summary>
		private void CheckTargetArray(Array array, int arrayIndex)			
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Rank > 1)
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex,
					"Argument cannot be negative.");
			if (arrayIndex > array.Length)
				throw new ArgumentException("Argument cannot be greater than array length.",
					"arrayIndex");
			if (_innerHash.Count > array.Length - arrayIndex)
				throw new ArgumentException("Argument section must be large enough for collection.",
					"array");

		}
		/// <summary>
		/// Unlike the ICollection version, this does not call CheckTargetArray, so the caller must
		/// supply room for Count entries starting at arrayIndex.
		/// </summary>
		public void CopyTo(stringBPD_EventEntry[] array, int arrayIndex)			
		{
			foreach (stringBPD_EventEntry pair in this)
				array[arrayIndex++] = pair;
		}




		void ICollection.CopyTo(Array array, int arrayIndex)			
		{
			CheckTargetArray(array, arrayIndex);
			CopyTo((stringBPD_EventEntry[])array, arrayIndex);
		}


		/// <summary>
		/// Each call starts a fresh enumeration positioned before the first entry.
		/// </summary>
		public IstringBPD_EventEnumerator GetEnumerator()			
		{
			return (new Enumerator(this));
		}


		IDictionaryEnumerator IDictionary.GetEnumerator()			
		{
			// The cast succeeds because Enumerator implements IDictionaryEnumerator.
			return ((IDictionaryEnumerator)GetEnumerator());
		}

		IEnumerator IEnumerable.GetEnumerator()				
		{
			return ((IEnumerator)this.GetEnumerator());
		}

		public void Remove(string key)			
		{
			// Through Hashtable, removing a key that is not present does nothing.
			_innerHash.Remove(key);
		}

		void IDictionary.Remove(object key)				
		{
			Remove((string)key);
		}


		#endregion

		#region fields
		/// <summary>
		/// The only storage. It is null only between the Tag constructor and the assignment that
		/// follows it.
		/// </summary>
		private Hashtable _innerHash;
		private KeyList _keyList;
		private ValueList _valueList;
		/// <summary>
		/// Exists only to give the private constructor a distinct signature from the public ones.
		/// </summary>
		private enum Tag
		{
			Default
		}

		#endregion
	}
	#endregion

}
