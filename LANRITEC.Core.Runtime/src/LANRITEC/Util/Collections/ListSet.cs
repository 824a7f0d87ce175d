using System.Collections;
using System.Collections.Specialized;

namespace LANRITEC.Util.Collections
{
    /// <summary>
    /// Implements ISet using a ListDictionary
    /// </summary>
    public class ListSet : DictionarySet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListSet"/> class.
        /// </summary>
        public ListSet()
        {
            // ListDictionary scans linearly, so this set suits small element counts; DictionarySet
            // works on whatever dictionary is put here, so it must be set before any add.
            InternalDictionary = new ListDictionary();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListSet"/> class.
        /// </summary>
        /// <param name="initialValues">Initial collection to load into the set.</param>
        public ListSet(ICollection initialValues) : this()
        {
            // Runs after the parameterless constructor, so the backing dictionary already exists
            // when the initial values are added.
            AddAll(initialValues);
        }
    }
}
