/*
 * Keeps BPD_Participant objects under string keys in one Hashtable and forwards every typed and
 * untyped dictionary member to it, casting keys to string and values to BPD_Participant. Keys and
 * Values return cached view objects that point back at this collection, and every enumerator wraps
 * an enumerator of the same table, so views always see current contents. Entries leave the
 * collection as stringBPD_ParticipantEntry values built on each read. Clone and Synchronized use a
 * private constructor that allocates nothing and then install their own table.
 */
using System;
using System.Resources;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	/// <summary>
	/// A strongly typed collection of <see cref="BPD_Participant"/> objects keyed by <see cref="string"/>.
	/// </summary>
	[Serializable()]
	public class BPD_ParticipantCollection : IstringBPD_ParticipantDictionary, ICollection, IDictionary, IEnumerable
	{
		private Hashtable _innerHash;
		private KeyList _keyList;
		private ValueList _valueList;
		#region Constructors
		/// <summary>
		/// Allocates no table; the caller must assign _innerHash before the instance is used, as
		/// Clone and Synchronized do.
		/// </summary>
		private BPD_ParticipantCollection(Tag tag)
		{
		}
		public BPD_ParticipantCollection()
		{
			_innerHash = new Hashtable();
		}
		public BPD_ParticipantCollection(IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(provider, comparer);
		}
		public BPD_ParticipantCollection(int capacity)
		{
			_innerHash = new Hashtable(capacity);
		}
		public BPD_ParticipantCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, provider, comparer);
		}
		public BPD_ParticipantCollection(int capacity, float loadFactor)
		{
			_innerHash = new Hashtable(capacity, loadFactor);
		}
		public BPD_ParticipantCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
		}
		/// <summary>
		/// A null source throws ArgumentNullException; otherwise entries go into a fresh table, so
		/// both collections then change independently while sharing the participant objects.
		/// </summary>
		public BPD_ParticipantCollection(BPD_ParticipantCollection dictionary)
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");
			_innerHash = new Hashtable(dictionary._innerHash);
		}
		public BPD_ParticipantCollection(IDictionary dictionary)
		{
			_innerHash = new Hashtable(dictionary);
		}
		public BPD_ParticipantCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, provider, comparer);
		}
		public BPD_ParticipantCollection(IDictionary dictionary, float loadFactor)
		{
			_innerHash = new Hashtable(dictionary, loadFactor);
		}
		public BPD_ParticipantCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
		}
		#endregion
		#region Properties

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
		/// A missing key yields null, so null cannot tell an absent key from one stored with a null
		/// value; use ContainsKey for that. Assigning adds or overwrites without a duplicate check.
		/// </summary>
		public BPD_Participant this[string key]
		{
			get { return ((BPD_Participant)(_innerHash[key])); }
			set { _innerHash[key] = value; }
		}
		/// <summary>
		/// Non-string keys and non-BPD_Participant values throw InvalidCastException; a null key
		/// casts to null and the table then throws ArgumentNullException.
		/// </summary>
		object IDictionary.this[object key]
		{
			get { return this[((string)(key))]; }
			set { this[((string)(key))] = ((BPD_Participant)(value)); }
		}
		public IstringCollection Keys
		{
			get { 
				if (_keyList == null) _keyList = new KeyList(this);
				return _keyList; 
			}
		}
		ICollection IDictionary.Keys
		{
			get { return (ICollection)(Keys); }
		}
		public object SyncRoot
		{
			get { return _innerHash.SyncRoot; }
		}
		public virtual IBPD_ParticipantCollection Values
		{
			get { 
				if (_valueList == null) _valueList = new ValueList(this);
				return _valueList;
			}
		}
		ICollection IDictionary.Values
		{
			get { return (ICollection)(Values); }
		}
		#endregion
		#region Methods

		public
		void Add(string key, BPD_Participant value)
		{
			// A duplicate key throws ArgumentException and leaves the existing value in place.
			_innerHash.Add(key, value);
		}
		void IDictionary.Add(object key, object value)
		{
			Add(((string)(key)), ((BPD_Participant)(value)));
		}
		public void Clear()
		{
			_innerHash.Clear();
		}
		/// <summary>
		/// Copies the table, not the participants: keys added or removed in the clone stay out of
		/// the original, yet both point at the same objects. The cached views are not carried over;
		/// the clone builds its own on first use.
		/// </summary>
		public object Clone()
		{
			BPD_ParticipantCollection copy = new BPD_ParticipantCollection(Tag.Default);
			copy._innerHash = (Hashtable)(_innerHash.Clone());
			return copy;
		}
		public bool Contains(string key)
		{
			return _innerHash.Contains(key);
		}
		bool IDictionary.Contains(object key)
		{
			return Contains(((string)(key)));
		}
		public bool ContainsKey(string key)
		{
			return _innerHash.ContainsKey(key);
		}
		/// <summary>
		/// Compares each stored value with Equals in turn, so it is linear in Count.
		/// </summary>
		public bool ContainsValue(BPD_Participant value)
		{
			return _innerHash.ContainsValue(value);
		}
		/// <summary>
		/// Skips CheckTargetArray, so problems surface only when an element is written, after
		/// earlier ones are already stored; with an empty collection nothing is written and even a
		/// null array is accepted.
		/// </summary>
		public void CopyTo(stringBPD_ParticipantEntry[] array, int arrayIndex)
		{
			foreach (stringBPD_ParticipantEntry entry in this)
			{
				array[arrayIndex++] = entry;
			}
		}
		/// <summary>
		/// The check runs before the cast, so an array of another element type passes the size
		/// checks and then throws InvalidCastException.
		/// </summary>
		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);
			CopyTo(((stringBPD_ParticipantEntry[])(array)), arrayIndex);
		}
		/// <summary>
		/// Order follows the Hashtable's buckets, not insertion; adding or removing entries while
		/// enumerating makes the next MoveNext throw InvalidOperationException.
		/// </summary>
		public IstringBPD_ParticipantEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return ((IDictionaryEnumerator)(GetEnumerator()));
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerator)(GetEnumerator()));
		}
		public void Remove(string key)
		{
			_innerHash.Remove(key);
		}
		void IDictionary.Remove(object key)
		{
			Remove(((string)(key)));
		}
		/// <summary>
		/// The result shares the argument's table through a synchronized wrapper: changes made
		/// through either collection appear in both, writes through the result are serialized, and
		/// enumeration still needs a lock on SyncRoot.
		/// </summary>
		public static BPD_ParticipantCollection Synchronized(BPD_ParticipantCollection dictionary)
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");
			BPD_ParticipantCollection synchronizedDictionary = new BPD_ParticipantCollection(Tag.Default);
			synchronizedDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);
			return synchronizedDictionary;
		}
		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Rank > 1)
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			// An index equal to Length is accepted when there is nothing to copy, so an empty
			// collection fits an empty array.
			if (arrayIndex > array.Length)
				throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
			// Example: Count 4 with an array of length 6 accepts index 2, leaving exactly 4 slots,
			// and rejects index 3, leaving only 3.
			if (_innerHash.Count > (array.Length - arrayIndex))
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}
		#endregion
		private enum Tag
		{
			Default,
		}
		/// <summary>
		/// The typed Current and Entry return a new stringBPD_ParticipantEntry made from Key and
		/// Value, while IEnumerator.Current and IDictionaryEnumerator.Entry return the table's own
		/// DictionaryEntry.
		/// </summary>
		private sealed class Enumerator : IstringBPD_ParticipantEnumerator, IDictionaryEnumerator, IEnumerator
		{
			private readonly IDictionaryEnumerator _innerEnumerator;
			internal Enumerator(BPD_ParticipantCollection dictionary)
			{
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}
			public stringBPD_ParticipantEntry Current
			{
				// Before the first MoveNext or after it returns false, reading Key makes the inner
				// enumerator throw InvalidOperationException.
				get { return new stringBPD_ParticipantEntry(Key, Value); }
			}
			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}
			public stringBPD_ParticipantEntry Entry
			{
				get { return new stringBPD_ParticipantEntry(Key, Value); }
			}
			DictionaryEntry IDictionaryEnumerator.Entry
			{
				get { return this._innerEnumerator.Entry; }
			}
			public string Key
			{
				get { return (string)(_innerEnumerator.Key); }
			}
			object IDictionaryEnumerator.Key
			{
				get { return _innerEnumerator.Key; }
			}
			public BPD_Participant Value
			{
				get { return (BPD_Participant)(_innerEnumerator.Value); }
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
		/// Holds only a reference to the owning collection, so Count and enumeration always reflect
		/// its current keys.
		/// </summary>
		[Serializable()]
		private sealed class KeyList :
			IstringCollection, ICollection, IEnumerable
		{
			private BPD_ParticipantCollection _dictionary;
			internal KeyList(BPD_ParticipantCollection dictionary)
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
			/// <summary>
			/// Validates against the collection's Count, then writes keys in the order the entry
			/// enumerator visits them.
			/// </summary>
			public void CopyTo(string[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				foreach (stringBPD_ParticipantEntry entry in _dictionary)
				{
					array[arrayIndex++] = entry.Key;
				}
			}
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo(((string[])(array)), arrayIndex);
			}
			public IstringEnumerator GetEnumerator()
			{
				return new KeyEnumerator(_dictionary);
			}
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerator)(GetEnumerator()));
			}
		}
		[Serializable()]
		private sealed class KeyEnumerator :
			IstringEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;
			internal KeyEnumerator(BPD_ParticipantCollection dictionary)
			{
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
			public string Current
			{
				get { return (string)(_innerEnumerator.Current); }
			}
			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}
		}
		/// <summary>
		/// Counterpart of KeyList for values; it stores nothing itself, and values may be null or
		/// repeated.
		/// </summary>
		[Serializable()]
		private sealed class ValueList : IBPD_ParticipantCollection, ICollection, IEnumerable
		{
			private BPD_ParticipantCollection _dictionary;
			internal ValueList(BPD_ParticipantCollection dictionary)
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
			/// <summary>
			/// Uses the same entry enumeration as KeyList.CopyTo, so with the collection unchanged
			/// between calls, keys and values copied to matching indexes belong together.
			/// </summary>
			public void CopyTo(BPD_Participant[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				foreach (stringBPD_ParticipantEntry entry in _dictionary)
				{
					array[arrayIndex++] = entry.Value;
				}
			}
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo(((BPD_Participant[])(array)), arrayIndex);
			}
			public IBPD_ParticipantEnumerator GetEnumerator()
			{
				return new ValueEnumerator(_dictionary);
			}
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerator)(GetEnumerator()));
			}
		}
		/// <summary>
		/// Casts each element of the Hashtable's Values collection to BPD_Participant as it is
		/// read.
		/// </summary>
		[Serializable()]
		private sealed class ValueEnumerator : IBPD_ParticipantEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;
			internal ValueEnumerator(BPD_ParticipantCollection dictionary)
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
			public BPD_Participant Current
			{
				get { return (BPD_Participant)(_innerEnumerator.Current); }
			}
			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}
		}
	}
}
