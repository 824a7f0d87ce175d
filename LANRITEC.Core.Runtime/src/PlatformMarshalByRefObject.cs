/*
 * Answers adapter requests for a remotable object by passing itself and the requested type to the
 * platform adapter manager.
 */
using LANRITEC.Util;
using System;

namespace LANRITEC.Core.Runtime {

/*
* An implementation of IAdaptable.
*/
public class PlatformMarshalByRefObject : MarshalByRefObject, IAdaptable {

	public virtual Object GetAdapter(Type adapterType) {
		return Platform.AdapterManager.GetAdapter(this, adapterType);
	}
}
}
