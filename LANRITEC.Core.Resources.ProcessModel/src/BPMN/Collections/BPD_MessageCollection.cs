/*
 * Stores BPD_Message objects under string keys in one Hashtable and forwards every typed and
 * untyped dictionary operation to it, casting on the way in and out. Keys, Values and all
 * enumerators read _innerHash directly, so they are live views rather than copies. The
 * stringBPD_MessageEntry struct carries typed pairs out of enumeration and converts to and from
 * DictionaryEntry. Clone and Synchronized create instances through a private constructor that
 * allocates no table, then assign their own.
 */
using System;
using System.Resources;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	[Serializable()]
	public struct stringBPD_MessageEntry
	{
		private string _key;
		private BPD_Message _value;
		/// <summary>
		/// Stores both arguments as given; neither is checked, so a null key is accepted here even
		/// though the Hashtable behind the collection rejects one.
		/// </summary>
		public stringBPD_MessageEntry(string key, BPD_Message value)
		{
			_key = key;
			_value = value;
		}
		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}
		public BPD_Message Value
		{
			get { return _value; }
			set { _value = value; }
		}
		/// <summary>
		/// Each non-null part is cast; a null key or value stays null in the result, and a key that
		/// is not a string or a value that is not a BPD_Message throws InvalidCastException.
		/// </summary>
		public static implicit operator stringBPD_MessageEntry(DictionaryEntry entry)
		{
			stringBPD_MessageEntry pair;
			pair = new stringBPD_MessageEntry();
			if (entry.Key != null)
				pair.Key = (string)(entry.Key);
			if (entry.Value != null)
				pair.Value = (BPD_Message)(entry.Value);
			return pair;
		}
		/// <summary>
		/// Wraps the same key and value references back into a DictionaryEntry with no null or type
		/// checks.
		/// </summary>
		public static implicit operator DictionaryEntry(stringBPD_MessageEntry pair)
		{
			return new DictionaryEntry(pair.Key, pair.Value);
		}
	}

	/// <summary>
	/// A strongly typed collection of <see cref="BPD_Message"/> objects keyed by <see cref="string"/>.
	/// </summary>
	[Serializable()]
	public class BPD_MessageCollection : IstringBPD_MessageDictionary, ICollection, IDictionary, IEnumerable
	{
		private Hashtable _innerHash;
		/// <summary>
		/// Created on the first read of Keys and reused afterwards; it keeps a reference to this
		/// collection, so later adds and removals show through it.
		/// </summary>
		private KeyList _keyList;
		private ValueList _valueList;
		#region Constructors

		/// <summary>
		/// Leaves _innerHash unset; the Tag parameter only gives this overload a signature distinct
		/// from the public parameterless one, which does allocate a table.
		/// </summary>
		private BPD_MessageCollection(Tag tag)
		{
		}
		public BPD_MessageCollection()
		{
			_innerHash = new Hashtable();
		}
		public BPD_MessageCollection(IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(provider, comparer);
		}
		public BPD_MessageCollection(int capacity)
		{
			_innerHash = new Hashtable(capacity);
		}
		public BPD_MessageCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, provider, comparer);
		}
		public BPD_MessageCollection(int capacity, float loadFactor)
		{
			_innerHash = new Hashtable(capacity, loadFactor);
		}
		public BPD_MessageCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
		}
		/// <summary>
		/// Copies the entries into a new table, so later adds and removals in either collection do
		/// not affect the other, while the BPD_Message objects are shared.
		/// </summary>
		public BPD_MessageCollection(BPD_MessageCollection dictionary)
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");
			_innerHash = new Hashtable(dictionary._innerHash);
		}
		/// <summary>
		/// A null source throws from the Hashtable constructor; non-string keys or non-BPD_Message
		/// values are accepted here and fail only when a typed getter or enumerator casts them.
		/// </summary>
		public BPD_MessageCollection(IDictionary dictionary)
		{
			_innerHash = new Hashtable(dictionary);
		}
		public BPD_MessageCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, provider, comparer);
		}
		public BPD_MessageCollection(IDictionary dictionary, float loadFactor)
		{
			_innerHash = new Hashtable(dictionary, loadFactor);
		}
		public BPD_MessageCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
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
		/// Reading a missing key returns null rather than throwing; assigning adds the key if
		/// absent or replaces its value if present, unlike Add. A null key throws
		/// ArgumentNullException from the Hashtable.
		/// </summary>
		public BPD_Message this[string key]
		{
			get { return ((BPD_Message)(_innerHash[key])); }
			set { _innerHash[key] = value; }
		}
		object IDictionary.this[object key]
		{
			get { return this[((string)(key))]; }
			set { this[((string)(key))] = ((BPD_Message)(value)); }
		}
		public IstringCollection Keys
		{
			get 
			{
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
		public virtual IBPD_MessageCollection Values
		{
			get 
			{ 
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

		/// <summary>
		/// Throws ArgumentException if the key already exists; use the indexer to overwrite.
		/// </summary>
		public void Add(string key, BPD_Message value)
		{
			_innerHash.Add(key, value);
		}
		void IDictionary.Add(object key, object value)
		{
			Add(((string)(key)), ((BPD_Message)(value)));
		}
		public void Clear()
		{
			_innerHash.Clear();
		}
		/// <summary>
		/// Shallow copy: the clone has its own table, so key changes stay separate, but both
		/// collections reference the same BPD_Message objects.
		/// </summary>
		public object Clone()
		{
			BPD_MessageCollection copy = new BPD_MessageCollection(Tag.Default);
			copy._innerHash = (Hashtable)(_innerHash.Clone());
			return copy;
		}
		public bool Contains(string key)
		{
			return this._innerHash.Contains(key);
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
		/// Compares every stored value with Equals in turn, so its cost grows with Count, unlike
		/// key lookups.
		/// </summary>
		public bool ContainsValue(BPD_Message value)
		{
			return _innerHash.ContainsValue(value);
		}
		public void CopyTo(stringBPD_MessageEntry[] array, int arrayIndex)
		{
			// Entries are written as typed pairs in enumeration order; this public overload
			// skips CheckTargetArray, so bad arguments fail when an entry is written.
			foreach (stringBPD_MessageEntry entry in this)
			{
				array[arrayIndex++] = entry;
			}
		}
		/// <summary>
		/// Validation runs before the cast, so an array whose element type is not
		/// stringBPD_MessageEntry passes the size checks and then throws InvalidCastException.
		/// </summary>
		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);
			CopyTo(((stringBPD_MessageEntry[])(array)), arrayIndex);
		}
		/// <summary>
		/// Order follows the Hashtable's internal layout, not insertion; changing the collection
		/// while enumerating makes the next MoveNext throw InvalidOperationException.
		/// </summary>
		public IstringBPD_MessageEnumerator GetEnumerator()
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
		/// The result wraps the argument's own table in a synchronized Hashtable, so changes
		/// through either collection appear in both; writes through the result are serialized, but
		/// enumerating still needs a lock on SyncRoot.
		/// </summary>
		public static BPD_MessageCollection Synchronized(BPD_MessageCollection dictionary)
		{
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");
			BPD_MessageCollection synchronizedDictionary = new BPD_MessageCollection(Tag.Default);
			synchronizedDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);
			return synchronizedDictionary;
		}
		/// <summary>
		/// Used by ICollection.CopyTo here and by both CopyTo overloads of KeyList and ValueList.
		/// Example: with Count 3 and an array of length 5, index 2 leaves exactly 3 slots and
		/// passes, while index 3 leaves 2 and throws.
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
				throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
			if (_innerHash.Count > (array.Length - arrayIndex))
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}
		#endregion
		private enum Tag
		{
			Default
		}
		/// <summary>
		/// The typed Current and Entry build a new stringBPD_MessageEntry from Key and Value on
		/// each read, while the explicit interface members return the Hashtable's own
		/// DictionaryEntry uncast.
		/// </summary>
		private sealed class Enumerator : 
			IstringBPD_MessageEnumerator, IDictionaryEnumerator, IEnumerator
		{
			private readonly IDictionaryEnumerator _innerEnumerator;
			internal Enumerator(BPD_MessageCollection dictionary)
			{
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}
			public stringBPD_MessageEntry Current
			{
				// Reading this before the first MoveNext or after the last one makes the inner
				// enumerator throw InvalidOperationException.
				get { return new stringBPD_MessageEntry(Key, Value); }
			}
			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}
			public stringBPD_MessageEntry Entry
			{
				get { return new stringBPD_MessageEntry(Key, Value); }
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
			public BPD_Message Value
			{
				get { return (BPD_Message)(_innerEnumerator.Value); }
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
		[Serializable()]
		private sealed class KeyList : 
			IstringCollection, ICollection, IEnumerable
		{
			private BPD_MessageCollection _dictionary;
			internal KeyList(BPD_MessageCollection dictionary)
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
				foreach (stringBPD_MessageEntry entry in _dictionary)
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
			internal KeyEnumerator(BPD_MessageCollection dictionary)
			{
				_innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
			}
			public string Current
			{
				get { return (string)(_innerEnumerator.Current); }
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
		[Serializable()]
		private sealed class ValueList : 
			IBPD_MessageCollection, ICollection, IEnumerable
		{
			private BPD_MessageCollection _dictionary;
			internal ValueList(BPD_MessageCollection dictionary)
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
			/// Values are written in the order the collection's entry enumerator yields them, the
			/// same order KeyList.CopyTo uses, so with no changes between the calls, keys and
			/// values at matching indexes belong together.
			/// </summary>
			public void CopyTo(BPD_Message[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				foreach (stringBPD_MessageEntry entry in _dictionary)
				{
					array[arrayIndex++] = entry.Value;
				}
			}
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo(((BPD_Message[])(array)), arrayIndex);
			}
			public IBPD_MessageEnumerator GetEnumerator()
			{
				return new ValueEnumerator(_dictionary);
			}
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerator)(GetEnumerator()));
			}
		}
		[Serializable()]
		private sealed class ValueEnumerator : 
			IBPD_MessageEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;
			internal ValueEnumerator(BPD_MessageCollection dictionary)
			{
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}
			public BPD_Message Current
			{
				get { return (BPD_Message)(_innerEnumerator.Current); }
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
