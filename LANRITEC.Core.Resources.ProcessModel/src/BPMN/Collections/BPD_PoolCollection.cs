/*
 * Keeps an ordered list of string-keyed BPD_Grouping entries in two parallel arrays, _keys and
 * _values, where slot i of both forms one entry and only the first _count slots are in use. The
 * arrays grow by doubling through EnsureCapacity and the Capacity setter. Most mutating methods
 * bump _version; each enumerator records it when created and throws once it changes. KeyList and
 * ValueList are cached read-only views over the live arrays. SyncList wraps another instance and
 * forwards each call under a lock on that instance's SyncRoot. Keys are found by linear scan, and
 * Add does not reject a key that is already present.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
#pragma warning disable 1591

	/// <summary>
	///   A strongly typed collection of <see cref="BPD_Grouping"/> objects keyed by a <see cref="string"/>.
	/// </summary>
	[Serializable()]
	public class BPD_PoolCollection : IstringBPD_GroupingList, ICollection, IEnumerable, IList
	{
		/// <summary>
		/// The Tag enum exists only to give the private constructor below a distinct signature.
		/// </summary>
		private enum Tag { Default }
		/// <summary>
		/// Allocates no arrays; SyncList calls it because its overrides forward every access to the
		/// wrapped instance instead of using its own storage.
		/// </summary>
		private BPD_PoolCollection(BPD_PoolCollection.Tag tag) { /* empty */ }

		/// <summary>
		/// Starts with 16 empty slots per array and a count of zero.
		/// </summary>
		public BPD_PoolCollection() { _keys = new string[_defaultCapacity]; _values = new BPD_Grouping[_defaultCapacity]; }

		/// <summary>
		/// A capacity of zero is allowed; the first Add then calls EnsureCapacity, which picks the
		/// default 16 because the arrays have length 0.
		/// </summary>
		public BPD_PoolCollection(int capacity)
		{
			if (capacity < 0) throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");
			_keys = new string[capacity]; _values = new BPD_Grouping[capacity];
		}

		/// <summary>
		/// Sizes both arrays to exactly the source's Count, so AddRange never needs to grow them;
		/// an empty source leaves zero-length arrays.
		/// </summary>
		public BPD_PoolCollection(BPD_PoolCollection collection)
		{
			if (collection == null) throw new ArgumentNullException("collection");
			_keys = new string[collection.Count]; _values = new BPD_Grouping[collection.Count]; AddRange(collection);
		}

		/// <summary>
		/// Same sizing as the copy constructor; each entry's Key and Value go into the matching
		/// slot of the two arrays.
		/// </summary>
		public BPD_PoolCollection(stringBPD_GroupingEntry[] array)
		{
			if (array == null) throw new ArgumentNullException("array");
			_keys = new string[array.Length]; _values = new BPD_Grouping[array.Length]; AddRange(array);
		}

		/// <summary>
		/// Gives the raw backing array, which can be longer than Count; only the first Count slots
		/// hold entries. SyncList overrides it so another instance's AddRange or Equals reads the
		/// wrapped arrays.
		/// </summary>
		protected virtual string[] InnerKeys { get { return _keys; } }

		protected virtual BPD_Grouping[] InnerValues { get { return _values; } }

		/// <summary>
		/// Capacity counts allocated slots, not entries, and always equals the length of both
		/// arrays.
		/// </summary>
		public virtual int Capacity
		{
			get { return _keys.Length; }

			set
			{
				// Setting the current size returns early with no reallocation.
				if (value == _keys.Length) return;
				// A smaller size would drop entries, so anything below Count is refused.
				if (value < _count) throw new ArgumentOutOfRangeException("Capacity", value, "Value cannot be less than Count.");
				// Zero is only reachable when Count is zero, for example from TrimToSize on an
				// empty collection, and it allocates fresh 16-slot arrays rather than empty ones.
				if (value == 0)
				{
					_keys = new string[_defaultCapacity]; _values = new BPD_Grouping[_defaultCapacity];
				}
				else
				{
					// Both new arrays receive the first _count entries at the same positions; the
					// remaining slots stay null.
					string[] k = new string[value]; BPD_Grouping[] v = new BPD_Grouping[value];
					Array.Copy(_keys, 0, k, 0, _count); Array.Copy(_values, 0, v, 0, _count);
					_keys = k; _values = v;
				}
			}
		}

		public virtual int Count { get { return _count; } }

		public virtual bool IsFixedSize { get { return false; } }

		public virtual bool IsReadOnly { get { return false; } }

		public virtual bool IsSynchronized { get { return false; } }

		/// <summary>
		/// The getter builds a new entry from the two parallel slots. The setter overwrites both
		/// key and value in place without checking for duplicate keys, and the index must be below
		/// Count, so it cannot append.
		/// </summary>
		public virtual stringBPD_GroupingEntry this[int index]
		{
			get { ValidateIndex(index); return new stringBPD_GroupingEntry(_keys[index], _values[index]); }
			set { ValidateIndex(index); ++_version; _keys[index] = value.Key; _values[index] = value.Value; }
		}

		object IList.this[int index]
		{
			// Converts through DictionaryEntry; the setter's value must be a boxed DictionaryEntry
			// or the unboxing cast throws.
			get { return (DictionaryEntry)this[index]; }
			set { this[index] = (stringBPD_GroupingEntry)(DictionaryEntry)value; }
		}

		public virtual IstringCollection Keys { get { return GetKeyList(); } }

		/// <summary>
		/// The instance itself is the lock object, and SyncList locks on it.
		/// </summary>
		public virtual object SyncRoot { get { return this; } }

		public virtual IBPD_GroupingCollection Values { get { return GetValueList(); } }

		/// <summary>
		/// Appends at position _count and returns that index. With 16 entries in 16 slots,
		/// EnsureCapacity(17) doubles to 32 before writing. This overload does not check for a null
		/// key.
		/// </summary>
		public virtual int Add(stringBPD_GroupingEntry entry)
		{
			if (_count == _keys.Length) EnsureCapacity(_count + 1);
			++_version; _keys[_count] = entry.Key; _values[_count] = entry.Value;
			return _count++;
		}

		/// <summary>
		/// Rejects a null key before appending; a null value is accepted.
		/// </summary>
		public int Add(string key, BPD_Grouping value)
		{
			if (key == null) throw new ArgumentNullException("key");
			return Add(new stringBPD_GroupingEntry(key, value));
		}

		int IList.Add(object entry) { return Add((stringBPD_GroupingEntry)entry); }

		/// <summary>
		/// Copies the source's used slots block-wise from its raw arrays. An empty source returns
		/// without bumping _version. With 10 entries in 16 slots and 10 incoming,
		/// EnsureCapacity(20) doubles to 32.
		/// </summary>
		public virtual void AddRange(BPD_PoolCollection collection)
		{
			if (collection == null) throw new ArgumentNullException("collection");
			if (collection.Count == 0) return; if (_count + collection.Count > _keys.Length) EnsureCapacity(_count + collection.Count);
			++_version;
			Array.Copy(collection.InnerKeys, 0, _keys, _count, collection.Count);
			Array.Copy(collection.InnerValues, 0, _values, _count, collection.Count);
			_count += collection.Count;
		}

		public virtual void AddRange(stringBPD_GroupingEntry[] array)
		{
			if (array == null) throw new ArgumentNullException("array");
			if (array.Length == 0) return; if (_count + array.Length > _keys.Length) EnsureCapacity(_count + array.Length);
			// The loop advances _count together with i, so it ends at the old count plus
			// array.Length.
			++_version; for (int i = 0; i < array.Length; ++i, ++_count) { _keys[_count] = array[i].Key; _values[_count] = array[i].Value; }
		}

		/// <summary>
		/// Nulls only the used slots so their references are released, and keeps the current
		/// capacity; an empty collection returns without bumping _version.
		/// </summary>
		public virtual void Clear()
		{
			if (_count == 0) return;
			++_version; Array.Clear(_keys, 0, _count); Array.Clear(_values, 0, _count); _count = 0;
		}

		/// <summary>
		/// Shallow copy: the clone's capacity equals Count exactly, it shares the same BPD_Grouping
		/// references, and it carries over _version.
		/// </summary>
		public virtual object Clone()
		{
			BPD_PoolCollection clone = new BPD_PoolCollection(_count);
			Array.Copy(_keys, 0, clone._keys, 0, _count); Array.Copy(_values, 0, clone._values, 0, _count); clone._count = _count; clone._version = _version;
			return clone;
		}

		/// <summary>
		/// Matches only when both key and value match the same slot.
		/// </summary>
		public virtual bool Contains(stringBPD_GroupingEntry entry) { return (IndexOf(entry) >= 0); }

		bool IList.Contains(object entry) { return Contains((stringBPD_GroupingEntry)entry); }

		public virtual bool ContainsKey(string key) { return (IndexOfKey(key) >= 0); }

		public virtual bool ContainsValue(BPD_Grouping value) { return (IndexOfValue(value) >= 0); }

		public virtual void CopyTo(stringBPD_GroupingEntry[] array, int arrayIndex)
		{
			// Validates the target first, so a short array throws before anything is written.
			CheckTargetArray(array, arrayIndex); for (int i = 0; i < _count; ++i) { stringBPD_GroupingEntry entry = new stringBPD_GroupingEntry(_keys[i], _values[i]); array.SetValue(entry, arrayIndex + i); }
		}

		/// <summary>
		/// The cast throws unless the target really is a stringBPD_GroupingEntry array.
		/// </summary>
		void ICollection.CopyTo(Array array, int arrayIndex) { CopyTo((stringBPD_GroupingEntry[])array, arrayIndex); }

		/// <summary>
		/// Compares position by position, so the same pairs in a different order are unequal. Keys
		/// use string equality, and values use BPD_Grouping's != operator.
		/// </summary>
		public virtual bool Equals(BPD_PoolCollection collection)
		{
			if (collection == null || _count != collection.Count) return false;
			for (int i = 0; i < _count; ++i) if (_keys[i] != collection.InnerKeys[i] || _values[i] != collection.InnerValues[i]) return false;
			return true;
		}

		public virtual BPD_Grouping GetByIndex(int index)
		{
			ValidateIndex(index); return _values[index];
		}

		/// <summary>
		/// Returns null both when the key is missing and when its stored value is null; use
		/// ContainsKey to tell these apart. A null key throws from IndexOfKey.
		/// </summary>
		public virtual BPD_Grouping GetByKey(string key)
		{
			int i = IndexOfKey(key); return (i >= 0 ? _values[i] : null);
		}

		public virtual IstringBPD_GroupingEnumerator GetEnumerator() { return new Enumerator(this); }

		IEnumerator IEnumerable.GetEnumerator() { return (IEnumerator)GetEnumerator(); }

		public virtual string GetKey(int index)
		{
			ValidateIndex(index); return _keys[index];
		}

		/// <summary>
		/// Created on the first request and then reused; the view reads the live arrays, so it
		/// reflects later changes.
		/// </summary>
		public virtual IstringList GetKeyList()
		{
			if (_keyList == null) _keyList = new KeyList(this); return _keyList;
		}

		public virtual IBPD_GroupingList GetValueList()
		{
			if (_valueList == null) _valueList = new ValueList(this); return _valueList;
		}

		public virtual int IndexOf(stringBPD_GroupingEntry entry)
		{
			// A linear scan that returns the first slot whose key and value both match, or -1.
			for (int i = 0; i < _count; ++i) if (entry.Key == _keys[i] && entry.Value == _values[i]) return i; return -1;
		}

		int IList.IndexOf(object entry) { return IndexOf((stringBPD_GroupingEntry)entry); }

		public virtual int IndexOfKey(string key)
		{
			// Searches only the used slots, and string equality makes equal text match; with a
			// duplicate key, the first occurrence wins.
			if (key == null) throw new ArgumentNullException("key"); return Array.IndexOf(_keys, key, 0, _count);
		}

		public virtual int IndexOfValue(BPD_Grouping value)
		{
			// A null value is allowed and finds the first slot holding null.
			return Array.IndexOf(_values, value, 0, _count);
		}

		/// <summary>
		/// Accepts an index from 0 to Count inclusive, and an index equal to Count appends.
		/// </summary>
		public virtual void Insert(int index, stringBPD_GroupingEntry entry)
		{
			if (index < 0) throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			if (index > _count) throw new ArgumentOutOfRangeException("index", index, "Argument cannot exceed Count.");
			if (_count == _keys.Length) EnsureCapacity(_count + 1);
			++_version;
			// Shifts the tail right by one. With 3 entries, inserting at 1 moves slots 1..2 to
			// 2..3. Array.Copy handles the overlapping range within the same array.
			if (index < _count) { Array.Copy(_keys, index, _keys, index + 1, _count - index); Array.Copy(_values, index, _values, index + 1, _count - index); }
			_keys[index] = entry.Key; _values[index] = entry.Value; _count++;
		}

		void IList.Insert(int index, object entry) { Insert(index, (stringBPD_GroupingEntry)entry); }

		public virtual void Remove(stringBPD_GroupingEntry entry)
		{
			// Does nothing if no slot matches, and removes only the first matching entry.
			int index = IndexOf(entry); if (index >= 0) RemoveAt(index);
		}

		void IList.Remove(object entry) { Remove((stringBPD_GroupingEntry)entry); }

		public virtual void RemoveAt(int index)
		{
			ValidateIndex(index);
			// Decrements _count first, then shifts the tail left. With 4 entries, removing index 1
			// leaves a count of 3 and copies slots 2..3 to 1..2. Removing the last entry skips the
			// copy.
			++_version; if (--_count > index) { Array.Copy(_keys, index + 1, _keys, index, _count - index); Array.Copy(_values, index + 1, _values, index, _count - index); }
			// Clears the freed last slot so it holds no stale reference.
			_keys[_count] = null; _values[_count] = null;
		}

		/// <summary>
		/// Replaces only the value and leaves the key in that slot unchanged.
		/// </summary>
		public virtual void SetByIndex(int index, BPD_Grouping value)
		{
			ValidateIndex(index);
			++_version; _values[index] = value;
		}

		public virtual int SetByKey(string key, BPD_Grouping value)
		{
			// Replaces the value of the first slot with this key, or appends a new entry if the
			// key is absent; it returns the affected index. A null key throws from IndexOfKey.
			int i = IndexOfKey(key); if (i >= 0) { _values[i] = value; return i; } return Add(key, value);
		}

		public static BPD_PoolCollection Synchronized(BPD_PoolCollection collection)
		{
			// The wrapper shares the given instance, so changes made through either are visible in
			// both; only calls made through the wrapper take the lock.
			if (collection == null) throw new ArgumentNullException("collection"); return new SyncList(collection);
		}

		public virtual stringBPD_GroupingEntry[] ToArray()
		{
			// The result is sized to Count exactly, so an empty collection yields a zero-length
			// array.
			stringBPD_GroupingEntry[] array = new stringBPD_GroupingEntry[_count];
			// An empty collection has nothing to copy and skips the copy.
			if (_count > 0) CopyTo(array, 0); return array;
		}

		public virtual void TrimToSize()
		{
			// On an empty collection this sets Capacity to 0, which allocates default 16-slot
			// arrays unless the capacity is already 0.
			Capacity = _count;
		}

		private void CheckEnumIndex(int index)
		{
			// Fires before the first MoveNext, when the index is -1, and after MoveNext has run
			// past the end.
			if (index < 0 || index >= _count) throw new InvalidOperationException("Enumerator is not on a collection element.");
		}

		private void CheckEnumVersion(int version)
		{
			if (version != _version) throw new InvalidOperationException("Enumerator invalidated by modification to collection.");
		}

		/// <summary>
		/// Checks run in order. For example, with 5 entries, an 8-element array and arrayIndex 4,
		/// only 4 slots remain, so the last check throws.
		/// </summary>
		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null) throw new ArgumentNullException("array");
			if (array.Rank > 1) throw new ArgumentException("Argument cannot be multidimensional.", "array");
			if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			if (arrayIndex > array.Length) throw new ArgumentException("Argument cannot be greater than array length.", "arrayIndex");
			if (_count > array.Length - arrayIndex) throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}

		private void EnsureCapacity(int minimum)
		{
			// Doubles the current length, or uses 16 when it is zero. From 16 slots, a need of 17
			// gives 32, while a need of 40 exceeds the doubled size and gives 40.
			int capacity = (_keys.Length == 0 ? _defaultCapacity : _keys.Length * 2);
			if (capacity < minimum) capacity = minimum; Capacity = capacity;
		}

		private void ValidateIndex(int index)
		{
			if (index < 0) throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			if (index >= _count) throw new ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");
		}

		/// <summary>
		/// Walks entries by index, starting at -1. Each read checks both the position and that the
		/// collection's _version still matches the value recorded at creation.
		/// </summary>
		[Serializable()]
		private sealed class Enumerator : IstringBPD_GroupingEnumerator, IDictionaryEnumerator, IEnumerator
		{
			internal Enumerator(BPD_PoolCollection collection) { _collection = collection; _version = _collection._version; _index = -1; }

			public stringBPD_GroupingEntry Current { get { return Entry; } }

			object IEnumerator.Current { get { return (DictionaryEntry)Entry; } }

			public stringBPD_GroupingEntry Entry
			{
				// Builds a new entry from the parallel slots on every read.
				get { _collection.CheckEnumIndex(_index); _collection.CheckEnumVersion(_version); return new stringBPD_GroupingEntry(_collection._keys[_index], _collection._values[_index]); }
			}

			DictionaryEntry IDictionaryEnumerator.Entry { get { return (DictionaryEntry)Entry; } }

			public string Key
			{
				get { _collection.CheckEnumIndex(_index); _collection.CheckEnumVersion(_version); return _collection._keys[_index]; }
			}

			object IDictionaryEnumerator.Key { get { return Key; } }

			public BPD_Grouping Value
			{
				get { _collection.CheckEnumIndex(_index); _collection.CheckEnumVersion(_version); return _collection._values[_index]; }
			}

			object IDictionaryEnumerator.Value { get { return Value; } }

			/// <summary>
			/// Checks the version before advancing, so a change after creation makes the next step
			/// throw. Past the end it keeps returning false while the index keeps growing.
			/// </summary>
			public bool MoveNext() { _collection.CheckEnumVersion(_version); return (++_index < _collection.Count); }

			public void Reset() { _collection.CheckEnumVersion(_version); _index = -1; }

			private readonly BPD_PoolCollection _collection; private readonly int _version; private int _index;
		}

		/// <summary>
		/// A live read-only view of the keys: reads delegate to the owning collection, and each
		/// mutating member throws NotSupportedException.
		/// </summary>
		[Serializable()]
		private sealed class KeyList : IstringList, ICollection, IEnumerable, IList
		{
			internal KeyList(BPD_PoolCollection collection) { _collection = collection; }

			public int Count { get { return _collection.Count; } }

			public bool IsReadOnly { get { return true; } }

			public bool IsFixedSize { get { return true; } }

			public bool IsSynchronized { get { return _collection.IsSynchronized; } }

			public string this[int index] { get { return _collection.GetKey(index); } set { throw new NotSupportedException("Read-only collections cannot be modified."); } }

			object IList.this[int index] { get { return this[index]; } set { throw new NotSupportedException("Read-only collections cannot be modified."); } }

			public object SyncRoot { get { return _collection.SyncRoot; } }

			public int Add(string key)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			int IList.Add(object key)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public void Clear()
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public bool Contains(string key) { return _collection.ContainsKey(key); }

			bool IList.Contains(object key) { return Contains((string)key); }

			public void CopyTo(string[] array, int arrayIndex)
			{
				// Copies straight from the raw key array, limited to the used slots.
				_collection.CheckTargetArray(array, arrayIndex); Array.Copy(_collection._keys, 0, array, arrayIndex, _collection.Count);
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_collection.CheckTargetArray(array, arrayIndex); CopyTo((string[])array, arrayIndex);
			}

			public IstringEnumerator GetEnumerator() { return new KeyEnumerator(_collection); }

			IEnumerator IEnumerable.GetEnumerator() { return (IEnumerator)GetEnumerator(); }

			public int IndexOf(string key) { return _collection.IndexOfKey(key); }

			int IList.IndexOf(object key) { return IndexOf((string)key); }

			public void Insert(int index, string key)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			void IList.Insert(int index, object key)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public void Remove(string key)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			void IList.Remove(object key)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public void RemoveAt(int index)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			private BPD_PoolCollection _collection;
		}

		/// <summary>
		/// Walks the keys with the same version and index checks as Enumerator.
		/// </summary>
		[Serializable()]
		private sealed class KeyEnumerator : IstringEnumerator, IEnumerator
		{
			internal KeyEnumerator(BPD_PoolCollection collection) { _collection = collection; _version = _collection._version; _index = -1; }

			public string Current
			{
				get { _collection.CheckEnumIndex(_index); _collection.CheckEnumVersion(_version); return _collection._keys[_index]; }
			}

			object IEnumerator.Current { get { return Current; } }

			public bool MoveNext() { _collection.CheckEnumVersion(_version); return (++_index < _collection.Count); }

			public void Reset() { _collection.CheckEnumVersion(_version); _index = -1; }

			private readonly BPD_PoolCollection _collection; private readonly int _version; private int _index;
		}

		/// <summary>
		/// A live read-only view of the values with the same delegation and NotSupportedException
		/// rules as KeyList.
		/// </summary>
		[Serializable()]
		private sealed class ValueList : IBPD_GroupingList, ICollection, IEnumerable, IList
		{
			internal ValueList(BPD_PoolCollection collection) { _collection = collection; }

			public int Count { get { return _collection.Count; } }

			public bool IsReadOnly { get { return true; } }

			public bool IsFixedSize { get { return true; } }

			public bool IsSynchronized { get { return _collection.IsSynchronized; } }

			public BPD_Grouping this[int index] { get { return _collection.GetByIndex(index); } set { throw new NotSupportedException("Read-only collections cannot be modified."); } }

			object IList.this[int index] { get { return this[index]; } set { throw new NotSupportedException("Read-only collections cannot be modified."); } }

			public object SyncRoot { get { return _collection.SyncRoot; } }

			public int Add(BPD_Grouping value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			int IList.Add(object value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public void Clear()
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public bool Contains(BPD_Grouping value) { return _collection.ContainsValue(value); }

			bool IList.Contains(object value) { return Contains((BPD_Grouping)value); }

			public void CopyTo(BPD_Grouping[] array, int arrayIndex)
			{
				// Copies straight from the raw value array, limited to the used slots.
				_collection.CheckTargetArray(array, arrayIndex); Array.Copy(_collection._values, 0, array, arrayIndex, _collection.Count);
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_collection.CheckTargetArray(array, arrayIndex); CopyTo((BPD_Grouping[])array, arrayIndex);
			}

			public IBPD_GroupingEnumerator GetEnumerator() { return new ValueEnumerator(_collection); }

			IEnumerator IEnumerable.GetEnumerator() { return (IEnumerator)GetEnumerator(); }

			public int IndexOf(BPD_Grouping value) { return _collection.IndexOfValue(value); }

			int IList.IndexOf(object value) { return IndexOf((BPD_Grouping)value); }

			public void Insert(int index, BPD_Grouping value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			void IList.Insert(int index, object value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public void Remove(BPD_Grouping value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			void IList.Remove(object value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public void RemoveAt(int index)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			private BPD_PoolCollection _collection;
		}

		/// <summary>
		/// Walks the values with the same version and index checks as Enumerator.
		/// </summary>
		[Serializable()]
		private sealed class ValueEnumerator : IBPD_GroupingEnumerator, IEnumerator
		{
			internal ValueEnumerator(BPD_PoolCollection collection) { _collection = collection; _version = _collection._version; _index = -1; }

			public BPD_Grouping Current
			{
				get { _collection.CheckEnumIndex(_index); _collection.CheckEnumVersion(_version); return _collection._values[_index]; }
			}

			object IEnumerator.Current { get { return Current; } }

			public bool MoveNext() { _collection.CheckEnumVersion(_version); return (++_index < _collection.Count); }

			public void Reset() { _collection.CheckEnumVersion(_version); _index = -1; }

			private readonly BPD_PoolCollection _collection; private readonly int _version; private int _index;
		}

		/// <summary>
		/// Inherits the collection type but allocates no arrays of its own; each override forwards
		/// to _collection inside lock(_root). The non-virtual Add(key, value) reaches the locked
		/// Add(entry) override through virtual dispatch.
		/// </summary>
		[Serializable()]
		private sealed class SyncList : BPD_PoolCollection
		{
			/// <summary>
			/// _root is the wrapped collection's SyncRoot, so wrapping a SyncList reuses its root
			/// and both wrappers share one lock.
			/// </summary>
			internal SyncList(BPD_PoolCollection collection) : base(BPD_PoolCollection.Tag.Default) { _collection = collection; _root = collection.SyncRoot; }

			protected override string[] InnerKeys { get { lock (_root) { return _collection.InnerKeys; } } }

			protected override BPD_Grouping[] InnerValues { get { lock (_root) { return _collection.InnerValues; } } }

			public override int Capacity { get { lock (_root) { return _collection.Capacity; } } }

			public override int Count { get { lock (_root) { return _collection.Count; } } }

			/// <summary>
			/// Constant answers need no lock.
			/// </summary>
			public override bool IsFixedSize { get { return _collection.IsFixedSize; } }

			public override bool IsReadOnly { get { return _collection.IsReadOnly; } }

			public override bool IsSynchronized { get { return true; } }

			public override stringBPD_GroupingEntry this[int index] { get { lock (_root) { return _collection[index]; } } set { lock (_root) _collection[index] = value; } }

			public override IstringCollection Keys { get { lock (_root) { return _collection.Keys; } } }

			/// <summary>
			/// Exposes the shared root so callers and further wrappers lock on the same object.
			/// </summary>
			public override object SyncRoot { get { return _root; } }

			public override IBPD_GroupingCollection Values { get { lock (_root) { return _collection.Values; } } }

			public override int Add(stringBPD_GroupingEntry entry)
			{
				lock (_root) return _collection.Add(entry);
			}

			public override void AddRange(BPD_PoolCollection collection)
			{
				lock (_root) _collection.AddRange(collection);
			}

			public override void AddRange(stringBPD_GroupingEntry[] array)
			{
				lock (_root) _collection.AddRange(array);
			}

			public override void Clear()
			{
				lock (_root) _collection.Clear();
			}

			public override object Clone()
			{
				lock (_root) return _collection.Clone();
			}

			public override bool Contains(stringBPD_GroupingEntry entry)
			{
				lock (_root) return _collection.Contains(entry);
			}

			public override bool ContainsKey(string key)
			{
				lock (_root) return _collection.ContainsKey(key);
			}

			public override bool ContainsValue(BPD_Grouping value)
			{
				lock (_root) return _collection.ContainsValue(value);
			}

			public override void CopyTo(stringBPD_GroupingEntry[] array, int index)
			{
				lock (_root) _collection.CopyTo(array, index);
			}

			public override bool Equals(BPD_PoolCollection collection)
			{
				lock (_root) return _collection.Equals(collection);
			}

			public override BPD_Grouping GetByIndex(int index)
			{
				lock (_root) return _collection.GetByIndex(index);
			}

			public override BPD_Grouping GetByKey(string key)
			{
				lock (_root) return _collection.GetByKey(key);
			}

			public override IstringBPD_GroupingEnumerator GetEnumerator()
			{
				lock (_root) return _collection.GetEnumerator();
			}

			public override string GetKey(int index)
			{
				lock (_root) return _collection.GetKey(index);
			}

			public override IstringList GetKeyList()
			{
				lock (_root) return _collection.GetKeyList();
			}

			public override IBPD_GroupingList GetValueList()
			{
				lock (_root) return _collection.GetValueList();
			}

			public override int IndexOf(stringBPD_GroupingEntry entry)
			{
				lock (_root) return _collection.IndexOf(entry);
			}

			public override int IndexOfKey(string key)
			{
				lock (_root) return _collection.IndexOfKey(key);
			}

			public override int IndexOfValue(BPD_Grouping value)
			{
				lock (_root) return _collection.IndexOfValue(value);
			}

			public override void Insert(int index, stringBPD_GroupingEntry entry)
			{
				lock (_root) _collection.Insert(index, entry);
			}

			public override void Remove(stringBPD_GroupingEntry entry)
			{
				lock (_root) _collection.Remove(entry);
			}

			public override void RemoveAt(int index)
			{
				lock (_root) _collection.RemoveAt(index);
			}

			public override void SetByIndex(int index, BPD_Grouping value)
			{
				lock (_root) _collection.SetByIndex(index, value);
			}

			public override int SetByKey(string key, BPD_Grouping value)
			{
				lock (_root) return _collection.SetByKey(key, value);
			}

			public override stringBPD_GroupingEntry[] ToArray()
			{
				lock (_root) return _collection.ToArray();
			}

			public override void TrimToSize()
			{
				lock (_root) _collection.TrimToSize();
			}

			private BPD_PoolCollection _collection;
			private object _root;
		}

		/// <summary>
		/// Used by the parameterless constructor, by the Capacity setter for zero, and by
		/// EnsureCapacity when the arrays are empty.
		/// </summary>
		private const int _defaultCapacity = 16;
		/// <summary>
		/// Slot i of _keys and slot i of _values together form entry i, for i below _count.
		/// </summary>
		private string[] _keys;
		private BPD_Grouping[] _values;
		private int _count;
		/// <summary>
		/// Not serialized, so a deserialized instance starts again at 0; enumerators only compare
		/// it against the value they recorded.
		/// </summary>
		[NonSerialized()] private int _version;
		/// <summary>
		/// Both view fields start null and are filled on the first GetKeyList or GetValueList call.
		/// </summary>
		private KeyList _keyList;
		private ValueList _valueList;
	}

#pragma warning restore 1591
}
