/*
 * Stores BPD_Gateway objects by string key, with every member delegating to one private Hashtable
 * held in _innerHash. The strongly typed members are the main surface, and the explicit
 * IDictionary, ICollection and IEnumerable members cast their arguments and forward to them, so
 * both styles of use share the same table. Keys and Values return cached view objects that read
 * through the owning collection, so they stay current as entries change. The nested enumerators
 * each wrap an enumerator of the inner table. The key, value and untyped CopyTo methods check
 * their target with CheckTargetArray before writing.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    using System;
    using System.Collections;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

    /// <summary>
    /// String-keyed dictionary of BPD_Gateway over a non-generic Hashtable. The IDictionary
    /// members cast their arguments, so a non-string key or a non-BPD_Gateway value throws
    /// InvalidCastException instead of being stored.
    /// </summary>
    [Serializable]
    public class BPD_GateWayCollection : IstringBPD_GatewayDictionary, ICollection, IDictionary, IEnumerable
    {
        /// <summary>
        /// The single store of entries, which the views and all enumerators read from; every
        /// constructor except the private one assigns it.
        /// </summary>
        private Hashtable _innerHash;
        /// <summary>
        /// Created on first use of Keys or Values and kept, so repeated calls return the same view
        /// objects.
        /// </summary>
        private KeyList _keyList;
        private ValueList _valueList;

        /// <summary>
        /// Exists only to give the private constructor a signature distinct from the public
        /// parameterless one.
        /// </summary>
        private enum Tag
        {
            Default
        }

        /// <summary>
        /// Leaves _innerHash null. Clone and Synchronized call it and then assign the table
        /// themselves, so any caller must do the same before another member runs.
        /// </summary>
        private BPD_GateWayCollection( Tag tag )
        {
        }

        public BPD_GateWayCollection()
        {
            _innerHash = new Hashtable();
        }

        /// <summary>
        /// The provider and comparer decide key hashing and equality; a case-insensitive pair, for
        /// example, makes "A" and "a" the same key.
        /// </summary>
        public BPD_GateWayCollection( IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( provider, comparer );
        }

        public BPD_GateWayCollection( int capacity )
        {
            _innerHash = new Hashtable( capacity );
        }

        public BPD_GateWayCollection( int capacity, IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( capacity, provider, comparer );
        }

        /// <summary>
        /// Hashtable rejects a negative capacity, or a load factor outside 0.1 to 1.0, with
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BPD_GateWayCollection( int capacity, float loadFactor )
        {
            _innerHash = new Hashtable( capacity, loadFactor );
        }

        public BPD_GateWayCollection( int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( capacity, loadFactor, provider, comparer );
        }

        /// <summary>
        /// A source built with a custom provider and comparer loses them here, since the new table
        /// uses default key comparison; Clone keeps them.
        /// </summary>
        public BPD_GateWayCollection( BPD_GateWayCollection dictionary )
        {
            if ( dictionary == null )
            {
                throw new ArgumentNullException( "dictionary" );
            }

            // Copies the entries into a new table, but both collections hold the same BPD_Gateway
            // instances.
            _innerHash = new Hashtable( dictionary._innerHash );
        }

        /// <summary>
        /// The entries are copied without casting, so a key that is not a string, or a value that
        /// is not a BPD_Gateway, is stored and only fails later on typed access. A null dictionary
        /// is rejected by the Hashtable constructor.
        /// </summary>
        public BPD_GateWayCollection( IDictionary dictionary )
        {
            _innerHash = new Hashtable( dictionary );
        }

        public BPD_GateWayCollection( IDictionary dictionary, IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( dictionary, provider, comparer );
        }

        public BPD_GateWayCollection( IDictionary dictionary, float loadFactor )
        {
            _innerHash = new Hashtable( dictionary, loadFactor );
        }

        public BPD_GateWayCollection( IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( dictionary, loadFactor, provider, comparer );
        }

        public int Count
        {
            get { return _innerHash.Count; }
        }

        public bool IsFixedSize
        {
            get { return _innerHash.IsFixedSize; }
        }

        /// <summary>
        /// Both IsFixedSize and IsReadOnly are false for a table made here, including the
        /// synchronized wrapper; IsSynchronized is true only for a collection returned by
        /// Synchronized.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _innerHash.IsReadOnly; }
        }

        public bool IsSynchronized
        {
            get { return _innerHash.IsSynchronized; }
        }

        /// <summary>
        /// A missing key reads as null rather than throwing, and setting adds the key or replaces
        /// its entry. A null key throws ArgumentNullException from the Hashtable.
        /// </summary>
        public BPD_Gateway this[ string key ]
        {
            get { return ( BPD_Gateway ) _innerHash[ key ]; }
            set { _innerHash[ key ] = value; }
        }

        /// <summary>
        /// Casting null to string succeeds, so a null key gets past the cast and is rejected by the
        /// Hashtable instead.
        /// </summary>
        object IDictionary.this[ object key ]
        {
            get { return this[ ( string ) key ]; }
            set { this[ ( string ) key ] = ( BPD_Gateway ) value; }
        }

        /// <summary>
        /// Returns the same KeyList on every call. It holds no copy, so its Count and enumeration
        /// follow later adds and removes.
        /// </summary>
        public IstringCollection Keys
        {
            get
            {
                if ( _keyList == null )
                {
                    _keyList = new KeyList( this );
                }

                return _keyList;
            }
        }

        ICollection IDictionary.Keys
        {
            get { return ( ICollection ) Keys; }
        }

        public object SyncRoot
        {
            get { return _innerHash.SyncRoot; }
        }

        /// <summary>
        /// Virtual, unlike Keys. The cached ValueList, like KeyList, reads the live table.
        /// </summary>
        public virtual IBPD_GatewayCollection Values
        {
            get
            {
                if ( _valueList == null )
                {
                    _valueList = new ValueList( this );
                }

                return _valueList;
            }
        }

        ICollection IDictionary.Values
        {
            get { return ( ICollection ) Values; }
        }

        /// <summary>
        /// Unlike the indexer setter, Add throws ArgumentException when the key is already present
        /// instead of replacing the entry.
        /// </summary>
        public void Add( string key, BPD_Gateway value )
        {
            _innerHash.Add( key, value );
        }

        void IDictionary.Add( object key, object value )
        {
            Add( ( string ) key, ( BPD_Gateway ) value );
        }

        public void Clear()
        {
            _innerHash.Clear();
        }

        public object Clone()
        {
            // Shallow clone: a new table with the same keys and the same entry instances.
            BPD_GateWayCollection d = new BPD_GateWayCollection( Tag.Default );
            d._innerHash = ( Hashtable ) _innerHash.Clone();
            return d;
        }

        /// <summary>
        /// Contains and ContainsKey give the same answer, and both test keys only.
        /// </summary>
        public bool Contains( string key )
        {
            return _innerHash.Contains( key );
        }

        bool IDictionary.Contains( object key )
        {
            return Contains( ( string ) key );
        }

        public bool ContainsKey( string key )
        {
            return _innerHash.ContainsKey( key );
        }

        /// <summary>
        /// Scans every entry and compares with Equals, so the cost grows with Count; a null value
        /// matches entries stored as null.
        /// </summary>
        public bool ContainsValue( BPD_Gateway value )
        {
            return _innerHash.ContainsValue( value );
        }

        /// <summary>
        /// Writes entries in the table's enumeration order and relies on array indexing for bounds.
        /// Too short an array throws IndexOutOfRangeException partway, after the earlier slots are
        /// written. The untyped overload checks the range first.
        /// </summary>
        public void CopyTo( stringBPD_GatewayEntry[] array, int arrayIndex )
        {
            foreach ( stringBPD_GatewayEntry entry in this )
            {
                array[ arrayIndex++ ] = entry;
            }
        }

        /// <summary>
        /// After the range check, an array whose element type is not stringBPD_GatewayEntry throws
        /// InvalidCastException, so an object[] target is refused.
        /// </summary>
        void ICollection.CopyTo( Array array, int arrayIndex )
        {
            CheckTargetArray( array, arrayIndex );
            CopyTo( ( stringBPD_GatewayEntry[] ) array, arrayIndex );
        }

        /// <summary>
        /// Each call gives a fresh enumerator over the inner table. Changing the collection during
        /// enumeration makes the next MoveNext throw InvalidOperationException, as Hashtable
        /// enumerators do.
        /// </summary>
        public IstringBPD_GatewayEnumerator GetEnumerator()
        {
            return new Enumerator( this );
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return ( IDictionaryEnumerator ) GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ( IEnumerator ) GetEnumerator();
        }

        public void Remove( string key )
        {
            _innerHash.Remove( key );
        }

        void IDictionary.Remove( object key )
        {
            Remove( ( string ) key );
        }

        /// <summary>
        /// The result shares the source's table behind a locking wrapper, so changes made through
        /// either collection show in both. Only access through the returned collection is locked.
        /// Enumerating it still needs a lock on SyncRoot.
        /// </summary>
        public static BPD_GateWayCollection Synchronized( BPD_GateWayCollection dictionary )
        {
            if ( dictionary == null )
            {
                throw new ArgumentNullException( "dictionary" );
            }

            BPD_GateWayCollection d = new BPD_GateWayCollection( Tag.Default );
            d._innerHash = Hashtable.Synchronized( dictionary._innerHash );
            return d;
        }

        /// <summary>
        /// Example: Count 3, array length 5, arrayIndex 2 passes because 5 - 2 = 3, while
        /// arrayIndex 3 fails. An index equal to the length is accepted when there is nothing to
        /// copy, so an empty collection fits a zero-length array.
        /// </summary>
        private void CheckTargetArray( Array array, int arrayIndex )
        {
            if ( array == null )
            {
                throw new ArgumentNullException( "array" );
            }

            if ( array.Rank > 1 )
            {
                throw new ArgumentException( "Argument cannot be multidimensional.", "array" );
            }

            if ( arrayIndex < 0 )
            {
                throw new ArgumentOutOfRangeException( "arrayIndex", arrayIndex, "Argument cannot be negative." );
            }

            if ( arrayIndex > array.Length )
            {
                throw new ArgumentException( "Argument cannot be greater than array length.", "arrayIndex" );
            }

            if ( _innerHash.Count > ( array.Length - arrayIndex ) )
            {
                throw new ArgumentException( "Argument section must be large enough for collection.", "array" );
            }
        }

        /// <summary>
        /// Adapts the table's IDictionaryEnumerator: the typed members cast or wrap what it
        /// returns, and the untyped members pass it through unchanged.
        /// </summary>
        private sealed class Enumerator : IstringBPD_GatewayEnumerator, IDictionaryEnumerator, IEnumerator
        {
            private readonly IDictionaryEnumerator _innerEnumerator;

            internal Enumerator( BPD_GateWayCollection dictionary )
            {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            /// <summary>
            /// Builds a new entry on each read from the typed Key and Value, so a key that is not a
            /// string throws InvalidCastException here.
            /// </summary>
            public stringBPD_GatewayEntry Current
            {
                get { return new stringBPD_GatewayEntry( Key, Value ); }
            }

            object IEnumerator.Current
            {
                // The untyped Current yields the Hashtable's DictionaryEntry, so non-generic
                // foreach loops see DictionaryEntry, not stringBPD_GatewayEntry.
                get { return _innerEnumerator.Current; }
            }

            public stringBPD_GatewayEntry Entry
            {
                get { return new stringBPD_GatewayEntry( Key, Value ); }
            }

            DictionaryEntry IDictionaryEnumerator.Entry
            {
                get { return _innerEnumerator.Entry; }
            }

            public string Key
            {
                get { return ( string ) _innerEnumerator.Key; }
            }

            object IDictionaryEnumerator.Key
            {
                get { return _innerEnumerator.Key; }
            }

            public BPD_Gateway Value
            {
                get { return ( BPD_Gateway ) _innerEnumerator.Value; }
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
        /// Holds only a reference to its dictionary, and every member forwards to it.
        /// </summary>
        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable
        {
            private BPD_GateWayCollection _dictionary;

            internal KeyList( BPD_GateWayCollection dictionary )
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
            /// Checks the target against the dictionary's Count, then walks the dictionary's own
            /// enumerator and writes each key. For example, 2 keys copied into a length-4 array at
            /// index 2 fill slots 2 and 3.
            /// </summary>
            public void CopyTo( string[] array, int arrayIndex )
            {
                _dictionary.CheckTargetArray( array, arrayIndex );

                foreach ( stringBPD_GatewayEntry entry in _dictionary )
                {
                    array[ arrayIndex++ ] = entry.Key;
                }
            }

            /// <summary>
            /// The range is checked here and again in the typed overload. A target that is not
            /// string[] throws InvalidCastException after the check.
            /// </summary>
            void ICollection.CopyTo( Array array, int arrayIndex )
            {
                _dictionary.CheckTargetArray( array, arrayIndex );
                CopyTo( ( string[] ) array, arrayIndex );
            }

            public IstringEnumerator GetEnumerator()
            {
                return new KeyEnumerator( _dictionary );
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ( IEnumerator ) GetEnumerator();
            }
        }

        /// <summary>
        /// Walks the table's Keys collection directly, not its entries.
        /// </summary>
        [Serializable]
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator( BPD_GateWayCollection dictionary )
            {
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }

            public string Current
            {
                get { return ( string ) _innerEnumerator.Current; }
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
        private sealed class ValueList : IBPD_GatewayCollection, ICollection, IEnumerable
        {
            private BPD_GateWayCollection _dictionary;

            internal ValueList( BPD_GateWayCollection dictionary )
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
            /// Works like KeyList.CopyTo but writes values; a null stored value is written as null.
            /// </summary>
            public void CopyTo( BPD_Gateway[] array, int arrayIndex )
            {
                _dictionary.CheckTargetArray( array, arrayIndex );

                foreach ( stringBPD_GatewayEntry entry in _dictionary )
                {
                    array[ arrayIndex++ ] = entry.Value;
                }
            }

            void ICollection.CopyTo( Array array, int arrayIndex )
            {
                _dictionary.CheckTargetArray( array, arrayIndex );
                CopyTo( ( BPD_Gateway[] ) array, arrayIndex );
            }

            public IBPD_GatewayEnumerator GetEnumerator()
            {
                return new ValueEnumerator( _dictionary );
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ( IEnumerator ) GetEnumerator();
            }
        }

        [Serializable]
        private sealed class ValueEnumerator : IBPD_GatewayEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;
            internal ValueEnumerator( BPD_GateWayCollection dictionary )
            {
                // Walks the table's Values collection, which Hashtable enumerates in the same
                // order as its Keys.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public BPD_Gateway Current
            {
                get { return ( BPD_Gateway ) _innerEnumerator.Current; }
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
