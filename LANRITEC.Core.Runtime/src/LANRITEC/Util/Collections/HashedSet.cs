using System.Collections;

namespace LANRITEC.Util.Collections 
{
	/// <summary>
	/// Set backed by a Hashtable.
	/// </summary>
	public class HashedSet : LANRITEC.Util.Collections.DictionarySet 
	{
		public HashedSet() : base() 
		{
			// DictionarySet's operations act on InternalDictionary, so it must be assigned before
			// AddAll in the other constructor runs.
			InternalDictionary = new Hashtable();
		}
		public HashedSet(ICollection initialValues) : this () 
		{
			AddAll(initialValues);
		}
	}
}
