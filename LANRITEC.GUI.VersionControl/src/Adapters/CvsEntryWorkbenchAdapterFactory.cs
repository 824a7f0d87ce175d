/*
 * Provides workbench adapters for remote CVS entries. It advertises only IWorkbenchAdapter and
 * returns one shared CvsEntryWorkbenchAdapter for every ICvsRemoteEntry.
 */
#region Using Directives

using System;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.Model;

using LANRITEC.GUI.Model;

#endregion

namespace LANRITEC.GUI.VersionControl.Adapters {
	
	public class CvsEntryWorkbenchAdapterFactory : IAdapterFactory {
		
		protected static readonly Type[] AdapterList = new Type[]{typeof(LANRITEC.GUI.Model.IWorkbenchAdapter)};
		protected static readonly CvsEntryWorkbenchAdapter CvsEntryAdapter = new CvsEntryWorkbenchAdapter();
		
		public Type[] GetAdapterList() {
			return AdapterList;
		}
		
		public object GetAdapter(object adaptableObject, Type adapterType) {
			// The requested adapterType is not checked; any object that is not an ICvsRemoteEntry
			// gets null.
			if (adaptableObject is ICvsRemoteEntry) return CvsEntryAdapter;
			
			return null;
		}
	}
}
