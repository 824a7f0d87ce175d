/*
 * Gives string keys and OutputSet values a typed dictionary by wrapping a single Hashtable, which
 * every public member reads or writes. Entries move in and out as DictionaryEntry values, and
 * stringOutputSetEntry converts them to typed pairs. The nested KeyList and ValueList are live
 * views. They hold a reference to the collection and read its table on each call, so nothing is
 * copied when they are created. Each enumerator wraps an enumerator of that same table, so its
 * order and its failure on change follow the Hashtable.
 */
using System;
using System.Collections;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	#region stringOutputSetEntry
	/// <summary>
	/// Typed key/value pair of OutputSetCollection. It converts implicitly to and from
	/// DictionaryEntry.
	/// </summary>
	[Serializable]
	public struct stringOutputSetEntry
	{
		private string _key;
		private OutputSet _value;

		public stringOutputSetEntry(string key, OutputSet value)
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

		public OutputSet Value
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
		/// A null Key or Value in the source entry is skipped, so the field keeps its default of
		/// null. A non-null key that is not a string, or a value that is not an OutputSet, throws
		/// InvalidCastException.
		/// </summary>
		public static implicit operator stringOutputSetEntry( DictionaryEntry entry )
		{
			stringOutputSetEntry inputSetEntry;
			inputSetEntry = new stringOutputSetEntry();
			if ( entry.Key != null )
				inputSetEntry.Key = (string)(entry.Key);

			if ( entry.Value != null )
				inputSetEntry.Value = (OutputSet)(entry.Value);

			return inputSetEntry;
		}

		public static implicit operator DictionaryEntry( stringOutputSetEntry pair )
		{
			return new DictionaryEntry( pair.Key, pair.Value );
		}
	}
	#endregion

	#region stringOutputSetCollection

	/// <summary>
	/// Typed wrapper over a Hashtable with string keys and OutputSet values. The Hashtable rules
	/// apply: a null key throws, Add throws on a duplicate key, and reading a missing key returns
	/// null.
	/// </summary>
	[Serializable]
	public class OutputSetCollection : IstringOutputSetDictionary, IstringOutputSetCollection, IDictionary, ICollection, IEnumerable, ICloneable
	{	
		#region Inner Hash
		/// <summary>
		/// This is the only storage. It is null only inside the private Tag constructor, until
		/// Synchronized or Clone assigns it.
		/// </summary>
		private Hashtable _innerHash;
		#endregion

		#region Constructors

		/// <summary>
		/// This leaves _innerHash null, so any caller must assign the field before the instance is
		/// used, as Synchronized and Clone do.
		/// </summary>
		private OutputSetCollection( Tag tag )
		{
		}


		public OutputSetCollection()
		{
			_innerHash = new Hashtable();
		}

		/// <summary>
		/// The provider and comparer decide when two keys are equal. A case-insensitive pair, for
		/// example, makes "A" and "a" one key.
		/// </summary>
		public OutputSetCollection( IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( provider, comparer );
		}

		public OutputSetCollection( int capacity )
		{
			_innerHash = new Hashtable( capacity );
		}

		public OutputSetCollection( int capacity, IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( capacity, provider, comparer );
		}

		/// <summary>
		/// Hashtable accepts a loadFactor only from 0.1 to 1.0 and throws
		/// ArgumentOutOfRangeException outside that range.
		/// </summary>
		public OutputSetCollection( int capacity, float loadFactor )
		{
			_innerHash = new Hashtable( capacity, loadFactor );
		}

		public OutputSetCollection( int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( capacity, loadFactor, provider, comparer );
		}

		/// <summary>
		/// Copies the entries only. The OutputSet objects are shared with the source dictionary.
		/// </summary>
		public OutputSetCollection( OutputSetCollection dictionary )
		{
			if ( dictionary == null )
				throw new ArgumentNullException( "dictionary" );

			_innerHash = new Hashtable((IDictionary)(dictionary._innerHash) );
		}

		/// <summary>
		/// Entries are copied without any type check here. A non-string key or non-OutputSet value
		/// only fails when a typed member later casts it.
		/// </summary>
		public OutputSetCollection( IDictionary dictionary )
		{
			_innerHash = new Hashtable( dictionary );
		}

		public OutputSetCollection( IDictionary dictionary, IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( dictionary, provider, comparer );
		}

		public OutputSetCollection( IDictionary dictionary, float loadFactor )
		{
			_innerHash = new Hashtable( dictionary, loadFactor );
		}

		public OutputSetCollection( IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( dictionary, loadFactor, provider, comparer );
		}
		#endregion

		/// <summary>
		/// The non-generic members cast their arguments. A key that is not a string, or a value
		/// that is not an OutputSet, throws InvalidCastException.
		/// </summary>
		void IDictionary.Add( object key, object value )
		{
			Add( (string)key, (OutputSet)value );
		}

		void IDictionary.Remove( object key )
		{
			Remove( (string)key );
		}

		bool IDictionary.Contains( object key )
		{
			return Contains( (string)key );
		}

		object IDictionary.this[object key]
		{
			get
			{
				return( this[(string)key] );
			}
			set
			{
				this[(string)key] = (OutputSet)value;
			}
		}

		#region IstringOutputSetDictionary Specific
		/// <summary>
		/// The cast succeeds because Enumerator implements both IstringOutputSetEnumerator and
		/// IDictionaryEnumerator.
		/// </summary>
		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return (IDictionaryEnumerator)GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator)GetEnumerator();
		}

		ICollection IDictionary.Keys
		{
			get
			{
				return (ICollection)Keys;
			}
		}

		ICollection IDictionary.Values
		{
			get
			{
				return (ICollection)Values;
			}
		}

		public OutputSet this[string key]
		{
			get
			{
				// A missing key gives null from the Hashtable, and casting null to OutputSet stays
				// null instead of throwing.
				return (OutputSet)(_innerHash[(object)key]);
			}
			set
			{
				// Unlike Add, the setter inserts a new key or overwrites an existing one without
				// throwing.
				_innerHash[(object)key] = (OutputSet)value;
			}
		}

		public IstringCollection Keys
		{
			get
			{
				// The view is created on first access and cached in _keyList. It reads through to
				// this collection, so later adds and removes show in it.
				if ( _keyList == null )
					_keyList = new KeyList( this );
				return _keyList;
			}
		}

		public virtual IOutputSetCollection Values
		{
			get
			{
				if ( _valueList == null )
					_valueList = new ValueList( this );
				return _valueList;
			}
		}

		public void Add( string key, OutputSet value )
		{
			// A key already present makes Hashtable.Add throw ArgumentException. Use the indexer
			// to replace a value.
			_innerHash.Add( (object)key, (OutputSet)value );
		}

		public void Clear()
		{
			_innerHash.Clear();
		}

		public bool Contains( string key )
		{
			return _innerHash.Contains( (object)key );
		}

		public bool ContainsKey( string key )
		{
			// This gives the same answer as Contains, since both ask the table whether the key
			// exists.
			return _innerHash.ContainsKey( (object)key );
		}

		public bool ContainsValue( OutputSet value )
		{
			// This scans every entry and compares with Equals, so its cost grows with Count. A
			// null value matches an entry whose value is null.
			return _innerHash.ContainsValue( (object)value );
		}
   
		public IstringOutputSetEnumerator GetEnumerator()
		{
			// Each call returns a fresh enumerator in the table's hash order, not insertion order.
			// Adding or removing entries while it runs makes its next MoveNext throw
			// InvalidOperationException.
			return new Enumerator( this );
		}

		public void Remove( string key )
		{
			// Removing a key that is not present changes nothing and does not throw.
			_innerHash.Remove( (object)key );
		}

		public int Count
		{
			get
			{
				return _innerHash.Count;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				// This is true only for a collection returned by Synchronized, because only that
				// path wraps the table with Hashtable.Synchronized.
				return _innerHash.IsSynchronized;
			}
		}
    
		public object SyncRoot
		{
			get
			{
				return _innerHash.SyncRoot;
			}
		}

		public bool IsFixedSize
		{
			get
			{
				return _innerHash.IsFixedSize;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return _innerHash.IsReadOnly;
			}
		}

		/// <summary>
		/// The result wraps the same table as the source, so entries written through either one are
		/// seen by both. Only calls made through the result take the table's lock for writes.
		/// </summary>
		public static OutputSetCollection Synchronized( OutputSetCollection dictionary )
		{
			if ( dictionary == null )
				throw new ArgumentNullException( "dictionary" );

			OutputSetCollection sync = new OutputSetCollection( Tag.Default );
			sync._innerHash = Hashtable.Synchronized( dictionary._innerHash );

			return sync;
		}
		#endregion

		/// <summary>
		/// Shallow copy: the keys and OutputSet values are shared with the original, and later adds
		/// or removes affect only one of the two.
		/// </summary>
		public object Clone()
		{
			OutputSetCollection clone = new OutputSetCollection( Tag.Default );
			clone._innerHash = (Hashtable)(_innerHash.Clone());
			return clone;
		}

		#region ICollection implementation Specific
		void ICollection.CopyTo( Array array, int arrayIndex )
		{
			CheckTargetArray( array, arrayIndex );

			CopyTo( (stringOutputSetEntry[])array, arrayIndex );
		}
		
		public void CopyTo( stringOutputSetEntry[] array, int arrayIndex )
		{
			// Each DictionaryEntry is converted to stringOutputSetEntry through the implicit
			// operator. Entries are written from arrayIndex upward in table order.
			foreach ( DictionaryEntry entry in _innerHash )
				array[arrayIndex++] = entry;
		}
	
		/// <summary>
		/// Example: 3 entries fit a 5-element array from index 2 (3 ≤ 5 − 2) but not from index 3.
		/// An empty collection also fits an empty array at index 0.
		/// </summary>
		private void CheckTargetArray( Array array, int arrayIndex )
		{
			// The checks run in a fixed order, so the first failing one names the argument. A null
			// array is reported before any index problem, and a negative index before any lack of
			// room.
			if ( array == null )
				throw new System.ArgumentNullException( "array" );
			else if ( array.Rank > 1 )
				throw new System.ArgumentException( "Argument cannot be multidimensional.", "array" );
			else if ( arrayIndex < 0 )
				throw new System.ArgumentOutOfRangeException( "arrayIndex", (object)arrayIndex, "Argument cannot be negative." );
			else if ( !( arrayIndex <= array.Length ) )
				throw new System.ArgumentException( "Argument cannot be greater than array length.", "arrayIndex" );
			else if ( _innerHash.Count > (array.Length - arrayIndex) )
				throw new System.ArgumentException( "Argument section must be large enough for collection.", "array" );
		}
		#endregion

		#region Special Object Implementations
		/// <summary>
		/// This adapts the table's IDictionaryEnumerator, so MoveNext and Reset keep Hashtable
		/// rules. Before the first MoveNext, or after it returns false, reading Key or Value
		/// throws.
		/// </summary>
		private sealed class Enumerator : IstringOutputSetEnumerator, IDictionaryEnumerator, IEnumerator
		{
			private readonly IDictionaryEnumerator _innerEnumerator;

			internal Enumerator( OutputSetCollection dictionary )
			{
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}

			public stringOutputSetEntry Current
			{
				get
				{
					// A new pair is built from Key and Value on each read, so changing the
					// returned struct does not change the dictionary.
					return new stringOutputSetEntry( Key, Value );
				}
			}

			object IEnumerator.Current
			{
				get
				{
					// Untyped callers receive the table's boxed DictionaryEntry here, not a
					// stringOutputSetEntry.
					return _innerEnumerator.Current;
				}
			}

			public stringOutputSetEntry Entry
			{
				get
				{
					return new stringOutputSetEntry( Key, Value );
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

			public OutputSet Value
			{
				get
				{
					return (OutputSet)(_innerEnumerator.Value);
				}
			}

			object IDictionaryEnumerator.Value
			{
				get
				{
					return _innerEnumerator.Value;
				}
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
		private sealed class KeyList : IstringCollection, ICollection, IEnumerable
		{
			/// <summary>
			/// This references the owning collection rather than a snapshot, so Count and
			/// enumeration always match its current contents.
			/// </summary>
			private OutputSetCollection _dictionary;
    
			internal KeyList( OutputSetCollection dictionary )
			{
				_dictionary = dictionary;
			}

			public int Count
			{
				get
				{
					return _dictionary.Count;
				}
			}

			public bool IsSynchronized
			{
				get
				{
					return _dictionary.IsSynchronized;
				}
			}

			public object SyncRoot
			{
				get
				{
					return _dictionary.SyncRoot;
				}
			}

			public void CopyTo(string[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray( array, arrayIndex );

				// The foreach uses the owner's typed enumerator, so keys come out in the same
				// order as the collection's CopyTo writes entries.
				foreach ( stringOutputSetEntry pair in _dictionary )
					array[arrayIndex++] = pair.Key;
			}
    
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray( array, arrayIndex );

				CopyTo( (string[])array, arrayIndex );
			}

			public IstringEnumerator GetEnumerator()
			{
				return new KeyEnumerator( _dictionary );
			}
    
			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator)GetEnumerator();
			}
		}

		[Serializable]
		private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal KeyEnumerator( OutputSetCollection dictionary )
			{
				// This enumerates the table's own key collection, so its order matches the entry
				// order of Enumerator.
				_innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
			}

			public string Current
			{
				get
				{
					return (string)(_innerEnumerator.Current);
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return _innerEnumerator.Current;
				}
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
		private sealed class ValueList : IOutputSetCollection, ICollection, IEnumerable
		{
			/// <summary>
			/// As in KeyList, this is a live reference to the owner, so values always reflect the
			/// current table.
			/// </summary>
			private OutputSetCollection _dictionary;
    
			internal ValueList(OutputSetCollection dictionary)
			{
				_dictionary = dictionary;
			}

			public int Count
			{
				get
				{
					return _dictionary.Count;
				}
			}

			public bool IsSynchronized
			{
				get
				{
					return _dictionary.IsSynchronized;
				}
			}

			public object SyncRoot
			{
				get
				{
					return _dictionary.SyncRoot;
				}
			}

			public void CopyTo( OutputSet[] array, int arrayIndex )
			{
				_dictionary.CheckTargetArray( array, arrayIndex );

				// Values are written in entry order. A null OutputSet is copied as null.
				foreach ( stringOutputSetEntry pair in _dictionary )
					array[arrayIndex++] = pair.Value;
			}
    
			void ICollection.CopyTo( Array array, int arrayIndex )
			{
				_dictionary.CheckTargetArray( array, arrayIndex );

				CopyTo( (OutputSet[])array, arrayIndex );
			}

			public IOutputSetEnumerator GetEnumerator()
			{
				return new ValueEnumerator( _dictionary );
			}
    
			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator)GetEnumerator();
			}
		}

		[Serializable]
		private sealed class ValueEnumerator : IOutputSetEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal ValueEnumerator( OutputSetCollection dictionary )
			{
				// This enumerates the table's value collection, so values come out in the same
				// order as the entries they belong to.
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}

			public OutputSet Current
			{
				get
				{
					return (OutputSet)(_innerEnumerator.Current);
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return _innerEnumerator.Current;
				}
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

		#region Private Variables
		/// <summary>
		/// These stay null until Keys or Values is first read, and are reused afterwards. Clone and
		/// Synchronized create new instances, so those start with these fields null and build their
		/// own views.
		/// </summary>
		private KeyList _keyList;
		private ValueList _valueList;
		#endregion

		/// it's just a dummy enum that's used by the private constructor to avoid
		/// ambiguity with the other constructors due to the args all defaulting to null
		private enum Tag
		{
			Default
		}
	}
	#endregion
}
