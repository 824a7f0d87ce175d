using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    /// <summary>
    /// Typed key/value pair for the measure point table, converting to and from DictionaryEntry.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers", Justification = "This is a generic collection implementation, strong typed collection naming convention does not apply.")]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "This is a generic collection implementation, strong typed collection naming convention does not apply.")]
    public struct stringBPD_MeasurePointEntry
    {

        private string _key;
        private BPD_MeasurePoint _value;

        public stringBPD_MeasurePointEntry(string key, BPD_MeasurePoint value)
        {
            _key = key;
            _value = value;
        }

        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "The type refers to a collection of all objects related to the class this struct is wrapping, which is usually an index.")]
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

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "The value parameter is used, but a included only in a conditional build. This action is not optional, and is included here for clarity and consistency with the rest of the class.")]
        public BPD_MeasurePoint Value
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
        /// Null key or value in the entry stays null in the pair; a non-null of the wrong type
        /// throws InvalidCastException.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "This custom collection replaces the default BCL HashTable that defines the same two operators. For consistency alternate methods that these two operators wrap are not provided.")]
        public static implicit operator stringBPD_MeasurePointEntry(DictionaryEntry entry)
        {
            stringBPD_MeasurePointEntry pair;
            pair = new stringBPD_MeasurePointEntry();
            if (entry.Key != null)
            {
                pair.Key = (string)entry.Key;
            }

            if (entry.Value != null)
            {
                pair.Value = (BPD_MeasurePoint)entry.Value;
            }

            return pair;
        }

        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "This custom collection replaces the default BCL HashTable that defines the same two operator. For consistency alternate methods that these two operators wrap are not provided.")]
        public static implicit operator DictionaryEntry(stringBPD_MeasurePointEntry pair)
        {
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// A strongly-typed collection of <see cref="BPD_MeasurePoint"/> keyed by <see cref="System.String"/>.
    /// </summary>
    /// <remarks>
    /// This class contains a HashTable that has the keys strongly-typed, and the values strongly-typed.
    /// </remarks>
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "The word dictionary is referring to a \"Container of Objects\", not a lookup database.")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "A key is just an index, there is nothing wrong with naming def variable key.")]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "In .Net 1.1, it is common practice to provide a strongly-typed collection with the word collection.")]
    public class BPD_MeasurePointCollection
      : 
        IstringBPD_MeasurePointDictionary,
        IstringBPD_MeasurePointCollection,
        ICloneable,
        ICollection,
        IDictionary
    {

        #region Instance Fields
        
        /// <summary>
        /// All data lives in this Hashtable; the key and value views read it live and are never
        /// copies.
        /// </summary>
        private Hashtable _innerHash;
        private KeyList _keyList;
        private ValueList _valueList;
        
        #endregion Instance Fields

        #region Constructorobjects
        
        
        /// <summary>
        /// Leaves the table unset; only Clone and Synchronized use it, and they assign the table
        /// right after.
        /// </summary>
        private BPD_MeasurePointCollection(Tag tag)
        {
        }
        
        
        /// <overloads>Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class that is empty, has the default initial capacity, or is a copy or wraps of the specified collection.</overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class that is empty and has the default initial capacity.
        /// </summary>
        /// <remarks>
        /// This overload is an O(1) operation.
        /// </remarks>
        public BPD_MeasurePointCollection()
        {
            _innerHash = new Hashtable();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class that is empty and uses the specified <see cref="IHashCodeProvider"/> and <see cref="IComparer"/>.
        /// </summary>
        /// <param name="provider">The source of hash codes to use in the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="comparer">The comparer to use in the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <remarks>
        /// This overload is an O(1) operation.
        /// </remarks>
        public BPD_MeasurePointCollection(IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(provider, comparer);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class that is empty and has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">The approximate number of elements that the <see cref="BPD_MeasurePointCollection"/> can initially contain.</param><exception cref="ArgumentOutOfRangeException">
        /// capacity is less than zero.</exception>
        /// <remarks>
        /// This overload is an O(<c>capacity</c>) operation, where <c>capacity</c> is the approximate number of elements that can be contained in the <see cref="BPD_MeasurePointCollection"/>.
        /// </remarks>
        public BPD_MeasurePointCollection(int capacity)
        {
            _innerHash = new Hashtable(capacity);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class that is empty and has the specified initial capacity and uses the specified <see cref="IHashCodeProvider"/> and <see cref="IComparer"/>.
        /// </summary>
        /// <param name="capacity">The approximate number of elements that the <see cref="BPD_MeasurePointCollection"/> can initially contain.</param>
        /// <param name="provider">The source of hash codes to use in the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="comparer">The comparer to use in the <see cref="BPD_MeasurePointCollection"/>.</param><exception cref="ArgumentOutOfRangeException">
        /// capacity is less than zero.</exception>
        /// <remarks>
        /// This overload is an O(<c>capacity</c>) operation, where <c>capacity</c> is the approximate number of elements that can be contained in the <see cref="BPD_MeasurePointCollection"/>.
        /// </remarks>
        public BPD_MeasurePointCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(capacity, provider, comparer);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class that is empty, has the specified initial capacity, and uses the specified load factor.
        /// </summary>
        /// <param name="capacity">The approximate number of elements that the <see cref="BPD_MeasurePointCollection"/> can initially contain.</param>
        /// <param name="loadFactor">The load factor of the <see cref="BPD_MeasurePointCollection"/>.</param><exception cref="ArgumentOutOfRangeException">
        /// capacity is less than zero.</exception>
        /// <remarks>
        /// This overload is an O(<c>capacity</c>) operation, where <c>capacity</c> is the approximate number of elements that can be contained in the <see cref="BPD_MeasurePointCollection"/>.
        /// </remarks>
        public BPD_MeasurePointCollection(int capacity, float loadFactor)
        {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class that is empty, has the specified initial capacity, and uses the specified load factor, <see cref="IHashCodeProvider"/> and <see cref="IComparer"/>.
        /// </summary>
        /// <param name="capacity">The approximate number of elements that the <see cref="BPD_MeasurePointCollection"/> can initially contain.</param>
        /// <param name="loadFactor">The load factor of the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="provider">The source of hash codes to use in the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="comparer">The comparer to use in the <see cref="BPD_MeasurePointCollection"/>.</param><exception cref="ArgumentOutOfRangeException">
        /// capacity is less than zero.</exception>
        /// <remarks>
        /// This overload is an O(<c>capacity</c>) operation, where <c>capacity</c> is the approximate number of elements that can be contained in the <see cref="BPD_MeasurePointCollection"/>.
        /// </remarks>
        public BPD_MeasurePointCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(capacity, loadFactor, provider, comparer);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class with the specified strongly-typed collection.
        /// </summary>
        /// <param name="dictionary">The strongly-typed collection whose elements are copied to the new <see cref="BPD_MeasurePointCollection"/>.</param><exception cref="ArgumentNullException">
        /// dictionary is a null reference.</exception>
        /// <remarks>
        /// This overload is an O(dictionary.<see cref="Count"/>) operation.
        /// </remarks>
        public BPD_MeasurePointCollection(BPD_MeasurePointCollection dictionary)
        {
            if (dictionary == null)
            {
                throw new System.ArgumentNullException(nameof(dictionary));
            }

            // Copies the entries of the other collection; the measure point objects themselves are
            // shared.
            _innerHash = new System.Collections.Hashtable(dictionary._innerHash);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class with the specified <see cref="IDictionary"/>.
        /// </summary>
        /// <param name="dictionary">The <see cref="IDictionary"/> whose elements are copied to the new <see cref="BPD_MeasurePointCollection"/>.</param><exception cref="ArgumentNullException">
        /// dictionary is a null reference.</exception><exception cref="ArgumentException">
        /// dictionary contains one or more duplicate keys.</exception>
        /// <remarks>
        /// This overload is an O(dictionary.<see cref="Count"/>) operation.
        /// </remarks>
        public BPD_MeasurePointCollection(IDictionary dictionary)
        {
            // The untyped source is copied without checking types, so wrong keys or values only
            // fail when read through the typed members.
            _innerHash = new System.Collections.Hashtable(dictionary);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class with the specified <see cref="IDictionary"/> and uses the specified <see cref="IHashCodeProvider"/> and <see cref="IComparer"/>.
        /// </summary>
        /// <param name="dictionary">The <see cref="IDictionary"/> whose elements are copied to the new <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="provider">The source of hash codes to use in the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="comparer">The comparer to use in the <see cref="BPD_MeasurePointCollection"/>.</param><exception cref="ArgumentNullException">
        /// dictionary is a null reference.</exception><exception cref="ArgumentException">
        /// dictionary contains one or more duplicate keys.</exception>
        /// <remarks>
        /// This overload is an O(dictionary.Count) operation.
        /// </remarks>
        public BPD_MeasurePointCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(dictionary, provider, comparer);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class with the specified <see cref="IDictionary"/> and uses the specified load factor.
        /// </summary>
        /// <param name="dictionary">The <see cref="IDictionary"/> whose elements are copied to the new <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="loadFactor">The load factor of the <see cref="BPD_MeasurePointCollection"/>.</param><exception cref="ArgumentNullException">
        /// dictionary is a null reference.</exception><exception cref="ArgumentException">
        /// dictionary contains one or more duplicate keys.</exception>
        /// <remarks>
        /// This overload is an O(dictionary.Count) operation.
        /// </remarks>
        public BPD_MeasurePointCollection(IDictionary dictionary, float loadFactor)
        {
            _innerHash = new System.Collections.Hashtable(dictionary, loadFactor);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BPD_MeasurePointCollection"/> class with the specified <see cref="IDictionary"/>, load factor, <see cref="IHashCodeProvider"/>, and <see cref="IComparer"/>.
        /// </summary>
        /// <param name="dictionary">The <see cref="IDictionary"/> whose elements are copied to the new <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="loadFactor">The load factor of the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="provider">The source of hash codes to use in the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="comparer">The comparer to use in the <see cref="BPD_MeasurePointCollection"/>.</param><exception cref="ArgumentNullException">
        /// dictionary is a null reference.</exception><exception cref="ArgumentException">
        /// dictionary contains one or more duplicate keys.</exception>
        /// <remarks>
        /// This overload is an O(dictionary.<see cref="Count"/>) operation.
        /// </remarks>
        public BPD_MeasurePointCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            _innerHash = new System.Collections.Hashtable(dictionary, loadFactor, provider, comparer);
        }
        

        #endregion Constructorobjects
        
        #region Properties
        
        /// <summary>
        /// Gets the number of elements contained in the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <value>
        /// The number of elements contained in the <see cref="BPD_MeasurePointCollection"/>.
        /// </value>
        /// <remarks>
        /// Retrieving the value of this property is an O(1) operation.
        /// </remarks>
        public int Count
        {
            get
            {
                return _innerHash.Count;
            }
        }
        
        
        /// <summary>
        /// Gets whether the <see cref="BPD_MeasurePointCollection"/> has a fixed size.
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                return _innerHash.IsFixedSize;
            }
        }
        
        /// <summary>
        /// Gets whether the <see cref="BPD_MeasurePointCollection"/> is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return _innerHash.IsReadOnly;
            }
        }
        
        /// <summary>
        /// Gets whether the <see cref="BPD_MeasurePointCollection"/> is synchronized.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return _innerHash.IsSynchronized;
            }
        }
        
        /// <overloads>Gets or sets the element with the specified key.</overloads>
        /// <summary>
        /// Gets or sets the element with the specified key in the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <param name="key">The key of the element to get or set.</param>
        /// <value>The element with the specified key.</value><exception cref="ArgumentNullException">   key is a null reference (Nothing in Visual Basic).</exception>
        /// <remarks>
        /// This property is an O(1) operation.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "This is a generic collection implementation, collections are always indexed by strings.")]
        public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint this[string key]
        {
            get
            {
                // A missing key gives null, same as a key stored with a null value.
                return ((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint)(_innerHash[key]));
            }
            set
            {
                // Setting adds the key if absent or replaces the value if present; it never throws
                // for a duplicate.
                _innerHash[key]= value;
            }
        }
        
        
        object IDictionary.this[object key]
        {
            get
            {
                // A key that is not a string throws InvalidCastException here.
                return this[(string)key];
            }
            set
            {
                this[(string)key] = (LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint)value;
            }
        }
        
        /// <summary>
        /// Gets an <see cref="IstringCollection"/> containing the keys in the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <value>
        /// An <see cref="IstringCollection"/> containing the keys in the <see cref="BPD_MeasurePointCollection"/>.
        /// </value>
        /// <remarks>
        /// <para>Retrieving the value of this property is an O(1) operation.</para>
        /// <para>The order of the keys in the <see cref="IstringCollection"/> is unspecified, but it is the same order as the associated
        /// values in the <see cref="IBPD_MeasurePointCollection"/> returned by the 
        /// <see cref="Values"/> property.</para>
        /// </remarks>
        public IstringCollection Keys
        {
            get
            {
                // Built lazily and cached; the same view object is returned every time and follows
                // later changes.
                if (_keyList == null)
                {
                    _keyList = new KeyList(this);
                }
                return _keyList;
            }
        }
        

        ICollection IDictionary.Keys
        {
            get
            {
                return (ICollection)Keys;
            }
        }
        
        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <value>
        /// An object that can be used to synchronize access to the <see cref="BPD_MeasurePointCollection"/>.
        /// </value>
        /// <remarks>
        /// Retrieving the value of this property is an O(1) operation.
        /// </remarks>
        public object SyncRoot
        {
            get
            {
                return _innerHash.SyncRoot;
            }
        }
        
        /// <summary>
        /// Gets an <see cref="IBPD_MeasurePointCollection"/> containing the values in the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <value>
        /// An <see cref="IBPD_MeasurePointCollection"/> containing the values in the <see cref="BPD_MeasurePointCollection"/>.
        /// </value>
        /// <remarks>
        /// <para>Retrieving the value of this property is an O(1) operation.</para>
        /// <para>The order of the values in the <see cref="IBPD_MeasurePointCollection"/> is unspecified, but it is the same
        /// order as the associated keys in the <see cref="IstringCollection"/> returned by the
        /// <see cref="Keys"/> property.</para>
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "This field is read only on purpose, and does not imply a private collection cannot be modified internally, but it cannot be accessed externally.")]
        public virtual IBPD_MeasurePointCollection Values
        {
            get
            {
                // Built lazily and cached like Keys, and also a live view.
                if (_valueList == null)
                {
                    _valueList = new ValueList(this);
                }
                return _valueList;
            }
        }
        
        ICollection IDictionary.Values
        {
            get
            {
                return (ICollection)Values;
            }
        }
        #endregion Properties
        
        #region Methods
        
        /// <summary>
        /// Adds an element with the specified key and value into the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <param name="key">The key of the element to add.</param>
        /// <param name="value">The value of the element to add.  It can be a null reference.</param><exception cref="ArgumentNullException">
        /// key is a null reference.</exception><exception cref="InvalidCastException">
        /// key is not of type <see cref="System.String"/>.
        /// -or-
        /// value is not of type <see cref="BPD_MeasurePoint"/>.
        /// </exception><exception cref="ArgumentException">
        /// An element with the same key already exists in the <see cref="BPD_MeasurePointCollection"/>.
        /// </exception>
        /// <remarks>
        /// <para>
        /// A null reference (Nothing in Visual Basic) can be used as a value.
        /// </para>
        /// <para>
        /// This method is an O(1) operation.
        /// </para>
        /// </remarks>
        public void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint value)
        {
            // A duplicate key throws ArgumentException, unlike the indexer setter.
            _innerHash.Add(key, value);
        }
        
        void IDictionary.Add(object key, object value)
        {
            Add((string)key, (LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint)value);
        }
        
        /// <summary>
        /// Removes all elements from the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <remarks>
        /// <para>The <see cref="BPD_MeasurePointCollection"/> retains the allocated memory for future expansion.</para>
        /// <para>This method is an O(1) operation.</para>
        /// </remarks>
        public void Clear()
        {
            _innerHash.Clear();
        }
        
        /// <summary>
        /// Creates a shallow copy of this <see cref="BPD_MeasurePointCollection"/> instance.
        /// </summary>
        /// <returns>
        /// A shallow copy of this <see cref="BPD_MeasurePointCollection"/> instance.
        /// </returns>
        /// <remarks>
        /// <para>Each element in the original collection shares the same state as the collection being cloned.
        /// This means that you can change the key and value of the entry in the new collection without
        /// affecting the previous collection. However, if the key or value of the entry in the new 
        /// collection is an object (a class instead of a struct), then the source object is shared in 
        /// both collections (i.e., data in it is shared, but the object is not copied).</para>
        /// <para>You can use this method to create a copy of the collection at any time (before filling
        /// it, after filling it, etc).</para>
        /// <para>This method is an O(n) operation.</para>
        /// </remarks>


        public object Clone()
        {
            // The clone gets its own table but shares the measure point objects with this one.
            BPD_MeasurePointCollection newColl = new BPD_MeasurePointCollection(Tag.Default);
            newColl._innerHash = (Hashtable)_innerHash.Clone();
            return newColl;
        }
        
        
        /// <summary>
        /// Determines whether the <see cref="BPD_MeasurePointCollection"/> contains a specific key.
        /// </summary>
        /// <param name="key">The key to locate in the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <value>
        /// <c>true</c> if the <see cref="BPD_MeasurePointCollection"/> contains an element with the specified key;
        /// otherwise, <c>false</c>.
        /// </value><exception cref="ArgumentNullException">key is a null reference.</exception><exception cref="InvalidCastException">key is not of type <see cref="System.String"/>.</exception>
        /// <remarks>
        /// This method is an O(1) operation.
        /// </remarks>


        public bool Contains(string key)
        {
            // Contains and ContainsKey give the same answer; both check keys only.
            return _innerHash.Contains(key);
        }
        
        
        bool IDictionary.Contains(object key)
        {
            return Contains((string)key);
        }
        
        
        /// <summary>
        /// Determines whether the <see cref="BPD_MeasurePointCollection"/> contains a specific key.
        /// </summary>
        /// <param name="key">The key to locate in the <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <value>
        /// <c>true</c> if the <see cref="BPD_MeasurePointCollection"/> contains an element with the specified key;
        /// otherwise, <c>false</c>.
        /// </value><exception cref="ArgumentNullException">key is a null reference.</exception><exception cref="InvalidCastException">key is not of type <see cref="System.String"/>.</exception>
        /// <remarks>
        /// This method is an O(1) operation.
        /// </remarks>
        public bool ContainsKey(string key)
        {
            return _innerHash.ContainsKey(key);
        }
        
        /// <summary>
        /// Determines whether the <see cref="BPD_MeasurePointCollection"/> contains a specific value.
        /// </summary>
        /// <param name="value">The value to locate in the <see cref="BPD_MeasurePointCollection"/>.  It can be a null reference.</param>
        /// <value>
        /// <c>true</c> if the <see cref="BPD_MeasurePointCollection"/> contains an element with the specified value;
        /// otherwise, <c>false</c>.
        /// </value><exception cref="InvalidCastException">value is not of type <see cref="BPD_MeasurePoint"/>.</exception>
        /// <remarks>
        /// <para>
        /// A null reference (Nothing in Visual Basic) can be used as a value.
        /// </para>
        /// <para>
        /// This method is an O(n) operation.
        /// </para>
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "value", Justification = "The key string is provided by an external system, this is out of our control.")]
        public bool ContainsValue(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint value)
        {
            // Linear scan over all values.
            return _innerHash.ContainsValue(value);
        }
        
        
        /// <summary>
        /// Copies the <see cref="BPD_MeasurePointCollection"/> elements to a one-dimensional <see cref="Array"/> instance at the specified index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the values copied from <see cref="BPD_MeasurePointCollection"/>.</param>
        /// <param name="arrayIndex">The index in <paramref name="array"/> where the copying begins.</param>
        /// <remarks>
        /// This method is an O(n) operation, where n is <see cref="Count"/>.
        /// </remarks>
        public void CopyTo(stringBPD_MeasurePointEntry[] array, int arrayIndex)
        {
            // No bounds checks on the typed overload; a short array throws
            // IndexOutOfRangeException part way through with some slots already written.
            foreach (DictionaryEntry entry in _innerHash)
            {
                // Each DictionaryEntry goes through the implicit conversion to the typed pair.
                array[arrayIndex++] = entry;
            }
        }
        
        void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
        {
            this.CheckTargetArray(array, arrayIndex);
            // The array must really be a pair array, or the cast throws after the checks pass.
            this.CopyTo((stringBPD_MeasurePointEntry[])array, arrayIndex);
        }
        
        
        /// <summary>
        /// Returns an enumerator that can iterate through the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="IstringBPD_MeasurePointEnumerator"/> for the entire <see cref="BPD_MeasurePointCollection"/>.
        /// </returns>
        /// <remarks>
        /// The enumerator is implemented in a way that allows for multiple enumerators to enumerate the collection
        /// concurrently (without changing the underlying collection).  This obviously does not apply if 
        /// the underlying collection is modified between calling successive enumerators.
        /// </remarks>
        public IstringBPD_MeasurePointEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        
        
        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            // The cast works because the enumerator also implements IDictionaryEnumerator.
            return (IDictionaryEnumerator)GetEnumerator();
        }
        

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)GetEnumerator();
        }
        
        
        /// <summary>
        /// Removes the element with the specified key from the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <param name="key">The key of the element to remove.</param><exception cref="ArgumentNullException">key is a null reference.</exception><exception cref="InvalidCastException">key is not of type <see cref="System.String"/>.</exception>
        /// <remarks>
        /// If an element with the same key does not exist in the <see cref="BPD_MeasurePointCollection"/>, calling
        /// this method has no effect.
        /// <para>This method is an O(1) operation.</para>
        /// </remarks>
        public void Remove(string key)
        {
            // Removing a missing key does nothing.
            _innerHash.Remove(key);
        }
        
        void IDictionary.Remove(object key)
        {
            this.Remove((string)key);
        }
        
        /// <summary>
        /// Returns a synchronized (thread-safe) wrapper for the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <param name="dictionary">The <see cref="BPD_MeasurePointCollection"/> to synchronize.</param>
        /// <returns>
        /// A synchronized (thread-safe) wrapper for the <see cref="BPD_MeasurePointCollection"/>.
        /// </returns>
        /// <remarks>
        /// <para>This method is an O(1) operation.</para>
        /// </remarks><exception cref="ArgumentNullException">
        /// dictionary is a null reference (Nothing in Visual Basic).</exception>
        public static BPD_MeasurePointCollection Synchronized(BPD_MeasurePointCollection dictionary)
        {


            if (dictionary == null)
            {
                throw new System.ArgumentNullException(nameof(dictionary));
            }

            // The wrapper and the original share one table, so changes through either show in
            // both, and it locks around writes.
            BPD_MeasurePointCollection newColl = new BPD_MeasurePointCollection(Tag.Default);
            newColl._innerHash = System.Collections.Hashtable.Synchronized(dictionary._innerHash);
            return newColl;
        }
  
        /// <summary>
        /// Checks the array before copying: not null, one rank, start index in range, and room for
        /// every entry. With 5 entries, an array of length 8 takes start index 3 at most.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException(nameof(array));
            }
            if (array.Rank > 1)
            {
                throw new ArgumentException("Argument cannot be multidimensional.", nameof(array));
            }
            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            }
            // An empty collection fits an empty array or an index at the end, since nothing is
            // copied.
            if (arrayIndex > array.Length)
            {
                throw new System.ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
            }
            if (_innerHash.Count > array.Length - arrayIndex)
            {
                throw new ArgumentException("Argument section must be large enough for collection.", nameof(array));
            }
        }
        

        
        #endregion Methods

        #region Nested Types

        #region Enumerator
        /// <summary>
        /// Represents an enumerator (which also supports keyed access to values) that can iterate through the
        /// <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <remarks>
        /// The enumerator is implemented in a way that allows for multiple enumerators to enumerate the collection
        /// concurrently (without changing the underlying collection).  This obviously does not apply if 
        /// the underlying collection is modified between calling successive enumerators.
        /// </remarks>
        private sealed class Enumerator
          : IstringBPD_MeasurePointEnumerator, IDictionaryEnumerator, IEnumerator
        {
            #region Instance Fields
        
            private readonly IDictionaryEnumerator _innerEnumerator;
        
            #endregion Instance Fields
        
            #region Constructorobjects
        
            /// <summary>
            /// Initializes a new instance of the <see cref="Enumerator"/> class using the specified strongly-typed collection.
            /// </summary>
            /// <param name="dictionary">The <see cref="BPD_MeasurePointCollection"/> whose elements will be enumerated.</param>
            internal Enumerator(BPD_MeasurePointCollection dictionary)
            {
                // Wraps the Hashtable enumerator, so changing the table during a walk makes the
                // next MoveNext throw.
                _innerEnumerator = (IDictionaryEnumerator)(dictionary._innerHash.GetEnumerator());
            }
        
            #endregion Constructorobjects
        
            #region Properties
        
            public stringBPD_MeasurePointEntry Current
            {
                get
                {
                    // Current and Entry build a fresh pair each time; changing it does not touch
                    // the table.
                    return (new stringBPD_MeasurePointEntry(this.Key, this.Value));
                }
            }
            
            object 
              IEnumerator.Current
            {
                get
                {
                    // The untyped Current gives the raw DictionaryEntry, not the typed pair.
                    return (_innerEnumerator.Current);
                }
            }
            
            /// <summary>
            /// Gets both the key and the value of the current element in the 
            ///   <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// A <see cref="stringBPD_MeasurePointEntry"/> containing both the key and the value of the current
            /// element in the <see cref="BPD_MeasurePointCollection"/>.
            /// </value>
            public stringBPD_MeasurePointEntry Entry
            {
                get
                {
                    return (new stringBPD_MeasurePointEntry(this.Key, this.Value));
                }
            }
            
            DictionaryEntry IDictionaryEnumerator.Entry
            {
                get
                {
                    return _innerEnumerator.Entry;
                }
            }
           
            public string Key
            {
                get
                {
                    return (string)(_innerEnumerator.Key);
                }
            }
            
            object IDictionaryEnumerator.Key
            {
                get
                {
                    return _innerEnumerator.Key;
                }
            }
        
            /// <summary>
            /// Gets the value of the current element in the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// The value of the current element in the <see cref="BPD_MeasurePointCollection"/>.
            /// </value>
            [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "The type refers to a collection of all objects related to BPD_MeasurePoint, which is usually an index.")]
            public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint Value
            {
                get
                {
                    return ((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint)(_innerEnumerator.Value));
                }
            }
            
            object IDictionaryEnumerator.Value
            {
                get
                {
                    return _innerEnumerator.Value;
                }
            }
            
            #endregion Properties
        
            #region Methods

            /// <summary>
            /// Advances the enumerator to the next element of the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// true if the enumerator was successfully advanced to the next element; false if the enumerator has reached the end
            /// of the <see cref="BPD_MeasurePointCollection"/>.
            /// </value>
            /// <exception cref="InvalidOperationException">
            /// The collection was modified after the enumerator was created.
            /// </exception>
            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }
        
            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the 
            ///   <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <exception cref="InvalidOperationException">
            /// The collection was modified after the enumerator was created.
            /// </exception>
            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        
            #endregion Methods
        }

        #endregion Enumerator

        #region KeyEnumerator
        /// <summary>
        /// Represents an enumerator (which does not support keyed access to values) that can iterate through the keys of
        /// the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <remarks>
        /// The enumerator is implemented in a way that allows for multiple enumerators to enumerate the collection
        /// concurrently (without changing the underlying collection).  This obviously does not apply if 
        /// the underlying collection is modified between calling successive enumerators.
        /// </remarks>
        [Serializable]
        private sealed class KeyEnumerator
          : IstringEnumerator, IEnumerator
        {
            #region Instance Fields
        
            private readonly IEnumerator _innerEnumerator;
        
            #endregion Instance Fields
        
            #region Constructorobjects
        
            /// <summary>
            /// Initializes a new instance of the <see cref="KeyEnumerator"/> class using the specified strongly-typed 
            /// collection.
            /// </summary>
            /// <param name="dictionary">The <see cref="BPD_MeasurePointCollection"/> whose keys will be enumerated.</param>
            internal KeyEnumerator(BPD_MeasurePointCollection dictionary)
            {
                // Walks the table's key collection directly; same order as the values, as long as
                // the table is unchanged.
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }
        
            #endregion Constructorobjects
        
            #region Properties
        
            /// <summary>
            /// Gets the key of the current element in the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// The key of the current element in the <see cref="BPD_MeasurePointCollection"/>.
            /// </value>
            [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "The type refers to a collection of all objects related to this class, which is always a string.")]
            public string Current
            {
                get
                {
                    return (string)(_innerEnumerator.Current);
                }
            }
            
            object 
              IEnumerator.Current
            {
                get
                {
                    return (_innerEnumerator.Current);
                }
            }
            
            #endregion Properties
        
            #region Methods

            /// <summary>
            /// Advances the enumerator to the next element of the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// true if the enumerator was successfully advanced to the next element; false if the enumerator has reached the end
            /// of the <see cref="BPD_MeasurePointCollection"/>.
            /// </value>
            /// <exception cref="InvalidOperationException">
            /// The collection was modified after the enumerator was created.
            /// </exception>
            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }
        
            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the 
            ///   <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <exception cref="InvalidOperationException">
            /// The collection was modified after the enumerator was created.
            /// </exception>
            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        
            #endregion Methods
        }

        #endregion KeyEnumerator

        #region KeyList
        /// <summary>
        /// Represents a collection containing the keys in the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <remarks>
        /// <para>The order of the keys in the <see cref="KeyList"/> is unspecified, but it is the same order as the 
        /// associated values in the <see cref="ValueList"/>.</para>
        /// </remarks>
        [Serializable]
        private sealed class KeyList
          : IstringCollection, ICollection, IEnumerable
        {
            #region Instance Fields
        
            /// <summary>
            /// Holds the live collection, so Count and enumeration follow later adds and removes.
            /// </summary>
            private BPD_MeasurePointCollection _dictionary;
        
            #endregion Instance Fields
        
            #region Constructorobjects
        
            /// <summary>
            /// Initializes a new instance of the <see cref="KeyList"/> class using the specified strongly-typed collection.
            /// </summary>
            /// <param name="dictionary">The <see cref="BPD_MeasurePointCollection"/> whose keys are to be retrieved.</param>
            internal KeyList(BPD_MeasurePointCollection dictionary)
            {
                _dictionary = dictionary;
            }
            
            #endregion Constructorobjects
        
            #region Properties
        
            /// <summary>
            /// Gets the number of elements contained in the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// The number of elements contained in the <see cref="BPD_MeasurePointCollection"/>.
            /// <para>Retrieving the value of this property is an O(1) operation.</para>
            /// </value>
            public int Count
            {
                get
                {
                    return _dictionary.Count;
                }
            }
            
            /// <summary>
            /// Gets whether the <see cref="BPD_MeasurePointCollection"/> is synchronized.
            /// </summary>
            /// <value>
            /// Even if the underlying collection, use its SyncRoot property. 
            /// If only the key list is synchronized, it is still possible to enumerate the collection while the underlying
            /// collection is modified, which would invalidate the enumerator. Synchronizing the <see cref="BPD_MeasurePointCollection"/>
            /// object sync-root is always the preferred method of synchronizing collections, since all satellite collections (Keys, Values),
            /// and the underlying collection itself, are all synchronized using the same sync-root object.
            /// <para>Retrieving the value of this property is an O(1) operation.</para></value>
            public bool IsSynchronized
            {
                get
                {
                    return _dictionary.IsSynchronized;
                }
            }
            
            /// <summary>
            /// Gets an object that can be used to synchronize access to the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// An object that can be used to synchronize access to the <see cref="BPD_MeasurePointCollection"/>.
            /// <para>Retrieving the value of this property is an O(1) operation.</para></value>
            public object SyncRoot
            {
                get
                {
                    return _dictionary.SyncRoot;
                }
            }
        
            #endregion Properties
        
            #region Methods

            /// <overloads>Copies the <see cref="BPD_MeasurePointCollection"/> elements to a one-dimensional <see cref="Array"/> 
            ///   instance at the specified index.</overloads>
            /// <summary>
            /// Copies the <see cref="BPD_MeasurePointCollection"/> elements to a one-dimensional <see cref="Array"/> instance 
            ///   strongly-typed array at the specified index. 
            /// </summary>
            /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the values copied 
            ///   from <see cref="BPD_MeasurePointCollection"/>.</param>
            /// <param name="arrayIndex">The index in <paramref name="array"/> where the copying begins.</param>
            /// <exception cref="ArgumentNullException">
            /// array is a null reference (Nothing in Visual Basic).</exception>
            /// <exception cref="ArgumentOutOfRangeException">
            /// index is less than zero.</exception>
            /// <exception cref="ArgumentException">
            /// array is multidimensional.
            /// <para>-or-</para>
            /// <para>index is equal to or greater than the length of array.</para>
            /// <para>-or-</para>
            /// <para>The number of elements in the source <see cref="BPD_MeasurePointCollection"/>
            ///  is greater than the available space from index to 
            ///   the end of the strongly-typed destination array.</para>
            /// </exception>
            /// <remarks>
            /// This method is an O(n) operation, where n is <see cref="Count"/>.
            /// </remarks>
            public void CopyTo(string[] array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // Walks the whole collection and keeps only the keys, in enumeration order.
                foreach(stringBPD_MeasurePointEntry entry in _dictionary)
                {
                    array[arrayIndex++] = entry.Key;
                }
            }
            
            void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // Bounds are checked twice; the typed overload checks again, which does no harm.
                this.CopyTo((string[])array, arrayIndex);
            }
            
            /// <summary>
            /// Returns an enumerator that can iterate through the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <returns>
            /// A <see cref="IstringEnumerator"/> for the entire <see cref="BPD_MeasurePointCollection"/>.
            /// </returns>
            /// <remarks>
            /// The enumerator is implemented in a way that allows for multiple enumerators to enumerate the collection
            /// concurrently (without changing the underlying collection).  This obviously does not apply if 
            /// the underlying collection is modified between calling successive enumerators.
            /// </remarks>
            public IstringEnumerator GetEnumerator()
            {
                return (new KeyEnumerator(_dictionary));
            }
        
            System.Collections.IEnumerator 
              IEnumerable.GetEnumerator()
            {
                return ((System.Collections.IEnumerator)(this.GetEnumerator()));
            }
        
            #endregion Methods
        }

        #endregion KeyList

        #region ValueList
        /// <summary>
        /// Represents a collection containing the values in the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <remarks>
        /// <para>The order of the values in the <see cref="ValueList"/> is unspecified, but it is the same order as the 
        /// associated keys in the <see cref="KeyList"/>.</para>
        /// </remarks>
        [Serializable]
        private sealed class ValueList
          : IBPD_MeasurePointCollection, ICollection, IEnumerable
        {
            #region Instance Fields
        
            private BPD_MeasurePointCollection _dictionary;
        
            #endregion Instance Fields
        
            #region Constructorobjects
        
            /// <summary>
            /// Initializes a new instance of the <see cref="ValueList"/> class using the specified strongly-typed collection.
            /// </summary>
            /// <param name="dictionary">The <see cref="BPD_MeasurePointCollection"/> whose values are to be retrieved.</param>
            internal ValueList(BPD_MeasurePointCollection dictionary)
            {
                _dictionary = dictionary;
            }
            
            #endregion Constructorobjects
        
            #region Properties
        
            /// <summary>
            /// Gets the number of elements contained in the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// The number of elements contained in the <see cref="BPD_MeasurePointCollection"/>.
            /// <para>Retrieving the value of this property is an O(1) operation.</para></value>
            public int Count
            {
                get
                {
                    return _dictionary.Count;
                }
            }
            
            /// <summary>
            /// Gets whether the <see cref="BPD_MeasurePointCollection"/> is synchronized.
            /// </summary>
            /// <value>
            /// Even if the underlying collection, use its SyncRoot property. 
            /// If only the key list is synchronized, it is still possible to enumerate the collection while the underlying
            /// collection is modified, which would invalidate the enumerator. Synchronizing the <see cref="BPD_MeasurePointCollection"/>
            /// object sync-root is always the preferred method of synchronizing collections, since all satellite collections (Keys, Values),
            /// and the underlying collection itself, are all synchronized using the same sync-root object.
            /// <para>Retrieving the value of this property is an O(1) operation.</para></value>
            public bool IsSynchronized
            {
                get
                {
                    return _dictionary.IsSynchronized;
                }
            }
            
            /// <summary>
            /// Gets an object that can be used to synchronize access to the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// An object that can be used to synchronize access to the <see cref="BPD_MeasurePointCollection"/>.
            /// <para>Retrieving the value of this property is an O(1) operation.</para></value>
            public object SyncRoot
            {
                get
                {
                    return _dictionary.SyncRoot;
                }
            }
        
            #endregion Properties
        
            #region Methods

            /// <overloads>Copies the <see cref="BPD_MeasurePointCollection"/> elements to a one-dimensional <see cref="Array"/>
            ///   instance at the specified index.</overloads>
            /// <summary>
            /// Copies the <see cref="BPD_MeasurePointCollection"/> elements to a one-dimensional <see cref="Array"/> instance 
            ///   strongly-typed array at the specified index. 
            /// </summary>
            /// <param name="array">The one-dimensional <see cref="Array"/> 
            ///   that is the destination of the values copied 
            ///   from <see cref="BPD_MeasurePointCollection"/>.</param>
            /// <param name="arrayIndex">The index in <paramref name="array"/> where the copying begins.</param>
            /// <exception cref="ArgumentNullException">
            /// array is a null reference (Nothing in Visual Basic).</exception><exception cref="ArgumentOutOfRangeException">
            /// index is less than zero.</exception><exception cref="ArgumentException">
            /// array is multidimensional.
            /// <para>-or-</para>
            /// <para>index is equal to or greater than the length of array.</para>
            /// <para>-or-</para>
            /// <para>The number of elements in the source <see cref="BPD_MeasurePointCollection"/> is greater 
            ///   than the available space from index to 
            ///   the end of the strongly-typed destination array.</para>
            /// </exception>
            /// <remarks>
            /// This method is an O(n) operation, where n is <see cref="Count"/>.
            /// </remarks>
            [SuppressMessage("Microsoft.Design", "CA1062:Validatearguments ofpublicmethods", Justification = "Argument validation is performed in thepublic class' CheckTargetArray function, there is no need to revalidate the parameters here.")]
            public void CopyTo(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint[] array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // Same order as KeyList.CopyTo, so keys and values copied from an unchanged table
                // line up by position.
                foreach(stringBPD_MeasurePointEntry entry in _dictionary)
                {
                    array[arrayIndex++] = entry.Value;
                }
            }
            
            void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint[])array, arrayIndex);
            }
            
            /// <summary>
            /// Returns an enumerator that can iterate through the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <returns>
            /// A <see cref="IBPD_MeasurePointEnumerator"/> for the entire <see cref="BPD_MeasurePointCollection"/>.
            /// </returns>
            /// <remarks>
            /// The enumerator is implemented in a way that allows for multiple enumerators to enumerate the collection
            /// concurrently (without changing the underlying collection).  This obviously does not apply if 
            /// the underlying collection is modified between calling successive enumerators.
            /// </remarks>
            public IBPD_MeasurePointEnumerator GetEnumerator()
            {
                return (new ValueEnumerator(_dictionary));
            }
        
            System.Collections.IEnumerator 
              IEnumerable.GetEnumerator()
            {
                return ((System.Collections.IEnumerator)(this.GetEnumerator()));
            }
        
            #endregion Methods
        }

        #endregion ValueList

        #region ValueEnumerator
        /// <summary>
        /// Represents an enumerator (which does not support keyed access to values) that can iterate through the values of
        /// the <see cref="BPD_MeasurePointCollection"/>.
        /// </summary>
        /// <remarks>
        /// The enumerator is implemented in a way that allows for multiple enumerators to enumerate the collection
        /// concurrently (without changing the underlying collection).  This obviously does not apply if 
        /// the underlying collection is modified between calling successive enumerators.
        /// </remarks>
        [Serializable]
        private sealed class ValueEnumerator
          : IBPD_MeasurePointEnumerator, IEnumerator
        {
            #region Instance Fields
        
            private readonly IEnumerator _innerEnumerator;
        
            #endregion Instance Fields
        
            #region Constructorobjects
        
            /// <summary>
            /// Initializes a new instance of the <see cref="ValueEnumerator"/> class using the specified strongly-typed 
            ///   collection.
            /// </summary>
            /// <param name="dictionary">The <see cref="BPD_MeasurePointCollection"/> whose values will be enumerated.</param>
            internal ValueEnumerator(BPD_MeasurePointCollection dictionary)
            {
                // Walks the table's value collection, in the same order as the keys.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }
        
            #endregion Constructorobjects
        
            #region Properties
        
            /// <summary>
            /// Gets the value of the current element in the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// The value of the current element in the <see cref="BPD_MeasurePointCollection"/>.
            /// </value>
            [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "The type refers to a collection of all objects related to BPD_MeasurePoint, which is usually an index.")]
            public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint Current
            {
                get
                {
                    return ((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint)(_innerEnumerator.Current));
                }
            }
            
            object 
              IEnumerator.Current
            {
                get
                {
                    return (_innerEnumerator.Current);
                }
            }
            
            #endregion Properties
        
            #region Methods

            /// <summary>
            /// Advances the enumerator to the next element of the <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <value>
            /// true if the enumerator was successfully advanced to the next element; false if the enumerator has reached the end
            /// of the <see cref="BPD_MeasurePointCollection"/>.
            /// </value>
            /// <exception cref="InvalidOperationException">
            /// The collection was modified after the enumerator was created.
            /// </exception>
            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }
        
            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the 
            ///   <see cref="BPD_MeasurePointCollection"/>.
            /// </summary>
            /// <exception cref="InvalidOperationException">
            /// The collection was modified after the enumerator was created.
            /// </exception>
            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        
            #endregion Methods
        }

        #endregion ValueEnumerator

        #region Tag
        /// <summary>
        /// Provides unique data-types for each of the available constructors. 
        /// </summary>
        /// <remarks>
        /// This enum is for internal use only, and is never exposed.
        /// </remarks>
        private enum Tag
        {
            /// <summary>
            /// The only member; its one job is to pick the private constructor.
            /// </summary>
            Default = 0
        }
        #endregion Tag
        #endregion Nested Types
    }
}
