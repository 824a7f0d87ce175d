using System;
using System.Collections;
using System.Security.Permissions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    /// <summary>
    /// Represents a collection of string and BPD_Connection objects that can be individually accessed by key. 
    /// </summary>
    [Serializable]
    public class BPD_ConnectionCollection : IstringBPD_ConnectionDictionary, ICollection, IDictionary, IEnumerable
    {
        /// <summary>
        /// All entries live in this Hashtable and every member delegates to it, so its hash code
        /// provider and comparer decide when two keys are equal. Null keys are rejected by the
        /// table; null values are allowed.
        /// </summary>
        private Hashtable _innerHash;
        /// <summary>
        /// The key and value views are built on first request and then reused. They read the live
        /// table, so they show later adds and removes instead of a snapshot.
        /// </summary>
        private KeyList _keyList;
        private ValueList _valueList;

		/// <summary>
		/// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
		/// using the specified tag. The tag is ignored. 
		/// </summary>
		/// <param name="tag">A <see cref="Tag"/> object representing 
		/// the type of collection to create.</param>
		/// <remarks>
		/// This constructor is used internally to create  
		/// the default collection of BPD_Connection.
		/// </remarks>
		private BPD_ConnectionCollection(Tag tag)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>.
        /// </summary>
        public BPD_ConnectionCollection()
        {
            _innerHash = new Hashtable();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified hash code provider and comparer.
        /// </summary>
        /// <param name="provider">The object that supplies the hash codes for all keys in the collection.</param>
        /// <param name="comparer">The object that determines whether two keys are equal.</param>
        public BPD_ConnectionCollection(IHashCodeProvider provider, IComparer comparer)
        {
            // The provider and comparer must agree: keys the comparer treats as equal need equal
            // hash codes, or lookups miss. For example, a case-insensitive pair makes "Flow1" and
            // "flow1" the same key.
            _innerHash = new Hashtable(provider, comparer);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified initial capacity.
        /// </summary>
        /// <param name="capacity">The approximate number of objects that the <see cref="BPD_ConnectionCollection"/>
        /// can initially contain.
        /// </param>
        public BPD_ConnectionCollection(int capacity)
        {
            // Capacity is only a sizing hint. A negative value throws ArgumentOutOfRangeException.
            _innerHash = new Hashtable(capacity);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified initial capacity, hash code provider, and comparer.
        /// </summary>
        /// <param name="capacity">The approximate number of objects that the <see cref="BPD_ConnectionCollection"/>
        /// can initially contain.
        /// </param>
        /// <param name="provider">The object that supplies the hash codes for all keys in the collection.</param>
        /// <param name="comparer">The object that determines whether two keys are equal.</param>
        public BPD_ConnectionCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(capacity, provider, comparer);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified initial capacity and load factor.
        /// </summary>
        /// <param name="capacity">The approximate number of objects that the <see cref="BPD_ConnectionCollection"/>
        /// can initially contain.
        /// </param>
        /// <param name="loadFactor">A number in the range 0.1 through 1.0.</param>
        public BPD_ConnectionCollection(int capacity, float loadFactor)
        {
            // A load factor outside 0.1 to 1.0 throws ArgumentOutOfRangeException. Lower values
            // trade memory for fewer collisions.
            _innerHash = new Hashtable(capacity, loadFactor);
        }

        /// <summary>
		/// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified initial capacity, load factor, hash code provider, and comparer.
        /// </summary>
        /// <param name="capacity">The approximate number of objects that the <see cref="BPD_ConnectionCollection"/>
        /// can initially contain.
        /// </param>
        /// <param name="loadFactor">A number in the range 0.1 through 1.0.</param>
        /// <param name="provider">The object that supplies the hash codes for all keys in the collection.</param>
        /// <param name="comparer">The object that determines whether two keys are equal.</param>
        public BPD_ConnectionCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified <see cref="BPD_ConnectionCollection"/> object.
        /// </summary>
        /// <param name="dictionary">A <see cref="BPD_ConnectionCollection"/> to use to initialize the collection.</param>
        public BPD_ConnectionCollection(BPD_ConnectionCollection dictionary)
        {
            // A null source is rejected here rather than inside the Hashtable constructor.
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            // This is a shallow copy: both collections reference the same BPD_Connection objects,
            // but adding or removing in one leaves the other alone. The new table uses default
            // hashing and comparison, not the source's provider and comparer. Clone keeps them.
            _innerHash = new Hashtable(dictionary._innerHash);
        }
																		 
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified <see cref="IDictionary"/> object.
        /// </summary>
        /// <param name="dictionary">An <see cref="IDictionary"/> to use to initialize the collection.</param>
        public BPD_ConnectionCollection(IDictionary dictionary)
        {
            // Entries are copied without type checks. A key that is not a string, or a value that
            // is not a BPD_Connection, only fails later as an InvalidCastException on a typed
            // read. A null dictionary throws ArgumentNullException.
            _innerHash = new Hashtable(dictionary);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified <see cref="IDictionary"/> object, hash code provider, and comparer.
        /// </summary>
        /// <param name="dictionary">An <see cref="IDictionary"/> to use to initialize the collection.</param>
        /// <param name="provider">The object that supplies the hash codes for all keys in the collection.</param>
        /// <param name="comparer">The object that determines whether two keys are equal.</param>
        public BPD_ConnectionCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(dictionary, provider, comparer);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified <see cref="IDictionary"/> object and load factor.
        /// </summary>
        /// <param name="dictionary">An <see cref="IDictionary"/> to use to initialize the collection.</param>
        /// <param name="loadFactor">A number in the range 0.1 through 1.0.
        /// </param>
        public BPD_ConnectionCollection(IDictionary dictionary, float loadFactor)
        {
            _innerHash = new Hashtable(dictionary, loadFactor);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_ConnectionCollection"/>
        /// using the specified <see cref="IDictionary"/> object, load factor, hash code provider, and comparer.
        /// </summary>
        /// <param name="dictionary">An <see cref="IDictionary"/> to use to initialize the collection.</param>
        /// <param name="loadFactor">A number in the range 0.1 through 1.0.</param>
        /// <param name="provider">The object that supplies the hash codes for all keys in the collection.</param>
        /// <param name="comparer">The object that determines whether two keys are equal.</param>
        public BPD_ConnectionCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
        }

		#region IstringBPD_ConnectionDictionary Members

        /// <summary>
        /// Adds an element with the specified key and value into the <see cref="BPD_ConnectionCollection"/>.
        /// </summary>
        /// <param name="key">The key of the element to add.</param>
        /// <param name="value">The value of the element to add. The value can be null.</param>
        public void Add(string key, BPD_Connection value)
        {
            // A duplicate key throws ArgumentException and a null key throws
            // ArgumentNullException. Use the indexer to replace an existing entry.
            _innerHash.Add(key, value);
        }

        /// <summary>
        /// Removes all elements from the <see cref="BPD_ConnectionCollection"/>.
        /// </summary>
        public void Clear()
        {
            _innerHash.Clear();
        }

        /// <summary>
        /// Creates a shallow copy of the <see cref="BPD_ConnectionCollection"/>.
        /// </summary>
        /// <returns>A shallow copy of the <see cref="BPD_ConnectionCollection"/>.</returns>
        public object Clone()
        {
            BPD_ConnectionCollection dictionary = new BPD_ConnectionCollection(Tag.Default);
            // The Tag constructor leaves the table null, so it must be assigned here before the
            // instance is used. The clone keeps the provider and comparer and shares the
            // connection objects.
            dictionary._innerHash = (Hashtable) _innerHash.Clone();
            return dictionary;
        }

        /// <summary>
        /// Determines whether the <see cref="BPD_ConnectionCollection"/> contains
        /// the specified key.
        /// </summary>
        /// <param name="key">The key to locate in the <see cref="BPD_ConnectionCollection"/>.</param>
        /// <returns><b>true</b> if the <see cref="BPD_ConnectionCollection"/>
        /// contains an element with
        /// the specified key; otherwise, <b>false</b>.</returns>
        public bool Contains(string key)
        {
			// Same result as ContainsKey. Both exist to satisfy the untyped and typed dictionary
			// interfaces.
			return _innerHash.Contains(key);
        }
            
		/// <summary>
		/// Determines whether the <see cref="BPD_ConnectionCollection"/> contains
		/// the specified key.
		/// </summary>
		/// <param name="key">The key to locate in the <see cref="BPD_ConnectionCollection"/>.</param>
		/// <returns><b>true</b> if the <see cref="BPD_ConnectionCollection"/>
		/// contains an element with
		/// the specified key; otherwise, <b>false</b>.</returns>
		/// <seealso cref="BPD_ConnectionCollection.Contains"/>
		public bool ContainsKey(string key)
		{
			return _innerHash.ContainsKey(key);
		}

		/// <summary>
		/// Determines whether the <see cref="BPD_ConnectionCollection"/> contains
		/// a specific value.
		/// </summary>
		/// <param name="value">The value to locate in the <see cref="BPD_ConnectionCollection"/>.
		/// The value can be <b>null</b>.</param>
		/// <returns><b>true</b> if the <see cref="BPD_ConnectionCollection"/>
		/// contains an element with
		/// the specified value; otherwise, <b>false</b>.</returns>
		public bool ContainsValue(BPD_Connection value)
		{
			// This is a linear scan that compares with Equals, so its cost grows with Count. Null
			// matches an entry stored with a null value.
			return _innerHash.ContainsValue(value);
		}

		/// <summary>
		/// Copies the <see cref="BPD_ConnectionCollection"/> elements
		/// to a one-dimensional <see cref="stringBPD_ConnectionEntry"/> at the
		/// specified index.
		/// </summary>
		/// <param name="array">The one-dimensional <see cref="stringBPD_ConnectionEntry"/> that
		/// is the destination of the elements copied from
		/// <see cref="BPD_ConnectionCollection"/>.</param>
		/// <param name="arrayIndex">The index in <i>array</i> where copying begins.</param>
		public void CopyTo(stringBPD_ConnectionEntry[] array, int arrayIndex)
		{
			// Entries are copied in table order, not insertion order. There is no bounds check
			// here, so a short array throws IndexOutOfRangeException after the earlier slots were
			// already written.
			foreach (stringBPD_ConnectionEntry entry in this)
				array[arrayIndex++] = entry;
		}

		/// <summary>
		/// Gets the number of key/value pairs contained in the <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		public int Count
		{
			get { return _innerHash.Count; }
		}

		/// <summary>
		/// Returns an <see cref="IstringBPD_ConnectionEnumerator"/> that can iterate
		/// through the <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		/// <returns>An <see cref="IstringBPD_ConnectionEnumerator"/> for
		/// the <see cref="BPD_ConnectionCollection"/>.</returns>
		public IstringBPD_ConnectionEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="BPD_ConnectionCollection"/> is 
		/// a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get { return _innerHash.IsFixedSize; }
		}
            
		/// <summary>
		/// Gets a value indicating whether the <see cref="BPD_ConnectionCollection"/> is
		/// read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get { return _innerHash.IsReadOnly; }
		}
		
		/// <summary>
		/// Gets or sets the <see cref="BPD_Connection"/> associated with the
		/// specified key.
		/// </summary>
		/// <param name="key">The key whose value to get or set.</param>
		/// <value>
		/// The <see cref="BPD_Connection"/> associated with the specified key. If the specified key is not found,
		/// attempting to get it returns a null reference, and attempting to set it creates a new element using the specified key.
		/// </value>
		public BPD_Connection this[string key]
		{
			// Returns null both for a missing key and for a key stored with a null value. Use
			// ContainsKey to tell them apart.
			get { return (BPD_Connection) _innerHash[key]; }
			// Adds the key if it is absent and replaces the value otherwise, so duplicates never
			// throw here.
			set { _innerHash[key] = value; }
		}

		/// <summary>
		/// Gets an object containing the keys of the <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		/// <returns>An <see cref="IstringCollection"/> object containing
		/// the keys of the <see cref="BPD_ConnectionCollection"/>.</returns>
		public IstringCollection Keys
		{
			get 
			{
				if (_keyList == null) _keyList = new KeyList(this);
				return _keyList;
			}
		}

		/// <summary>
		/// Removes the element with the specified key from
		/// the <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		/// <param name="key">The key of the element to remove.</param>
		public void Remove(string key)
		{
			// Removing a key that is not present does nothing.
			_innerHash.Remove(key);
		}

		/// <summary>
		/// Returns the same reference for read and write operation
		/// </summary>
		public object SyncRoot
		{
			// Lock on this object to enumerate safely from several threads. Even the Synchronized
			// wrapper only locks single operations.
			get { return _innerHash.SyncRoot; }
		}

		/// <summary>
		/// Gets an object containing the values in the <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		/// <returns>An object containing the values in the
		/// <see cref="BPD_ConnectionCollection"/>.</returns>
		public virtual IBPD_ConnectionCollection Values
		{
			get 
			{
				if (_valueList == null) _valueList = new ValueList(this);
				return _valueList;
			}
		}

		#endregion

        #region IDictionary Members

		/// <summary>
		/// Gets a value indicating whether access to
		/// the <see cref="BPD_ConnectionCollection"/> is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized
		{
			get { return _innerHash.IsSynchronized; }
		}

		/// <summary>
		/// Gets an object containing the values in the <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		/// <returns>An object containing the values in the
		/// <see cref="BPD_ConnectionCollection"/>.</returns>
		ICollection IDictionary.Values
		{
			get 
			{
				return (ICollection) Values;
			}
		}

		void IDictionary.Add(object key, object value)
		{
			// The untyped members cast their arguments. A non-string key or a non-BPD_Connection
			// value throws InvalidCastException before anything is stored. A null key passes the
			// cast and is then rejected by the table.
			Add((string) key, (BPD_Connection) value);
		}

		bool IDictionary.Contains(object key)
		{
			return Contains((string) key);
		}

		/// <summary>
		/// Returns an <see cref="IDictionaryEnumerator"/> that can iterate
		/// through the <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		/// <returns>An <see cref="IDictionaryEnumerator"/> for
		/// the <see cref="BPD_ConnectionCollection"/>.</returns>
		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			// Enumerator also implements IDictionaryEnumerator, so this cast always succeeds.
			return (IDictionaryEnumerator) GetEnumerator();
		}

        object IDictionary.this[object key]
		{
			get { return this[(string) key]; }
            set { this[(string)key] = (BPD_Connection)value; }
		}

		/// <summary>
		/// Gets an object containing the keys of the <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		/// <returns>An <see cref="IstringCollection"/> object containing
		/// the keys of the <see cref="BPD_ConnectionCollection"/>.</returns>
		ICollection IDictionary.Keys
		{
			get 
			{
				return (ICollection) Keys;
			}
		}

		void IDictionary.Remove(object key)
		{
			Remove((string) key);
		}

		#endregion

		#region ICollection Members

		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			// Argument checks run before the cast so that bad indexes and sizes are reported
			// first. An array of any other element type then throws InvalidCastException.
			CheckTargetArray(array, arrayIndex);
			CopyTo((stringBPD_ConnectionEntry[]) array, arrayIndex);
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator) GetEnumerator();
		}

		#endregion

		#region Synchronized Overload

		/// <summary>
		/// Synchronizes the specified <see cref="BPD_ConnectionCollection"/> for
		/// thread safety.
		/// </summary>
		/// <param name="dictionary">The specified <see cref="BPD_ConnectionCollection"/> to synchronize.</param>
		public static BPD_ConnectionCollection Synchronized(BPD_ConnectionCollection dictionary)
		{
			if (dictionary == null) throw new ArgumentNullException("dictionary");
			BPD_ConnectionCollection newDictionary = new BPD_ConnectionCollection(Tag.Default);
			// The wrapper shares the original table, so a change made through either object is
			// visible in both. Only individual operations are locked.
			newDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);
			return newDictionary;
		}

		#endregion

		#region Array Checks

		/// <summary>
		/// Validates that the target array can receive all elements
		/// of the <see cref="BPD_ConnectionCollection"/> starting at the specified index.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="arrayIndex">The index in <i>array</i> where copying begins.</param>
		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Rank > 1)
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			// The start index may equal the length when there is nothing to copy, so an empty
			// collection can be copied into a zero-length array.
			if (arrayIndex > array.Length)
				throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
			// Example: Count 3 into an array of length 5 passes at index 2, where 3 slots remain,
			// and fails at index 3.
			if (_innerHash.Count > array.Length - arrayIndex)
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}

		#endregion

		#region Enumerator Class

		/// <summary>
		/// This class represents an enumerator object, capable of iterating over 
		/// the elements of a <see cref="BPD_ConnectionCollection"/>.
		/// </summary>
		private sealed class Enumerator : IstringBPD_ConnectionEnumerator, IDictionaryEnumerator, IEnumerator
		{
			private readonly IDictionaryEnumerator _innerEnumerator;

			internal Enumerator(BPD_ConnectionCollection dictionary)
			{
				// This wraps the table's own enumerator. Any Add, Remove or indexer set after it
				// is created makes MoveNext and Reset throw InvalidOperationException.
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public stringBPD_ConnectionEntry Current
			{
				// A new entry struct is built on each access. Changing its Key or Value does not
				// touch the collection.
				get { return new stringBPD_ConnectionEntry(Key, Value); }
			}

			object IEnumerator.Current
			{
				// The untyped view returns the table's DictionaryEntry, not a
				// stringBPD_ConnectionEntry.
				get { return _innerEnumerator.Current; }
			}

			/// <summary>
			/// Gets both the key and the value of the current 
			/// element in the enumeration.
			/// </summary>
			public stringBPD_ConnectionEntry Entry
			{
				get { return new stringBPD_ConnectionEntry(Key, Value); }
			}

			/// <summary>
			/// Gets both the key and the value of the 
			/// current dictionary entry.
			/// </summary>
			DictionaryEntry IDictionaryEnumerator.Entry
			{
				get { return _innerEnumerator.Entry; }
			}

			/// <summary>
			/// Gets the key of the current element in the enumeration.
			/// </summary>
			public string Key
			{
				// A collection filled from an IDictionary can hold non-string keys, and those fail
				// here with InvalidCastException.
				get { return (string) _innerEnumerator.Key; }
			}

			object IDictionaryEnumerator.Key
			{
				get { return _innerEnumerator.Key; }
			}

			/// <summary>
			/// Gets the <see cref="BPD_Connection"/> of the current element in the enumeration.
			/// </summary>
			public BPD_Connection Value
			{
				get { return (BPD_Connection) _innerEnumerator.Value; }
			}

			object IDictionaryEnumerator.Value
			{
				get { return _innerEnumerator.Value; }
			}

			/// <summary>
			/// Advances the enumerator to the next element of the enumeration.
			/// </summary>
			/// <returns><b>true</b> if the enumerator was successfully advanced to the next element;
			/// <b>false</b> if the enumerator has passed the end of the collection.</returns>
			/// <exception cref="System.InvalidOperationException">The collection was modified
			/// after the enumerator was created.</exception>
			public bool MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}

			/// <summary>
			/// Sets the enumerator to the default position, which is before the 
			/// first element in the collection.
			/// </summary>
			/// <exception cref="System.InvalidOperationException">The collection was modified
			/// after the enumerator was created.</exception>
			public void Reset()
			{
				_innerEnumerator.Reset();
			}
		}

		#endregion

		#region KeyList Class

		/// <summary>
		/// This class represents a read-only collection of the 
		/// keys of a <see cref="BPD_ConnectionCollection"/> object.
		/// </summary>
		/// <seealso cref="IstringCollection"/>
		[Serializable]
		private sealed class KeyList : IstringCollection, ICollection, IEnumerable
		{
			private BPD_ConnectionCollection _dictionary;

			internal KeyList(BPD_ConnectionCollection dictionary)
			{
				_dictionary = dictionary;
			}

			/// <summary>
			/// Gets the number of keys in the <see cref="IstringCollection"/>.
			/// </summary>
			public int Count
			{
				get { return _dictionary.Count; }
			}

			/// <summary>
			/// Gets a value indicating whether access to the <see cref="IstringCollection"/> 
			/// is synchronized (thread safe).
			/// </summary>
			public bool IsSynchronized
			{
				get { return _dictionary.IsSynchronized; }
			}

			/// <summary>
			/// Gets an object that can be used to synchronize access to the
			/// <see cref="IstringCollection"/>.
			/// </summary>
			public object SyncRoot
			{
				get { return _dictionary.SyncRoot; }
			}

			/// <summary>
			/// Copies the <see cref="string"/> entries to a one-dimensional <see cref="Array"/> instance
			/// at the specified index.
			/// </summary>
			/// <param name="array">The <see cref="Array"/> instance that is the destination of the elements copied from
			/// <see cref="IstringCollection"/>. The <see cref="Array"/> must
			/// have zero-based indexing.</param>
			/// <param name="arrayIndex">The zero-based index in <i>array</i> at which copying begins.</param>
			/// <exception cref="ArgumentNullException"><i>array</i> is a null reference (<b>Nothing</b> in Visual Basic).</exception>
			/// <exception cref="ArgumentOutOfRangeException"><i>index</i> is less than zero.</exception>
			/// <exception cref="ArgumentException"><i>array</i> is multidimensional. -or-
			/// <i>arrayIndex</i> is equal to or greater than the length of <i>array</i>. -or-
			///	The number of elements in the source <see cref="IstringCollection"/> is
			/// greater than the available space from <i>arrayIndex</i> to the end of the destination
			/// <i>array</i>. -or-
			/// The type of the source <see cref="IstringCollection"/> cannot be cast automatically to the type of
			/// the destination <i>array</i>.
			/// </exception>
			public void CopyTo(string[] array, int arrayIndex)
			{
			    // Keys are written in the same enumeration order ValueList uses. While the
			    // collection is unchanged, key i and value i belong to the same entry.
			    _dictionary.CheckTargetArray(array, arrayIndex);
				foreach (stringBPD_ConnectionEntry entry in _dictionary)
                    array[arrayIndex++] = entry.Key;
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo((string[])array, arrayIndex);
			}


			/// <summary>
			/// Returns an enumerator that can iterate through a collection.
			/// </summary>
			/// <returns>An <see cref="IstringEnumerator"/> that can be used to
			/// iterate through the collection.</returns>
			public IstringEnumerator GetEnumerator()
			{
				return new KeyEnumerator(_dictionary);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator)GetEnumerator();
			}
		}

		#endregion

		#region KeyEnumerator Class

		[Serializable]
		private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal KeyEnumerator(BPD_ConnectionCollection dictionary)
			{
				// Enumerates the table's key collection directly, so it shares the table's order
				// and is invalidated by the same modifications.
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

		#endregion

		#region ValueList Class

		/// <summary>
		/// This class represents a read-only
		/// collection of the values in a <see cref="BPD_ConnectionCollection"/> object.
		/// </summary>
		/// <seealso cref="IBPD_ConnectionCollection"/>
		[Serializable]
		private sealed class ValueList : IBPD_ConnectionCollection, ICollection, IEnumerable
		{
			/// <summary>
			/// Holds the owning collection itself, not a copy, so Count and contents always follow
			/// it.
			/// </summary>
			private BPD_ConnectionCollection _dictionary;

			internal ValueList(BPD_ConnectionCollection dictionary)
			{
				_dictionary = dictionary;
			}

			/// <summary>
			/// Gets the number of elements contained in the <see cref="IBPD_ConnectionCollection"/>.
			/// </summary>
			public int Count
			{
				get { return _dictionary.Count; }
			}

			/// <summary>
			/// Gets a value indicating whether access to
			/// the <see cref="IBPD_ConnectionCollection"/> is synchronized (thread-safe).
			/// </summary>
			public bool IsSynchronized
			{
				get { return _dictionary.IsSynchronized; }
			}

			/// <summary>
			/// Gets an object that can be used to synchronize access to the
			/// <see cref="IBPD_ConnectionCollection"/>.
			/// </summary>
			public object SyncRoot
			{
				get { return _dictionary.SyncRoot; }
			}

			/// <summary>
			/// Copies the <see cref="BPD_Connection"/> objects to a one-dimensional <see cref="Array"/> instance at the specified index.
			/// </summary>
			/// <param name="array">The <see cref="Array"/> instance that is the destination of the elements copied from
			/// <see cref="IBPD_ConnectionCollection"/>. The <see cref="Array"/> must
			/// have zero-based indexing.</param>
			/// <param name="arrayIndex">The zero-based index in <i>array</i> at which copying begins.</param>
			/// <exception cref="ArgumentNullException"><i>array</i> is a null reference (<b>Nothing</b> in Visual Basic).</exception>
			/// <exception cref="ArgumentOutOfRangeException"><i>index</i> is less than zero.</exception>
			/// <exception cref="ArgumentException"><i>array</i> is multidimensional. -or-
			/// <i>arrayIndex</i> is equal to or greater than the length of <i>array</i>. -or-
			///	The number of elements in the source <see cref="IBPD_ConnectionCollection"/> is
			/// greater than the available space from <i>index</i> to the end of the destination
			/// <i>array</i>. -or-
			/// The type of the source <see cref="IBPD_ConnectionCollection"/> cannot be cast automatically to the type of
			/// the destination <i>array</i>.
			/// </exception>
			public void CopyTo(BPD_Connection[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				foreach (stringBPD_ConnectionEntry entry in _dictionary)
					array[arrayIndex++] = entry.Value;
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);
				CopyTo((BPD_Connection[])array, arrayIndex);
			}

			/// <summary>
			/// Returns an enumerator that can iterate through a collection.
			/// </summary>
			/// <returns>An <see cref="IBPD_ConnectionEnumerator"/> 
			/// that can be used to iterate through the collection.</returns>
			public IBPD_ConnectionEnumerator GetEnumerator()
			{
				return new ValueEnumerator(_dictionary);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator)GetEnumerator();
			}
		}

		#endregion

		#region ValueEnumerator Class

		[Serializable]
		private sealed class ValueEnumerator : IBPD_ConnectionEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal ValueEnumerator(BPD_ConnectionCollection dictionary)
			{
				// Enumerates the table's value collection directly, so it follows the same order
				// and modification rules as the key enumerator.
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}

			/// <summary>
			/// Gets the element in the collection at the current position of the enumerator.
			/// </summary>
			public BPD_Connection Current
			{
				get { return (BPD_Connection) _innerEnumerator.Current; }
			}

			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}

			/// <summary>
			/// Advances the enumerator to the next element of the collection.
			/// </summary>
			/// <returns><b>true</b> if the enumerator was successfully advanced to the next element;
			/// <b>false</b> if the enumerator has passed the end of the collection.
			/// </returns>
			/// <exception cref="System.InvalidOperationException">The collection was modified after the enumerator was created.
			/// </exception>
			public bool MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}

			/// <summary>
			/// Sets the enumerator to its initial position, which is before the first element in the collection.
			/// </summary>
			/// <exception cref="InvalidOperationException">The collection was modified after the enumerator was created.
			/// </exception>
			public void Reset()
			{
				_innerEnumerator.Reset();
			}
		}

		#endregion

		#region Tag Logic

		/// <summary>
		/// Tag only selects the private constructor that skips creating a table. Clone and
		/// Synchronized assign their own table right after calling it.
		/// </summary>
		enum Tag
		{
			Default
		}

		#endregion
	}
}
