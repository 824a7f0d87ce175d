/*
 * Index-based list of strings built on IstringCollection, with positional insert, indexer access
 * and RemoveAt alongside value-based Add, Contains, IndexOf and Remove.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringList : IstringCollection
	{
		int Add(string value);

		void Clear();

		bool Contains(string value);

		int IndexOf(string value);

		void Insert(int index, string value);

		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		void Remove(string value);

		void RemoveAt(int index);

		string this[int index]
		{
			get;
			set;
		}
	}
}
