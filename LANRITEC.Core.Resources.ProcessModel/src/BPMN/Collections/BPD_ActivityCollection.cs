/*
 * Stores business-process activities in a string-keyed dictionary backed by a single Hashtable,
 * casting values to BPD_Activity on the way out. The explicit IDictionary and ICollection members
 * cast their object arguments and forward to the typed members, so arguments of the wrong type
 * fail with InvalidCastException. Keys and Values return lazily created views that hold a
 * reference to this collection and read the hashtable on every call, so they follow later changes.
 * Clone and Synchronized build an empty shell through the private Tag constructor and then give it
 * a hashtable.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    using System;
    using System.Collections;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

    [Serializable]
    public class BPD_ActivityCollection : IstringBPD_ActivityDictionary, ICollection, IDictionary, IEnumerable
    {
        /// <summary>
        /// Holds every entry; the views and enumerators below read this field directly rather than
        /// copying it.
        /// </summary>
        private Hashtable _innerHash;
        /// <summary>
        /// Created on first use of Keys and then reused; because it reads through to the
        /// dictionary, one instance stays current after adds and removes.
        /// </summary>
        private KeyList _keyList;
        /// <summary>
        /// Cached the same way as _keyList, on first use of Values.
        /// </summary>
        private ValueList _valueList;

        /// <summary>
        /// Gives the private constructor a signature distinct from the public parameterless one.
        /// </summary>
        private enum Tag
        {
            Default
        }

        /// <summary>
        /// Leaves _innerHash null, so the caller must assign it before the instance is used; Clone
        /// and Synchronized do so at once.
        /// </summary>
        private BPD_ActivityCollection( Tag tag )
        {
        }

        public BPD_ActivityCollection()
        {
            _innerHash = new Hashtable();
        }

        /// <summary>
        /// Key hashing and equality follow the supplied provider and comparer instead of the string
        /// type's own.
        /// </summary>
        public BPD_ActivityCollection( IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( provider, comparer );
        }

        public BPD_ActivityCollection( int capacity )
        {
            _innerHash = new Hashtable( capacity );
        }

        public BPD_ActivityCollection( int capacity, IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( capacity, provider, comparer );
        }

        public BPD_ActivityCollection( int capacity, float loadFactor )
        {
            // Hashtable accepts a load factor from 0.1 to 1.0 and throws
            // ArgumentOutOfRangeException outside that range.
            _innerHash = new Hashtable( capacity, loadFactor );
        }

        public BPD_ActivityCollection( int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( capacity, loadFactor, provider, comparer );
        }

        public BPD_ActivityCollection( BPD_ActivityCollection dictionary )
        {
            if ( dictionary == null )
            {
                throw new ArgumentNullException( "dictionary" );
            }

            // Copies the entry references into a new table, so the activities themselves are
            // shared with the source; the source's hash provider and comparer are not carried
            // over.
            _innerHash = new Hashtable( dictionary._innerHash );
        }

        public BPD_ActivityCollection( IDictionary dictionary )
        {
            // Values are not type-checked here, so a non-activity value copied from an arbitrary
            // dictionary only fails when read through the typed indexer; a null dictionary makes
            // Hashtable throw ArgumentNullException.
            _innerHash = new Hashtable( dictionary );
        }

        public BPD_ActivityCollection( IDictionary dictionary, IHashCodeProvider provider, IComparer comparer )
        {
            _innerHash = new Hashtable( dictionary, provider, comparer );
        }

        public BPD_ActivityCollection( IDictionary dictionary, float loadFactor )
        {
            _innerHash = new Hashtable( dictionary, loadFactor );
        }

        public BPD_ActivityCollection( IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer )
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

        public bool IsReadOnly
        {
            get { return _innerHash.IsReadOnly; }
        }

        public bool IsSynchronized
        {
            get { return _innerHash.IsSynchronized; }
        }

        public BPD_Activity this[ string key ]
        {
            // A missing key yields null, since Hashtable returns null and casting null succeeds.
            get { return ( BPD_Activity ) _innerHash[ key ]; }
            // Adds the key if absent and replaces the value if present, unlike Add, which rejects
            // a duplicate key.
            set { _innerHash[ key ] = value; }
        }

        object IDictionary.this[ object key ]
        {
            // A key that is not a string throws InvalidCastException here before the hashtable is
            // consulted.
            get { return this[ ( string ) key ]; }
            set { this[ ( string ) key ] = ( BPD_Activity ) value; }
        }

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
            // The cast succeeds because KeyList also implements ICollection.
            get { return ( ICollection ) Keys; }
        }

        public object SyncRoot
        {
            get { return _innerHash.SyncRoot; }
        }

        /// <summary>
        /// Virtual, so a subclass can supply a different value view; the base version is cached in
        /// _valueList.
        /// </summary>
        public virtual IBPD_ActivityCollection Values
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

        public void Add( string key, BPD_Activity value )
        {
            // Hashtable throws ArgumentException when the key already exists and
            // ArgumentNullException for a null key.
            _innerHash.Add( key, value );
        }

        void IDictionary.Add( object key, object value )
        {
            Add( ( string ) key, ( BPD_Activity ) value );
        }

        public void Clear()
        {
            _innerHash.Clear();
        }

        public object Clone()
        {
            BPD_ActivityCollection d = new BPD_ActivityCollection( Tag.Default );
            // Shallow copy: both collections then share the same activity objects but add and
            // remove independently; the clone starts without cached views and creates them on
            // demand.
            d._innerHash = ( Hashtable ) _innerHash.Clone();
            return d;
        }

        public bool Contains( string key )
        {
            // On a Hashtable, Contains and ContainsKey perform the same test.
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

        public bool ContainsValue( BPD_Activity value )
        {
            // Scans every value and compares with Equals, so the cost grows with Count.
            return _innerHash.ContainsValue( value );
        }

        public void CopyTo( stringBPD_ActivityEntry[] array, int arrayIndex )
        {
            // Writes entries from arrayIndex upward in the hashtable's enumeration order, which is
            // not insertion order; this overload leaves bounds to array indexing, while the
            // ICollection overload validates first.
            foreach ( stringBPD_ActivityEntry entry in this )
            {
                array[ arrayIndex++ ] = entry;
            }
        }

        void ICollection.CopyTo( Array array, int arrayIndex )
        {
            // Validation runs before the cast, so a null or multidimensional array is reported as
            // such; an array of any other element type then throws InvalidCastException.
            CheckTargetArray( array, arrayIndex );
            CopyTo( ( stringBPD_ActivityEntry[] ) array, arrayIndex );
        }

        public IstringBPD_ActivityEnumerator GetEnumerator()
        {
            return new Enumerator( this );
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            // The cast works because Enumerator implements IDictionaryEnumerator.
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

        public static BPD_ActivityCollection Synchronized( BPD_ActivityCollection dictionary )
        {
            if ( dictionary == null )
            {
                throw new ArgumentNullException( "dictionary" );
            }

            BPD_ActivityCollection d = new BPD_ActivityCollection( Tag.Default );
            // The wrapper shares the original table, so changes made through either collection are
            // visible in both; only access through the wrapper takes its lock.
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

            // Compares against the whole Count, because every copy method writes one element per
            // entry.
            if ( _innerHash.Count > ( array.Length - arrayIndex ) )
            {
                throw new ArgumentException( "Argument section must be large enough for collection.", "array" );
            }
        }

        /// <summary>
        /// Adapts the hashtable's enumerator: the typed Current and Entry build a new
        /// stringBPD_ActivityEntry from Key and Value on each read, while the untyped Current and
        /// Entry pass through the hashtable's DictionaryEntry.
        /// </summary>
        private sealed class Enumerator : IstringBPD_ActivityEnumerator, IDictionaryEnumerator, IEnumerator
        {
            private readonly IDictionaryEnumerator _innerEnumerator;

            internal Enumerator( BPD_ActivityCollection dictionary )
            {
                // Taken when the enumerator is created, so adding or removing entries afterwards
                // makes the next MoveNext throw InvalidOperationException.
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            public stringBPD_ActivityEntry Current
            {
                // Reading before the first MoveNext or after the last one fails inside the
                // hashtable enumerator with InvalidOperationException.
                get { return new stringBPD_ActivityEntry( Key, Value ); }
            }

            object IEnumerator.Current
            {
                get { return _innerEnumerator.Current; }
            }

            public stringBPD_ActivityEntry Entry
            {
                get { return new stringBPD_ActivityEntry( Key, Value ); }
            }

            DictionaryEntry IDictionaryEnumerator.Entry
            {
                get { return _innerEnumerator.Entry; }
            }

            public string Key
            {
                // The cast succeeds for keys inserted through the typed members; keys copied in
                // from another dictionary are not checked.
                get { return ( string ) _innerEnumerator.Key; }
            }

            object IDictionaryEnumerator.Key
            {
                get { return _innerEnumerator.Key; }
            }

            public BPD_Activity Value
            {
                get { return ( BPD_Activity ) _innerEnumerator.Value; }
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
        /// Read-through view of the keys; it holds no data of its own, so Count and enumeration
        /// reflect the current dictionary.
        /// </summary>
        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable
        {
            private BPD_ActivityCollection _dictionary;

            internal KeyList( BPD_ActivityCollection dictionary )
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

            public void CopyTo( string[] array, int arrayIndex )
            {
                // Validated against the dictionary's Count, which equals the number of keys to
                // copy.
                _dictionary.CheckTargetArray( array, arrayIndex );

                foreach ( stringBPD_ActivityEntry entry in _dictionary )
                {
                    // Keys come out in the same order the entry enumerator visits them.
                    array[ arrayIndex++ ] = entry.Key;
                }
            }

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

        [Serializable]
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator( BPD_ActivityCollection dictionary )
            {
                // Walks the hashtable's own key collection rather than its entries, so Current is
                // the key object itself.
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

        /// <summary>
        /// Value counterpart of KeyList with the same read-through behaviour.
        /// </summary>
        [Serializable]
        private sealed class ValueList : IBPD_ActivityCollection, ICollection, IEnumerable
        {
            private BPD_ActivityCollection _dictionary;

            internal ValueList( BPD_ActivityCollection dictionary )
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

            public void CopyTo( BPD_Activity[] array, int arrayIndex )
            {
                _dictionary.CheckTargetArray( array, arrayIndex );

                foreach ( stringBPD_ActivityEntry entry in _dictionary )
                {
                    // A stored null value is copied as null.
                    array[ arrayIndex++ ] = entry.Value;
                }
            }

            void ICollection.CopyTo( Array array, int arrayIndex )
            {
                _dictionary.CheckTargetArray( array, arrayIndex );
                CopyTo( ( BPD_Activity[] ) array, arrayIndex );
            }

            public IBPD_ActivityEnumerator GetEnumerator()
            {
                return new ValueEnumerator( _dictionary );
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ( IEnumerator ) GetEnumerator();
            }
        }

        [Serializable]
        private sealed class ValueEnumerator : IBPD_ActivityEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;
            internal ValueEnumerator( BPD_ActivityCollection dictionary )
            {
                // Like KeyEnumerator, this is invalidated by any later change to the dictionary.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public BPD_Activity Current
            {
                get { return ( BPD_Activity ) _innerEnumerator.Current; }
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
