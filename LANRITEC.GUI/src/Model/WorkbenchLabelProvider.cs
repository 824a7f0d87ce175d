/*
 * Derives an element's label and image descriptor from the IWorkbenchAdapter that an IAdaptable
 * element returns for that type. Elements that are not adaptable, or that return no such adapter,
 * fall back to the base LabelProvider.
 */
#region Using directives

using System;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;

#endregion

namespace LANRITEC.GUI.Model
{
    public class WorkbenchLabelProvider : LabelProvider
    {
        /// <summary>
        /// Returns the workbench adapter for the given object.
        /// </summary>
        protected IWorkbenchAdapter GetAdapter(Object obj)
        {
            // Non-adaptable objects, null included, yield no adapter, so callers use the base
            // behaviour.
            if (!(obj is IAdaptable))
                return null;

            return (obj as IAdaptable).GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
        }

        public override String GetText(Object element)
        {
            IWorkbenchAdapter adapter = GetAdapter(element);
            return adapter != null ? adapter.GetLabel(element) : base.GetText(element);
        }

        public override ImageDescriptor GetImageDescriptor(Object element)
        {
            IWorkbenchAdapter adapter = GetAdapter(element);
            return adapter != null ? adapter.GetImageDescriptor(element) : base.GetImageDescriptor(element);
        }
    }
}
