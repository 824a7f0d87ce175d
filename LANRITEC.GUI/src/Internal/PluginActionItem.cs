/*
 * Menu or toolbar item for a PluginAction that, on disposal, disposes the delegate held by that
 * action.
 */
using System;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal
{
    public class PluginActionItem : ActionItem
	{
        public PluginActionItem(PluginAction action) : base(action)
        {
        }

        // cleanup stuff we allocated in PluginAction
        public override void Dispose()
        {
            // If the wrapped action is not a PluginAction, or has no delegate, nothing is
            // disposed.
            PluginAction pact = this.WrappedAction as PluginAction;
            if (pact != null)
            {
                IActionDelegate del = pact.Delegate;
                if (del != null)
                    del.Dispose();
            }
        }
    }
}
