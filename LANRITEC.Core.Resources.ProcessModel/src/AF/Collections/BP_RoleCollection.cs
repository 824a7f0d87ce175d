/*
 * Maps string keys to BP_Role objects on top of one private Hashtable, forwarding every typed and
 * object-typed member to it. Keys and Values hand out views that are created on first use and read
 * back through the owning collection. The enumerators wrap the Hashtable's own enumerators and
 * cast keys and values to their typed forms. Clone and Synchronized build an empty shell with the
 * private constructor and then set its table. CheckTargetArray is shared by the collection's
 * untyped CopyTo and by the views' CopyTo methods.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	using System;
	using System.Collections;
	using System.Security.Permissions;


    /*
     * BPObjects.AF.AF_Objects.AF_Collections.cs
     * 
     * BPD_Class {stringBP_RoleEntry  BP_RoleCollection.
	 * 
	*/ 

	#region Types

	[Serializable]
	public struct stringBP_RoleEntry
	{
		/// <summary>
		/// Null in a default-constructed entry, and stays null when converted from a
		/// DictionaryEntry whose key is null.
		/// </summary>
		private string   _key;
		private BP_Role  _value;

        /// <summary>
        /// Stores both values without checks, so a null key or role is accepted here.
        /// </summary>
        public stringBP_RoleEntry(string key, BP_Role value)
		{
			this._key = key;
			this._value = value;
		}

		/// <summary>
		/// Because this is a struct, setting Key or Value changes only this copy; entries from an
		/// enumerator or CopyTo are built fresh, so changing them never alters the collection.
		/// </summary>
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

		public BP_Role Value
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
		/// A null key or value in the entry leaves that field at its default; any other type throws
		/// InvalidCastException.
		/// </summary>
		public static implicit operator stringBP_RoleEntry (  DictionaryEntry entry )
		{
			// Starting from a default entry means a null part of the source leaves that field
			// null.
			stringBP_RoleEntry typedEntry = new stringBP_RoleEntry(); 

			if ( entry.Key != null ) typedEntry.Key = (string) entry.Key;
			if ( entry.Value != null ) typedEntry.Value = (BP_Role) entry.Value;
			return typedEntry;
		}

		/// <summary>
		/// Builds a DictionaryEntry from the current Key and Value, so a round trip through both
		/// conversions gives back the same key and role.
		/// </summary>
		public static implicit operator DictionaryEntry(  stringBP_RoleEntry pair )
		{
			return new DictionaryEntry( pair.Key, pair.Value );
		}
	}


    /// <summary>
    /// Typed wrapper over a Hashtable with string keys and BP_Role values. The object-typed
    /// interface members cast, so wrong key or value types throw InvalidCastException.
    /// </summary>
    [Serializable]
    public class BP_RoleCollection : IstringBP_RoleDictionary, IstringBP_RoleCollection, IDictionary, ICollection, IEnumerable, ICloneable
    {
        // Private enum to disambiguate private constructor overloads
        private enum Tag { Default }

        // Private Constructor - used by Clone and Synchronized
        private BP_RoleCollection(Tag tag)
        {
        }

        // Private member to hold actual dictionary
        private Hashtable _innerHash;

        // Private members to cache keys and values views
        private KeyList _keyList;
        /// <summary>
        /// Stays null until Values is first read, just as _keyList stays null until Keys is read.
        /// </summary>
        private ValueList _valueList;

        #region Constructors
        /// <summary>
        /// With no provider or comparer, keys are hashed and compared by the string's own
        /// GetHashCode and Equals, so lookups are case-sensitive.
        /// </summary>
        public BP_RoleCollection()
        {
            this._innerHash = new Hashtable();
        }

        /// <summary>
        /// A provider and comparer replace that default hashing and equality, for example to make
        /// key lookups ignore case.
        /// </summary>
        public BP_RoleCollection(IHashCodeProvider provider, IComparer comparer)
        {
            this._innerHash = new Hashtable(provider, comparer);
        }

        /// <summary>
        /// Capacity only sizes the table up front; Hashtable throws ArgumentOutOfRangeException for
        /// a negative value.
        /// </summary>
        public BP_RoleCollection(int capacity)
        {
            this._innerHash = new Hashtable(capacity);
        }

        public BP_RoleCollection(int capacity, IHashCodeProvider provider, IComparer comparer)
        {
            this._innerHash = new Hashtable(capacity, provider, comparer);
        }

        /// <summary>
        /// Hashtable accepts a load factor only from 0.1 to 1.0 and throws
        /// ArgumentOutOfRangeException otherwise.
        /// </summary>
        public BP_RoleCollection(int capacity, float loadFactor)
        {
            this._innerHash = new Hashtable(capacity, loadFactor);
        }

        public BP_RoleCollection(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            this._innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
        }

        public BP_RoleCollection(BP_RoleCollection dictionary)
        {
            if (dictionary == null)throw new ArgumentNullException("dictionary");
            // Copies the other collection's entries into a new Hashtable; the roles themselves are
            // shared.
            this._innerHash = new Hashtable(dictionary._innerHash);
        }

        /// <summary>
        /// Copies any IDictionary without checking types. Keys or values of other types go in
        /// unchanged and only throw InvalidCastException later, when read through the typed
        /// members.
        /// </summary>
        public BP_RoleCollection(IDictionary dictionary)
        {
            this._innerHash = new Hashtable(dictionary);
        }

        public BP_RoleCollection(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
        {
            this._innerHash = new Hashtable(dictionary,provider, comparer);
        }

        public BP_RoleCollection(IDictionary dictionary, float loadFactor)
        {
            this._innerHash = new Hashtable(dictionary, loadFactor);
        }

        public BP_RoleCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
        {
            this._innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
        }
        #endregion

		#region Properties

        public int Count
        {
            get
            {
                return this._innerHash.Count;
            }
        }

        public  bool IsFixedSize
        {
            get
            {
                return this._innerHash.IsFixedSize;
            }
        }

        public  bool IsReadOnly
        {
            get
            {
                return this._innerHash.IsReadOnly;
            }
        }


        /// <summary>
        /// True only for instances returned by Synchronized, since every other constructor makes a
        /// plain Hashtable.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return this._innerHash.IsSynchronized;
            }
        }

        /// <summary>
        /// A missing key returns null. Setting an existing key replaces its value, whereas Add
        /// throws on a duplicate key.
        /// </summary>
        public BP_Role this[string key]
        {
            get
            {
                return (BP_Role) this._innerHash[key];
            }
            set
            {
                this._innerHash[key] = value;
            }
        }
        /// <summary>
        /// A non-string key throws InvalidCastException on the cast, and a non-BP_Role value does
        /// so on set; a null key passes the cast and is rejected by the Hashtable with
        /// ArgumentNullException.
        /// </summary>
        object IDictionary.this[object key]
        {
            get
            {
                return this[(string)key];
            }
            set
            {
                this[(string) key] = (BP_Role)value;
            }
        }		
		
		
        public IstringCollection Keys
        {
            get
            {
                // The key and value views are made once and then kept; they read the live table,
                // so they reflect later changes.
                if (this._keyList == null) this._keyList = new KeyList(this);
                return this._keyList;
            }
        }

        /// <summary>
        /// The cast succeeds because KeyList also implements ICollection.
        /// </summary>
        ICollection IDictionary.Keys
        {
            get
            {
                return (ICollection) this.Keys;
            }
        }

        /// <summary>
        /// Locking on this object makes a multi-step sequence, such as check-then-add or a full
        /// enumeration, atomic among callers that lock it too; the views return the same object.
        /// </summary>
        public  object SyncRoot
        {
            get
            {
                return this._innerHash.SyncRoot;
            }
        }

        /// <summary>
        /// Returns the same ValueList on every call after the first; derived classes may override
        /// it.
        /// </summary>
        public virtual IBP_RoleCollection Values
        {
            get
            {
                if (this._valueList == null) this._valueList = new ValueList(this);
                return this._valueList;
            }
        }

        ICollection IDictionary.Values
        {
            get
            {
                return (ICollection) this.Values;
            }
        }

		#endregion

		#region Operations

        /// <summary>
        /// Hashtable.Add throws ArgumentException for a key already present and
        /// ArgumentNullException for a null key; a null role is accepted.
        /// </summary>
        public void Add(string key, BP_Role value)
        {
            this._innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value)
        {
            this.Add((string)key, (BP_Role)value);
        }

        /// <summary>
        /// The cached key and value views stay attached and simply show an empty collection
        /// afterwards.
        /// </summary>
        public  void Clear()
        {
            this._innerHash.Clear();
        }

        /// <summary>
        /// The private constructor leaves _innerHash null, so it must be assigned before the clone
        /// is used.
        /// </summary>
        public object Clone()
        {
            BP_RoleCollection dictionary = new BP_RoleCollection(Tag.Default);
            // Shallow copy: a new table holding the same role objects.
            dictionary._innerHash = (Hashtable) this._innerHash.Clone();
             return dictionary;
        }

        /// <summary>
        /// Gives the same result as ContainsKey; both look at keys only.
        /// </summary>
        public bool Contains(string key)
        {
            return this._innerHash.Contains(key);
        }

        bool IDictionary.Contains(object key)
        {
            return this.Contains((string)key);
        }

        public bool ContainsKey(string key)
        {
            return this._innerHash.ContainsKey(key);
        }

        /// <summary>
        /// Scans every value using Equals, so its cost grows with Count; a null role can also be
        /// searched for.
        /// </summary>
        public bool ContainsValue(BP_Role value)
        {
            return this._innerHash.ContainsValue(value);
        }

        public void CopyTo(stringBP_RoleEntry[] array, int arrayIndex)
        {
            // Does no bounds check; a target array that is too short throws
            // IndexOutOfRangeException partway through the copy.
            foreach (DictionaryEntry entry in this._innerHash)
                array[arrayIndex++] = entry;
        }

        /// <summary>
        /// Runs the shared checks first, so a null, multidimensional or too-short array fails with
        /// an argument exception before any slot is written.
        /// </summary>
        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            this.CheckTargetArray(array, arrayIndex);
            // Only a stringBP_RoleEntry[] target works; any other array type throws
            // InvalidCastException after the checks pass.
            this.CopyTo((stringBP_RoleEntry[]) array, arrayIndex);
        }

        /// <summary>
        /// Removing a key that is not present does nothing.
        /// </summary>
        public void Remove(string key)
        {
            this._innerHash.Remove(key);
        }

        void IDictionary.Remove(object key)
        {
            this.Remove((string)key);
        }

        public static BP_RoleCollection Synchronized(BP_RoleCollection dictionary)
        {
            if (dictionary == null)throw new ArgumentNullException("dictionary");
            // Same pattern as Clone: the shell's table is set right after construction.
            BP_RoleCollection synchronizedDictionary = new BP_RoleCollection(Tag.Default);
            // The returned wrapper shares the same entries as the original, but only calls made
            // through it are synchronized.
            synchronizedDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);
            return synchronizedDictionary;
        }

        /// <summary>
        /// Checks run in this order: null, rank, negative index, index past the end, then remaining
        /// room. An index equal to the array length passes the fourth check but then fails the room
        /// check unless the collection is empty.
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
                throw new ArgumentException("Argument cannot exceed array length.", "arrayIndex");
            // For example, with 5 entries, array length 8 and index 4, only 4 slots remain, so
            // this throws.
            if (this._innerHash.Count > array.Length - arrayIndex)
                throw new ArgumentException("Argument section must be large enough for collection.", "array");
        }

        #region Enumerator
        /// <summary>
        /// Enumerates the live Hashtable, so adding or removing entries during enumeration makes
        /// the next MoveNext throw InvalidOperationException.
        /// </summary>
        public IstringBP_RoleEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            // Works because Enumerator also implements IDictionaryEnumerator.
            return (IDictionaryEnumerator) this.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
           return (IEnumerator) this.GetEnumerator();
        }

        /// <summary>
        /// Wraps the Hashtable's IDictionaryEnumerator and casts its keys and values to string and
        /// BP_Role on each typed read.
        /// </summary>
        private sealed class Enumerator : IstringBP_RoleEnumerator, IDictionaryEnumerator, IEnumerator
        {
            private readonly IDictionaryEnumerator _innerEnumerator;

            internal Enumerator(BP_RoleCollection dictionary)
            {
                this._innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

            public stringBP_RoleEntry Current
            {
                get
                {
                    // Built anew on each read from Key and Value; before the first MoveNext or
                    // after the last one, the inner enumerator throws InvalidOperationException.
                    return new stringBP_RoleEntry(this.Key, this.Value);
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    // The untyped Current gives the underlying DictionaryEntry, while the typed
                    // Current builds a stringBP_RoleEntry.
                    return this._innerEnumerator.Current;
                }
            }

            /// <summary>
            /// Gives the same entry as Current, exposed again for the dictionary-enumerator shape.
            /// </summary>
            public stringBP_RoleEntry Entry
            {
                get
                {
                    return new stringBP_RoleEntry(this.Key, this.Value);
                }
            }

            DictionaryEntry IDictionaryEnumerator.Entry
            {
                get
                {
                    // Gives the Hashtable's own DictionaryEntry without building a typed entry.
                    return this._innerEnumerator.Entry;
                }
            }


            public string Key
            {
                get
                {
                    return (string) this._innerEnumerator.Key;
                }
            }

            object IDictionaryEnumerator.Key
            {
                get
                {
                    return this._innerEnumerator.Key;
                }
            }


            public BP_Role Value
            {
                get
                {
                    // A value that is not a BP_Role, which construction from an untyped
                    // IDictionary allows, throws InvalidCastException here.
                    return (BP_Role) this._innerEnumerator.Value;
                }
            }

            object IDictionaryEnumerator.Value
            {
                get
                {
                    return this._innerEnumerator.Value;
                }
            }

            public bool MoveNext()
            {
                return this._innerEnumerator.MoveNext();
            }

            /// <summary>
            /// Goes back to before the first entry, so the next MoveNext starts over.
            /// </summary>
            public void Reset()
            {
                this._innerEnumerator.Reset();
            }
        }
        #endregion

        #region KeyList
        /// <summary>
        /// Keys view: holds only a reference to its owner and reads Count, SyncRoot and entries
        /// from it on every call, so it never keeps a copy.
        /// </summary>
        [Serializable]
        private sealed class KeyList : IstringCollection, ICollection, IEnumerable
        {
            private BP_RoleCollection _dictionary;

            internal KeyList(BP_RoleCollection dictionary)
            {
                this._dictionary = dictionary;
            }

            public int Count
            {
                get
                {
                    return this._dictionary.Count;
                }
            }

            public bool IsSynchronized
            {
                get
                {
                    return this._dictionary.IsSynchronized;
                }
            }

            public  object SyncRoot
            {
                get
                {
                    return this._dictionary.SyncRoot;
                }
            }

            public  void CopyTo(string[] array, int arrayIndex)
            {
                this._dictionary.CheckTargetArray(array, arrayIndex);
                // Enumerates the whole collection and keeps only the keys, so the order follows
                // the hashtable's order.
                foreach (stringBP_RoleEntry entry in this._dictionary)
                    array[arrayIndex++] = entry.Key;
            }

            /// <summary>
            /// A too-short array fails the shared checks whatever its type; an array that is not
            /// string[] then throws InvalidCastException.
            /// </summary>
            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                this._dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo((string[]) array, arrayIndex);
            }

            /// <summary>
            /// Walks the Hashtable's Keys collection directly instead of the full entries.
            /// </summary>
            public IstringEnumerator GetEnumerator()
            {
                return new KeyEnumerator(this._dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator) this.GetEnumerator();
            }	

        }
		#endregion

		#region KeyEnumerator
        [Serializable]
        private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(BP_RoleCollection dictionary)
            {
                // Taken from the Hashtable's Keys collection, so changing the collection during
                // enumeration makes MoveNext throw.
                this._innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }

            public string Current
            {
                get
                {
                    return (string) this._innerEnumerator.Current;
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return this._innerEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return this._innerEnumerator.MoveNext();
            }
            
            public void Reset()
            {
                this._innerEnumerator.Reset();
            }
		} //end KeyEnumerator
        #endregion
         
        #region ValueList
        /// <summary>
        /// Values view, built like KeyList but handing out roles instead of keys.
        /// </summary>
        [Serializable]
        private sealed class ValueList : IBP_RoleCollection, ICollection, IEnumerable
        {
            private BP_RoleCollection _dictionary;

            internal ValueList(BP_RoleCollection dictionary)
            {
                this._dictionary = dictionary;
            }

            public int Count
            {
                get
                {
                    return this._dictionary.Count;
                }
            }

            public bool IsSynchronized
            {
                get
                {
                    return this._dictionary.IsSynchronized;
                }
            }

            public object SyncRoot
            {
                get
                {
                    return this._dictionary.SyncRoot;
                }
            }

            /// <summary>
            /// Values come out in the same hashtable order as the keys from KeyList.
            /// </summary>
            public void CopyTo(BP_Role[] array, int arrayIndex)
            {
                this._dictionary.CheckTargetArray(array, arrayIndex);
                foreach (stringBP_RoleEntry entry in this._dictionary)
                    array[arrayIndex++] = entry.Value;
            }

            /// <summary>
            /// Any array type other than BP_Role[] throws InvalidCastException after the shared
            /// checks pass.
            /// </summary>
            void ICollection.CopyTo(Array array, int arrayIndex)
            {
                this._dictionary.CheckTargetArray(array, arrayIndex);
                this.CopyTo((BP_Role[])array, arrayIndex);
            }

            public IBP_RoleEnumerator GetEnumerator()
            {
                return new ValueEnumerator(this._dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator) this.GetEnumerator();
            }
        } //end ValueList
        #endregion

        #region ValueEnumerator
        [Serializable]
        private sealed class ValueEnumerator : IBP_RoleEnumerator, IEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal ValueEnumerator(BP_RoleCollection dictionary)
            {
                // Taken from the Hashtable's Values collection, so the same rule about changes
                // during enumeration applies.
                this._innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public BP_Role Current
            {
                get
                {
                    // A null role comes back as null; a value of another type throws
                    // InvalidCastException.
                    return (BP_Role) this._innerEnumerator.Current;
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return this._innerEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return this._innerEnumerator.MoveNext();
            }

            public void Reset()
            {
                this._innerEnumerator.Reset();
            }
        } //end ValueEnumerator
        #endregion 		

		#endregion

    } // end class BP_RoleCollection

	#endregion

} // end namespace
