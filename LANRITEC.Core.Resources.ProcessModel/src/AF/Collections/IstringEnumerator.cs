/*
 * Typed forward cursor over strings, returned by IstringCollection.GetEnumerator.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringEnumerator
	{
		string Current
		{
			get;
		}

		bool MoveNext();

		void Reset();
	}
}
