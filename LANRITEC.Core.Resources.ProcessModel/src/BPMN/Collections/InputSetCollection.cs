/*
 * Maps string keys to InputSet values, keeping every entry in one non-generic Hashtable and
 * casting on the way in and out. The IDictionary members cast their object arguments to string and
 * InputSet and pass them to the typed members, so an argument of another type fails with an
 * InvalidCastException. Enumeration walks the hashtable's own enumerator, and stringInputSetEntry
 * turns each DictionaryEntry into a typed pair. Keys and Values are views created on first use
 * that read through to the same hashtable. Synchronized and Clone build an instance through the
 * private constructor and then assign it a wrapped or copied hashtable.
 */
using System;
using System.Collections;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	#region stringInputSetEntry
	/// <summary>
	/// A typed key/value pair, used by enumeration and by CopyTo to hand out entries of the
	/// collection.
	/// </summary>
	[Serializable]
	public struct stringInputSetEntry
	{
		private string _key;
		private InputSet _value;

		public stringInputSetEntry(string key, InputSet value)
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

		public InputSet Value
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
		/// A null key or value in the source entry is skipped, so that field keeps its default. A
		/// non-null object of the wrong type throws InvalidCastException. The foreach in CopyTo
		/// depends on this conversion.
		/// </summary>
		public static implicit operator stringInputSetEntry( DictionaryEntry entry )
		{
			stringInputSetEntry inputSetEntry;
			inputSetEntry = new stringInputSetEntry();
			if ( entry.Key != null )
				inputSetEntry.Key = (string)(entry.Key);

			if ( entry.Value != null )
				inputSetEntry.Value = (InputSet)(entry.Value);

			return inputSetEntry;
		}

		public static implicit operator DictionaryEntry( stringInputSetEntry pair )
		{
			return new DictionaryEntry( pair.Key, pair.Value );
		}
	}
	#endregion

	#region stringInputSetCollection

	[Serializable]
	public class InputSetCollection : IstringInputSetDictionary, IstringInputSetCollection, IDictionary, ICollection, IEnumerable, ICloneable
	{	
		#region Inner Hash
		/// <summary>
		/// Holds all of the collection's state. It stays null only in an instance made by the
		/// private constructor, until that instance's creator assigns it.
		/// </summary>
		private Hashtable _innerHash;
		#endregion

		#region Constructors

		/// <summary>
		/// Leaves _innerHash unset. Synchronized and Clone call it and must assign the hashtable
		/// right away, or every later member throws NullReferenceException.
		/// </summary>
		private InputSetCollection( Tag tag )
		{
		}


		public InputSetCollection()
		{
			_innerHash = new Hashtable();
		}

		/// <summary>
		/// The provider and comparer decide how keys are hashed and compared, in place of string's
		/// own GetHashCode and Equals.
		/// </summary>
		public InputSetCollection( IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( provider, comparer );
		}

		public InputSetCollection( int capacity )
		{
			_innerHash = new Hashtable( capacity );
		}

		public InputSetCollection( int capacity, IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( capacity, provider, comparer );
		}

		public InputSetCollection( int capacity, float loadFactor )
		{
			_innerHash = new Hashtable( capacity, loadFactor );
		}

		public InputSetCollection( int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( capacity, loadFactor, provider, comparer );
		}

		/// <summary>
		/// Copies the entries into a new, separate hashtable, so adds or removes on one collection
		/// do not show in the other. The copy uses default hashing, not the source's provider and
		/// comparer.
		/// </summary>
		public InputSetCollection( InputSetCollection dictionary )
		{
			if ( dictionary == null )
				throw new ArgumentNullException( "dictionary" );

			_innerHash = new Hashtable((IDictionary)(dictionary._innerHash) );
		}

		/// <summary>
		/// Keys from the given dictionary are not checked to be strings here. A key of another type
		/// is accepted now and only fails later, when a typed enumerator casts it.
		/// </summary>
		public InputSetCollection( IDictionary dictionary )
		{
			_innerHash = new Hashtable( dictionary );
		}

		public InputSetCollection( IDictionary dictionary, IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( dictionary, provider, comparer );
		}

		public InputSetCollection( IDictionary dictionary, float loadFactor )
		{
			_innerHash = new Hashtable( dictionary, loadFactor );
		}

		public InputSetCollection( IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer )
		{
			_innerHash = new Hashtable( dictionary, loadFactor, provider, comparer );
		}
		#endregion

		/// <summary>
		/// These explicit members cast before forwarding. A wrongly typed key or value throws
		/// InvalidCastException before the hashtable is touched.
		/// </summary>
		void IDictionary.Add( object key, object value )
		{
			Add( (string)key, (InputSet)value );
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
				this[(string)key] = (InputSet)value;
			}
		}

		#region IstringInputSetDictionary Specific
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

		/// <summary>
		/// A missing key makes the hashtable return null instead of throwing. The setter adds or
		/// replaces, whereas Add throws on an existing key.
		/// </summary>
		public InputSet this[string key]
		{
			get
			{
				return (InputSet)(_innerHash[(object)key]);
			}
			set
			{
				_innerHash[(object)key] = (InputSet)value;
			}
		}

		/// <summary>
		/// Builds one KeyList on first access and reuses it after that. The view reads the live
		/// hashtable, so it reflects later changes.
		/// </summary>
		public IstringCollection Keys
		{
			get
			{
				if ( _keyList == null )
					_keyList = new KeyList( this );
				return _keyList;
			}
		}

		public virtual IInputSetCollection Values
		{
			get
			{
				if ( _valueList == null )
					_valueList = new ValueList( this );
				return _valueList;
			}
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException for a key that is already present and
		/// ArgumentNullException for a null key.
		/// </summary>
		public void Add( string key, InputSet value )
		{
			_innerHash.Add( (object)key, (InputSet)value );
		}

		public void Clear()
		{
			_innerHash.Clear();
		}

		/// <summary>
		/// On a Hashtable, Contains and ContainsKey behave the same.
		/// </summary>
		public bool Contains( string key )
		{
			return _innerHash.Contains( (object)key );
		}

		public bool ContainsKey( string key )
		{
			return _innerHash.ContainsKey( (object)key );
		}

		/// <summary>
		/// Scans every value with Equals, so the cost grows with Count.
		/// </summary>
		public bool ContainsValue( InputSet value )
		{
			return _innerHash.ContainsValue( (object)value );
		}
   
		/// <summary>
		/// Returns a fresh enumerator on each call. If the collection changes during enumeration,
		/// the hashtable enumerator throws InvalidOperationException on its next MoveNext.
		/// </summary>
		public IstringInputSetEnumerator GetEnumerator()
		{
			return new Enumerator( this );
		}

		public void Remove( string key )
		{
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
		/// The wrapper shares the same underlying hashtable, so writes through either instance are
		/// seen by both. Only calls made through the wrapper are locked.
		/// </summary>
		public static InputSetCollection Synchronized( InputSetCollection dictionary )
		{
			if ( dictionary == null )
				throw new ArgumentNullException( "dictionary" );

			InputSetCollection sync = new InputSetCollection( Tag.Default );
			sync._innerHash = Hashtable.Synchronized( dictionary._innerHash );

			return sync;
		}
		#endregion

		/// <summary>
		/// The entries are copied into a new hashtable, but the InputSet values themselves are not
		/// cloned.
		/// </summary>
		public object Clone()
		{
			InputSetCollection clone = new InputSetCollection( Tag.Default );
			clone._innerHash = (Hashtable)(_innerHash.Clone());
			return clone;
		}

		#region ICollection implementation Specific
		/// <summary>
		/// After the checks, the array is cast to stringInputSetEntry[]. An array of any other
		/// element type throws InvalidCastException.
		/// </summary>
		void ICollection.CopyTo( Array array, int arrayIndex )
		{
			CheckTargetArray( array, arrayIndex );

			CopyTo( (stringInputSetEntry[])array, arrayIndex );
		}
		
		/// <summary>
		/// Does no bounds checks of its own. A too short array throws IndexOutOfRangeException
		/// partway through, and the slots already written stay written.
		/// </summary>
		public void CopyTo( stringInputSetEntry[] array, int arrayIndex )
		{
			foreach ( DictionaryEntry entry in _innerHash )
				array[arrayIndex++] = entry;
		}
	
		/// <summary>
		/// Example: 3 entries fit a 5-element array from index 2 (3 ≤ 5 − 2) but not from index 3.
		/// An empty collection also fits an empty array at index 0.
		/// </summary>
		private void CheckTargetArray( Array array, int arrayIndex )
		{
			// The checks run in this order, so the first failing one decides the exception. An
			// arrayIndex equal to array.Length passes, which lets an empty collection copy to the
			// end.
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
		/// The typed Current and Entry build a new pair from Key and Value on each call. The
		/// untyped members return the hashtable's DictionaryEntry unchanged.
		/// </summary>
		private sealed class Enumerator : IstringInputSetEnumerator, IDictionaryEnumerator, IEnumerator
		{
			private readonly IDictionaryEnumerator _innerEnumerator;

			internal Enumerator( InputSetCollection dictionary )
			{
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}

			/// <summary>
			/// Before the first MoveNext, or after MoveNext returns false, the inner enumerator
			/// throws InvalidOperationException.
			/// </summary>
			public stringInputSetEntry Current
			{
				get
				{
					return new stringInputSetEntry( Key, Value );
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return _innerEnumerator.Current;
				}
			}

			public stringInputSetEntry Entry
			{
				get
				{
					return new stringInputSetEntry( Key, Value );
				}
			}

			DictionaryEntry IDictionaryEnumerator.Entry
			{
				get
				{
					return _innerEnumerator.Entry;
				}
			}

			/// <summary>
			/// A key that is not a string, which the IDictionary constructors let in, throws
			/// InvalidCastException here.
			/// </summary>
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

			public InputSet Value
			{
				get
				{
					return (InputSet)(_innerEnumerator.Value);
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
	
		/// <summary>
		/// Keeps only a reference to the owning collection, so Count, SyncRoot and the contents
		/// always match it.
		/// </summary>
		[Serializable]
		private sealed class KeyList : IstringCollection, ICollection, IEnumerable
		{
			private InputSetCollection _dictionary;
    
			internal KeyList( InputSetCollection dictionary )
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

			/// <summary>
			/// Checks space against the owner's Count, then writes the keys in the hashtable's
			/// enumeration order.
			/// </summary>
			public void CopyTo(string[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray( array, arrayIndex );

				foreach ( stringInputSetEntry pair in _dictionary )
					array[arrayIndex++] = pair.Key;
			}
    
			/// <summary>
			/// The cast to string[] follows the check. An array of another element type throws
			/// InvalidCastException.
			/// </summary>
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

		/// <summary>
		/// Walks the hashtable's Keys collection directly, without building entry pairs.
		/// </summary>
		[Serializable]
		private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal KeyEnumerator( InputSetCollection dictionary )
			{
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

		/// <summary>
		/// A live view of the values that works like KeyList and uses the same checks.
		/// </summary>
		[Serializable]
		private sealed class ValueList : IInputSetCollection, ICollection, IEnumerable
		{
			private InputSetCollection _dictionary;
    
			internal ValueList(InputSetCollection dictionary)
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

			/// <summary>
			/// The values come out in the same order as the keys from KeyList.CopyTo for an
			/// unchanged collection, because both walk the same hashtable.
			/// </summary>
			public void CopyTo( InputSet[] array, int arrayIndex )
			{
				_dictionary.CheckTargetArray( array, arrayIndex );

				foreach ( stringInputSetEntry pair in _dictionary )
					array[arrayIndex++] = pair.Value;
			}
    
			void ICollection.CopyTo( Array array, int arrayIndex )
			{
				_dictionary.CheckTargetArray( array, arrayIndex );

				CopyTo( (InputSet[])array, arrayIndex );
			}

			public IInputSetEnumerator GetEnumerator()
			{
				return new ValueEnumerator( _dictionary );
			}
    
			IEnumerator IEnumerable.GetEnumerator()
			{
				return (IEnumerator)GetEnumerator();
			}
		}

		[Serializable]
		private sealed class ValueEnumerator : IInputSetEnumerator, IEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal ValueEnumerator( InputSetCollection dictionary )
			{
				// Enumerates the hashtable's Values, casting each value to InputSet in Current.
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}

			public InputSet Current
			{
				get
				{
					return (InputSet)(_innerEnumerator.Current);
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
		/// Both stay null until Keys or Values is first read. Instances from Clone and Synchronized
		/// start with their own nulls, so their views wrap the new instance and not the original.
		/// </summary>
		private KeyList _keyList;
		private ValueList _valueList;
		#endregion

		/// it's just a dummy enum that's used by the private constructor to avoid
		/// ambiguity with the other constructors due to the args all defaulting to null
		private enum Tag
		{
			/// <summary>
			/// The only value of the enum, passed by Synchronized and Clone to pick the private
			/// constructor.
			/// </summary>
			Default
		}
	}
	#endregion
}
