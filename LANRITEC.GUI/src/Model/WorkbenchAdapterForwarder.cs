namespace LANRITEC.GUI.Model
{
    using LANRITEC.Core.Runtime;
    using LANRITEC.GUI.Resources;

	/// <summary>
	/// The abstract base adapter class for plug-in developers
	/// to implement custom adapters in the Workbench UI that support
	/// lazily computing children. This sub-class of WorkbenchAdapter forwards
    /// requests to a target workbench adapter or support object.
	/// </summary>
	public abstract class WorkbenchAdapterForwarder : WorkbenchAdapter
    {
		/// <summary>
		/// Delegate calls behavior to another object. This is the source object that
        /// will be adapted on each call.
		/// </summary>
		/// <param name="adapted">the object being queried for an adapter
        ///  (must be an IAdaptable)
		/// </param>
		/// <returns> the target object
		///  </returns>
        protected abstract object GetTargetObject(object adapted);

		/// <summary>
        /// Returns the WorkbenchAdapter target on each call.  The default implementation adapts
		/// the target object (returned from <code>GetTargetObject</code>) to
        /// <code>IWorkbenchAdapter</code>.
		/// </summary>
		/// <param name="targetObject">the object being queried for an adapter
		/// </param>
		/// <returns> the workbench adapter
        /// </returns>
        protected virtual IWorkbenchAdapter GetTargetAdapter(object targetObject)
		{
            // Yields null when the target is null or not IAdaptable. A lookup result that is not
            // an IWorkbenchAdapter makes the cast throw.
            IAdaptable adaptable = targetObject == null? null : targetObject as IAdaptable;
            return adaptable == null? null : (IWorkbenchAdapter)adaptable.GetAdapter(typeof(IWorkbenchAdapter));
		}
		
		/// <summary>
		/// Returns whether the object has any children.
		/// </summary>
		/// <param name="adapted">the object
		/// </param>
		/// <returns> boolean indicating whether object has children
		/// </returns>
        public override bool HasChildren(object adapted)
        {
            // Only a delayed adapter is asked, so children can be checked without computing them.
            // Any other adapter falls back to the base answer for the original object.
            object targetObject = GetTargetObject(adapted);
            IDelayedWorkbenchAdapter delayedAdapter = this.GetTargetAdapter(targetObject) as IDelayedWorkbenchAdapter;
            if (delayedAdapter != null)
            {
                return delayedAdapter.HasChildren(targetObject);
            }
            return base.HasChildren(adapted);
		}

		/// <summary>
        /// Returns the parent for the given object only if the parent
		/// has already been computed or has a cheap lookup.
		/// </summary>
		/// <param name="adapted">the object
		/// </param>
		/// <returns> the parent or <code>null</code> if not computed
		/// </returns>
        public override object GetParent(object adapted)
        {
            // The target and its adapter are resolved again on every call, and nothing is cached.
            // With no adapter, the base implementation answers for the original object.
            object targetObject = GetTargetObject(adapted);
            IWorkbenchAdapter targetAdaptable = GetTargetAdapter(targetObject);
            if (targetAdaptable != null)
			{
				return targetAdaptable.GetParent(targetObject);
			}
			return base.GetParent(adapted);
		}
		
		/// <summary>
		/// Returns the children of this object.
        /// </summary>
		/// <param name="adapted">the object
		/// </param>
		/// <returns> the children
		/// </returns>
        public override object[] GetChildren(object adapted)
        {
            object targetObject = GetTargetObject(adapted);
            IWorkbenchAdapter targetAdaptable = GetTargetAdapter(targetObject);
            if (targetAdaptable != null)
            {
                return targetAdaptable.GetChildren(targetObject);
            }
			return base.GetChildren(adapted);
		}

		/// <summary>
		/// Returns the object label.
		/// </summary>
		/// <param name="adapted">the object
        /// </param>
		/// <returns> the object label
		/// </returns>
        public override string GetLabel(object adapted)
        {
            object targetObject = GetTargetObject(adapted);
            IWorkbenchAdapter targetAdaptable = GetTargetAdapter(targetObject);
            if (targetAdaptable != null)
            {
                return targetAdaptable.GetLabel(targetObject);
            }
			return base.GetLabel(adapted);
		}

		/// <summary>
		/// Returns the image descriptor for the given object.
		/// Returns <code>null</code> if no image is available.
		/// </summary>
		/// <param name="adapted">the object
		/// </param>
        /// <returns> an image descriptor for the element, or <code>null</code> if
		/// none
		/// </returns>
        public override ImageDescriptor GetImageDescriptor(object adapted)
        {
            object targetObject = GetTargetObject(adapted);
            IWorkbenchAdapter targetAdaptable = GetTargetAdapter(targetObject);
            if (targetAdaptable != null)
            {
                return targetAdaptable.GetImageDescriptor(targetObject);
            }
			return base.GetImageDescriptor(adapted);
		}
	}

}
