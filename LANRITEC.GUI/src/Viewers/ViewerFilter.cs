using System.Collections;
using LANRITEC.Util;

namespace LANRITEC.GUI.Viewers
{
    /// <summary>
    /// A viewer filter is used to filter out elements in a viewer.
    /// Instances of <code>ViewerFilter</code> are associated with a viewer
    /// through the <code>AddFilter</code> method. The method <code>Select</code>
    /// will be invoked for each one of the filters in the order they were added
    /// </summary>
    public abstract class ViewerFilter : IViewerFilter
    {
        protected ViewerFilter()
        {
        }

        /// <summary>
        /// Filters the given elements for the given viewer. When this methods is called the
        /// viewer can assume that none of the elements are filtered already.
        /// Returns the unfiltered elements
        /// </summary>
        public virtual object[] Filter(Viewer viewer, object parent, object[] elements)
        {
            // A null array yields an empty result rather than an exception from the loop.
            Assert.IsNotNull(elements);
            if (elements == null)
                return new object[0];

            ArrayList list = new ArrayList(elements.Length);
            // Elements are tested one at a time with Select, and the kept ones stay in their
            // original order.
            foreach (object o in elements)
            {
                if (Select(viewer, parent, o))
                    list.Add(o);
            }
            return list.ToArray();
        }

		/// <summary>
		/// Return true to keep the element in the viewer.
		/// </summary>
		public abstract bool Select(Viewer viewer, object parent, object element);
    }
}
