/*
 * Wraps a non-generic Hashtable so that BP_Activity objects can be stored and looked up by string
 * key through typed members, while also being usable as a plain IDictionary and ICollection. Every
 * public operation passes straight to the shared _innerHash field. The object-typed interface
 * members cast their arguments to string or BP_Activity and then call the typed members. Keys and
 * Values hand out live views that read the same table, and the nested enumerators wrap the
 * Hashtable's own enumerators and cast each item. The struct pairs a key with its activity so that
 * typed enumeration and array copies can move both together.
 */
using System;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections {
	/// <summary>
	/// Typed key/value pair used by the typed enumerator and CopyTo, and converted to and from
	/// DictionaryEntry.
	/// </summary>
	[Serializable] public struct stringBP_ActivityEntry {
		string          _key;
		BP_Activity _value;

		public stringBP_ActivityEntry( string key, BP_Activity value ) {
			_key = key;
			_value = value;
		}

		public string             Key   { get { return _key;   } set { _key = value;   } }
		public BP_Activity Value { get { return _value; } set { _value = value; } }

		/// <summary>
		/// A null Key or Value in the entry leaves that field at its default of null. A non-null
		/// value of the wrong type makes the cast throw InvalidCastException.
		/// </summary>
		public static implicit operator stringBP_ActivityEntry( DictionaryEntry entry ) {
			stringBP_ActivityEntry pair = new stringBP_ActivityEntry();
			if( entry.Key   != null ) pair.Key   = (string         )entry.Key;
			if( entry.Value != null ) pair.Value = (BP_Activity)entry.Value;
			return pair;
		}

		public static implicit operator DictionaryEntry( stringBP_ActivityEntry pair ) {
			return new DictionaryEntry( pair.Key, pair.Value );
		}

	}

	/// <summary>
	/// Keys are strings and values are BP_Activity. The Hashtable's key rules apply: a null key is
	/// rejected, and a key appears at most once.
	/// </summary>
	[Serializable] public class BP_ActivityCollection : IstringBP_ActivityDictionary, ICollection, IDictionary, IEnumerable {
		Hashtable               _innerHash;
		/// <summary>
		/// Marker type that selects the private constructor below.
		/// </summary>
		private enum Tag { Default }

		/// <summary>
		/// Leaves _innerHash null, so Clone and Synchronized must assign their own table before the
		/// instance is used.
		/// </summary>
		private BP_ActivityCollection( Tag tag ) {}

		public BP_ActivityCollection() {
			_innerHash = new Hashtable();
		}

		public BP_ActivityCollection( IHashCodeProvider provider, IComparer comparer ) {
			_innerHash = new Hashtable( provider, comparer );
		}

		public BP_ActivityCollection( int capacity ) {
			_innerHash = new Hashtable( capacity );
		}

		public BP_ActivityCollection( int capacity, IHashCodeProvider provider, IComparer comparer ) {
			_innerHash = new Hashtable( capacity, provider, comparer );
		}

		public BP_ActivityCollection( int capacity, float loadFactor ) {
			_innerHash = new Hashtable( capacity, loadFactor );
		}

		public BP_ActivityCollection( int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer ) {
			_innerHash = new Hashtable( capacity, loadFactor, provider, comparer );
		}

		/// <summary>
		/// Copies the entries into a new Hashtable, so later adds or removes on either collection
		/// do not affect the other. The BP_Activity objects themselves are shared.
		/// </summary>
		public BP_ActivityCollection( BP_ActivityCollection dictionary ) {
			if( dictionary == null ) throw new ArgumentNullException( "dictionary" );
			_innerHash = new Hashtable( dictionary._innerHash );
		}

		public BP_ActivityCollection( IDictionary dictionary ) {
			_innerHash = new Hashtable( dictionary );
		}

		public BP_ActivityCollection( IDictionary dictionary, IHashCodeProvider provider, IComparer comparer ) {
			_innerHash = new Hashtable( dictionary, provider, comparer );
		}

		public BP_ActivityCollection( IDictionary dictionary, float loadFactor ) {
			_innerHash = new Hashtable( dictionary, loadFactor );
		}

		public BP_ActivityCollection( IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer ) {
			_innerHash = new Hashtable( dictionary, loadFactor, provider, comparer );
		}

		public int Count                          { get { return _innerHash.Count;                 } }
		public bool IsFixedSize                   { get { return _innerHash.IsFixedSize;           } }
		public bool IsReadOnly                    { get { return _innerHash.IsReadOnly;            } }
		public bool IsSynchronized                { get { return _innerHash.IsSynchronized;        } }
		
		
		/// <summary>
		/// The getter returns null for a missing key instead of throwing. The setter adds the key
		/// if it is missing and overwrites it if present.
		/// </summary>
		public BP_Activity this[ string key] {
			get { return (BP_Activity)_innerHash[ key]; }
			set { _innerHash[ key] = value; }
		}
		
		object IDictionary.this[ object key           ] {
			get { return this[(string         )key]; }
			set { this[(string         )key] = (BP_Activity)value; }
		}
			/// <summary>
			/// Created on first use and then reused. Because the view reads this collection on
			/// every call, it stays current after later changes.
			/// </summary>
			private KeyList _keyList;
		public IstringCollection             Keys         { get { if(_keyList == null) _keyList = new KeyList( this ); return _keyList; } }
		ICollection        IDictionary.Keys { get { return (ICollection)Keys; } }
		public object                        SyncRoot     { get { return _innerHash.SyncRoot;    } }
		private ValueList _valueList;
		public virtual IBP_ActivityCollection Values       { get { if(_valueList == null) _valueList = new ValueList( this ); return _valueList; } }
		ICollection      IDictionary.Values        { get { return (ICollection)Values;                     } }

		/// <summary>
		/// Unlike the indexer setter, this throws ArgumentException if the key is already present.
		/// </summary>
		public void Add( string key, BP_Activity value ) {
			_innerHash.Add( key, value );
		}

		void IDictionary.Add( object key, object value ) {
			Add( (string         )key, (BP_Activity)value );
		}

		public void Clear() {
			_innerHash.Clear();
		}

		/// <summary>
		/// Shallow copy. The clone gets its own Hashtable, but both hold references to the same
		/// BP_Activity objects.
		/// </summary>
		public object Clone() {
			BP_ActivityCollection clone = new BP_ActivityCollection( Tag.Default );
			clone._innerHash = (Hashtable)_innerHash.Clone();
			return clone;
		}

		/// <summary>
		/// Same result as ContainsKey, because Hashtable.Contains tests keys.
		/// </summary>
		public bool Contains( string key ) {
			return _innerHash.Contains( key );
		}

		bool IDictionary.Contains( object key ) {
			return Contains( (string         )key );
		}

		public bool ContainsKey( string key ) {
			return _innerHash.ContainsKey( key );
		}

		/// <summary>
		/// Scans every value and compares each one with Equals, so the cost grows with Count.
		/// </summary>
		public bool ContainsValue( BP_Activity value ) {
			return _innerHash.ContainsValue( value );
		}

		public void CopyTo( stringBP_ActivityEntry[] array, int arrayIndex ) {
			// Hashtable.CopyTo writes DictionaryEntry values, and the runtime does not apply the
			// implicit conversion to array stores, so each entry is converted here one by one.
			foreach( DictionaryEntry entry in _innerHash ) array[arrayIndex++] = entry;
		}

		/// <summary>
		/// Validates the target array first, then hands it to the typed overload, which needs a
		/// stringBP_ActivityEntry[] for the cast to succeed.
		/// </summary>
		void ICollection.CopyTo( Array array, int arrayIndex ) {
			CheckTargetArray( array, arrayIndex );
			CopyTo( (stringBP_ActivityEntry[])array, arrayIndex );
		}

		public IstringBP_ActivityEnumerator GetEnumerator() {
			return new Enumerator( this );
		}

		IDictionaryEnumerator IDictionary.GetEnumerator() {
			// The cast always works because Enumerator implements IDictionaryEnumerator.
			return (IDictionaryEnumerator)this.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return (IEnumerator)this.GetEnumerator();
		}

		/// <summary>
		/// Removing a key that is not present does nothing.
		/// </summary>
		public void Remove( string key ) {
			_innerHash.Remove( key );
		}

		void IDictionary.Remove( object key ) {
			Remove( (string         )key );
		}

		/// <summary>
		/// The returned collection wraps the same underlying table as the argument, so changes made
		/// through either one are seen by both. Writes through it are serialized by
		/// Hashtable.Synchronized.
		/// </summary>
		public static BP_ActivityCollection Synchronized( BP_ActivityCollection dictionary ) {
			if( dictionary == null ) throw new ArgumentNullException( "dictionary" );
			BP_ActivityCollection clone = new BP_ActivityCollection( Tag.Default );
			clone._innerHash = Hashtable.Synchronized( dictionary._innerHash );
			return clone;
		}

		/// <summary>
		/// Enumerates in the Hashtable's internal order, which is not insertion order. Because it
		/// wraps the Hashtable enumerator, changing the collection during enumeration makes later
		/// MoveNext calls throw.
		/// </summary>
		private sealed class Enumerator : IstringBP_ActivityEnumerator, IDictionaryEnumerator, IEnumerator {
			private readonly IDictionaryEnumerator _innerEnumerator;
			internal Enumerator( BP_ActivityCollection dictionary ) {
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}

			/// <summary>
			/// Builds a new pair from the current Key and Value each time it is read, so changing
			/// the returned struct does not change the collection.
			/// </summary>
			public stringBP_ActivityEntry Current                   { get { return new stringBP_ActivityEntry( Key, Value ); } }
			object                  IEnumerator.Current       { get { return _innerEnumerator.Current; } }
			public stringBP_ActivityEntry Entry               { get { return new stringBP_ActivityEntry( Key, Value ); } }
			DictionaryEntry         IDictionaryEnumerator.Entry { get { return _innerEnumerator.Entry;   } }
			public string           Key                       { get { return (String         )_innerEnumerator.Key;   } }
			object                  IDictionaryEnumerator.Key { get { return _innerEnumerator.Key;       } }
			public BP_Activity Value                     { get { return (BP_Activity)_innerEnumerator.Value; } }
			object                  IDictionaryEnumerator.Value { get { return _innerEnumerator.Value;   } }

			public bool MoveNext() { return _innerEnumerator.MoveNext(); }
			public void Reset()    { _innerEnumerator.Reset(); }
		}

		/// <summary>
		/// Key view returned by the Keys property. It holds no copy of its own, so its Count and
		/// contents follow the owning collection.
		/// </summary>
		[Serializable] private sealed class KeyList : IstringCollection, ICollection, IEnumerable {
			private BP_ActivityCollection _dictionary;
			internal KeyList( BP_ActivityCollection dictionary ) { _dictionary = dictionary; }

			public int           Count        { get { return _dictionary.Count;        } }
			public bool          IsSynchronized { get { return _dictionary.IsSynchronized; } }
			public object        SyncRoot     { get { return _dictionary.SyncRoot;     } }

			public void CopyTo( string[] array, int arrayIndex ) {
				_dictionary.CheckTargetArray( array, arrayIndex );
				// Takes the keys by enumerating the owner's typed pairs, so they come out in the
				// owner's enumeration order.
				foreach( stringBP_ActivityEntry entry in _dictionary ) array[arrayIndex++] = entry.Key;
			}

			void ICollection.CopyTo( Array array, int arrayIndex ) {
				_dictionary.CheckTargetArray( array, arrayIndex );
				this.CopyTo( (string[])array, arrayIndex );
			}

			public IstringEnumerator GetEnumerator() {
				return new KeyEnumerator( _dictionary );
			}

			IEnumerator IEnumerable.GetEnumerator() {
				return (IEnumerator)this.GetEnumerator();
			}
		}

		/// <summary>
		/// Walks the Hashtable's Keys collection directly and casts each key to string.
		/// </summary>
		[Serializable] private sealed class KeyEnumerator : IstringEnumerator, IEnumerator {
			private readonly IEnumerator _innerEnumerator;
			internal KeyEnumerator( BP_ActivityCollection dictionary ) {
				_innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
			}

			public string Current                   { get { return (String         )_innerEnumerator.Current; } }
			object        IEnumerator.Current { get { return _innerEnumerator.Current; } }

			public bool MoveNext() { return _innerEnumerator.MoveNext(); }
			public void Reset()    { _innerEnumerator.Reset(); }
		}

		/// <summary>
		/// Value view returned by the Values property. Like KeyList, it reads the owning collection
		/// live.
		/// </summary>
		[Serializable] private sealed class ValueList : IBP_ActivityCollection, ICollection, IEnumerable {
			private BP_ActivityCollection _dictionary;
			internal ValueList( BP_ActivityCollection dictionary ) { _dictionary = dictionary; }

			public int           Count        { get { return _dictionary.Count;        } }
			public bool          IsSynchronized { get { return _dictionary.IsSynchronized; } }
			public object        SyncRoot     { get { return _dictionary.SyncRoot;     } }

			public void CopyTo( BP_Activity[] array, int arrayIndex ) {
				_dictionary.CheckTargetArray( array, arrayIndex );
				foreach( stringBP_ActivityEntry entry in _dictionary ) array[arrayIndex++] = entry.Value;
			}

			void ICollection.CopyTo( Array array, int arrayIndex ) {
				_dictionary.CheckTargetArray( array, arrayIndex );
				this.CopyTo( (BP_Activity[])array, arrayIndex );
			}

			public IBP_ActivityEnumerator GetEnumerator() {
				return new ValueEnumerator( _dictionary );
			}

			IEnumerator IEnumerable.GetEnumerator() {
				return (IEnumerator)this.GetEnumerator();
			}
		}

		/// <summary>
		/// Walks the Hashtable's Values collection and casts each item to BP_Activity.
		/// </summary>
		[Serializable] private sealed class ValueEnumerator : IBP_ActivityEnumerator, IEnumerator {
			private readonly IEnumerator _innerEnumerator;
			internal ValueEnumerator( BP_ActivityCollection dictionary ) {
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}

			public BP_Activity Current                   { get { return (BP_Activity)_innerEnumerator.Current; } }
			object              IEnumerator.Current { get { return _innerEnumerator.Current; } }

			public bool MoveNext() { return _innerEnumerator.MoveNext(); }
			public void Reset()    { _innerEnumerator.Reset(); }
		}

		/// <summary>
		/// Checks the target array before any element is written, so a failed copy leaves the array
		/// untouched. Example: with Count 3 and an array of length 5, arrayIndex 2 leaves 3 free
		/// slots and passes, while arrayIndex 3 leaves only 2 free slots and throws.
		/// </summary>
		private void CheckTargetArray( Array array, int arrayIndex ) {
			if( array == null )                            throw new ArgumentNullException   ( "array" );
			if( array.Rank > 1 )                           throw new ArgumentException       ( "Argument cannot be multidimensional.", "array");
			if( arrayIndex < 0 )                           throw new ArgumentOutOfRangeException( "arrayIndex", arrayIndex, "Argument cannot be negative.");
			// arrayIndex equal to the array length is allowed here. It then passes the next check
			// only if the collection is empty.
			if( arrayIndex > array.Length )               throw new ArgumentException       ( "Argument cannot exceed array length.", "arrayIndex");
			if( _innerHash.Count > array.Length - arrayIndex ) throw new ArgumentException       ( "Argument section must be large enough for collection.", "array"              );
		}
	}
}
