using System;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Model;

namespace LANRITEC.GUI.VersionControl.Adapters
{
    /// <summary>
    /// Provides <see cref="IWorkbenchAdapter"/>s for Diffs.
    /// </summary>
    public class CvsDiffWorkbenchAdapterFactory : IAdapterFactory {
        #region IAdapterFactory Members

        /// <summary>
        /// GetAdapterList returns this same array instance on every call.
        /// </summary>
        protected static readonly Type[] AdapterList = new Type[] { typeof(IWorkbenchAdapter) };
        /// <value> Gets the list of adaptable classes.</value>
        public Type[] GetAdapterList() {
            return AdapterList;
        }

        /// <summary>
        /// One instance of each adapter is returned for every matching node, so neither may keep
        /// per-node state.
        /// </summary>
        protected static readonly DiffProjectNodeWorkbenchAdapter DiffProjectNodeAdapter = new DiffProjectNodeWorkbenchAdapter();
        protected static readonly DiffModelNodeWorkbenchAdapter DiffModelNodeAdapter = new DiffModelNodeWorkbenchAdapter();

        /// <summary>
        /// Returns an instance of the specified adapter type for the given object.
        /// It can be any of the following objects:
        /// <list type="bullet">
        ///     <item>
        ///         <term>DiffProjectNode</term>
        ///         <description>Returns an <see cref="DiffProjectNodeWorkbenchAdapter"/></description>
        ///     </item>
        ///     <item>
        ///         <term>DiffModelNode</term>
        ///         <description>Returns an <see cref="DiffModelNodeWorkbenchAdapter"/></description>
        ///     </item>
        /// </list>
        /// </summary>
        /// <param name="adaptableObject">the object to return an adapter for</param>
        /// <param name="adapterType">the interface requested.</param>
        /// <returns>Returns the requested adapter, or <c>null</c> if no adapter available.
        /// Adapters are not guarenteed to be stable, so do not hold onto them.</returns>
        /// <seealso cref="IAdapterManager"/>
        public object GetAdapter(object adaptableObject, Type adapterType) {
            // adapterType is not checked, so these adapters come back whatever type is asked for.
            // Only IWorkbenchAdapter is listed in AdapterList.
            if (adaptableObject is LANRITEC.Core.VersionControl.Diff.DiffProjectNode)
                return DiffProjectNodeAdapter;

            if (adaptableObject is LANRITEC.Core.VersionControl.Diff.DiffNodeBPDItem)
                return DiffModelNodeAdapter;

            // Every other object gets null, including a null adaptableObject.
            return null;
        }

        #endregion
    }
}
