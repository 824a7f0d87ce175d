using System;
using System.Collections;

namespace LANRITEC.Util.Collections
{
	/// <summary>
	/// A collection that holds each element once.
	/// </summary>
	public interface ISet : ICollection
	{
		/// <summary>Adds the element; false when it was already there.</summary>
		bool Add(object o);
		/// <summary>Adds the elements; true when the set changed.</summary>
		bool AddAll(ICollection c);
		bool Contains(object o);
		void Clear();
		/// <summary>Keeps only the elements that are also in the collection; true when the set changed.</summary>
		bool RetainAll(ICollection c);
		/// <summary>Returns a new set of the elements in both sets.</summary>
		ISet Intersect(ISet other);
	}

	/// <summary>
	/// A set whose elements are the keys of a dictionary; a subclass chooses the dictionary
	/// (<see cref="HashedSet"/>, <see cref="ListSet"/>).
	/// </summary>
	[Serializable]
	public abstract class DictionarySet : ISet
	{
		private static readonly object Present = new object();

		/// <summary>The dictionary whose keys are the elements.</summary>
		protected IDictionary InternalDictionary;

		public virtual bool Add(object o)
		{
			if (InternalDictionary.Contains(o))
				return false;
			InternalDictionary.Add(o, Present);
			return true;
		}

		public virtual bool AddAll(ICollection c)
		{
			bool changed = false;
			if (c != null)
				foreach (object o in c)
					changed |= Add(o);
			return changed;
		}

		public virtual bool Contains(object o)
		{
			return o != null && InternalDictionary.Contains(o);
		}

		public virtual void Clear()
		{
			InternalDictionary.Clear();
		}

		public virtual bool RetainAll(ICollection c)
		{
			ArrayList drop = new ArrayList();
			ArrayList keep = c == null ? new ArrayList() : new ArrayList(c);
			foreach (object o in InternalDictionary.Keys)
				if (!keep.Contains(o))
					drop.Add(o);
			foreach (object o in drop)
				InternalDictionary.Remove(o);
			return drop.Count > 0;
		}

		public virtual ISet Intersect(ISet other)
		{
			DictionarySet result = (DictionarySet)Activator.CreateInstance(GetType());
			result.AddAll(this);
			result.RetainAll(other);
			return result;
		}

		public virtual int Count
		{
			get { return InternalDictionary.Count; }
		}

		public virtual void CopyTo(Array array, int index)
		{
			InternalDictionary.Keys.CopyTo(array, index);
		}

		public virtual bool IsSynchronized
		{
			get { return false; }
		}

		public virtual object SyncRoot
		{
			get { return InternalDictionary.SyncRoot; }
		}

		public virtual IEnumerator GetEnumerator()
		{
			return InternalDictionary.Keys.GetEnumerator();
		}
	}
}
