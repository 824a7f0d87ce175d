/*
 * Holds the actions created for one action set descriptor and the action bars it receives in Init.
 * Actions are appended through AddPluginAction and exposed as an array copy. Dispose disposes each
 * action and drops the bars reference. Bars stays null until Init has run.
 */
namespace LANRITEC.GUI.Internal
{
	using System;
	using System.Collections;

	using LANRITEC.Core.Runtime.Registry;
	using LANRITEC.GUI.Actions;
	using LANRITEC.GUI.Internal.Registry;

	/// <summary>
	/// A PluginActionSet represents an ActionSet defined in XML which has been
	/// instantiated.
	/// </summary>
	public class PluginActionSet : IActionSet, IDisposable 
	{
		private ActionSetDescriptor desc;
		private ArrayList pluginActions;
		private ActionSetActionBars bars;

		public PluginActionSet(ActionSetDescriptor desc) 
		{
			pluginActions = new ArrayList(4);
			this.desc = desc;
		}

		public virtual IAction[] PluginActions 
		{
			get 
			{
				// A new array is built on each read, so callers cannot change the internal list
				// through it.
				IAction[] result = new IAction[pluginActions.Count];
				pluginActions.CopyTo(result);
				return result;
			}
		}

		internal virtual ActionSetActionBars Bars 
		{
			get 
			{
				return bars;
			}
		}
		
		public virtual IConfigurationElement ConfigElement 
		{
			get 
			{
				return desc.ConfigElement;
			}
		}

		public virtual ActionSetDescriptor Desc 
		{
			get 
			{
				return desc;
			}
		}

		internal virtual void AddPluginAction(LayoutPluginAction action) 
		{
			pluginActions.Add(action);
		}

        public virtual void Dispose()
		{
            System.Collections.IEnumerator actionEntry;

			actionEntry = pluginActions.GetEnumerator();
			while(actionEntry.MoveNext()) 
			{
				PluginAction action = actionEntry.Current as PluginAction;
				action.Dispose();
			}

			bars = null;
		}
		
        public virtual void Init(IWorkbenchLayout layout, IActionBars bars)
        {
            // The cast requires an ActionSetActionBars; any other IActionBars implementation
            // throws InvalidCastException here.
            this.bars = (ActionSetActionBars)bars;
		}
	}
}
