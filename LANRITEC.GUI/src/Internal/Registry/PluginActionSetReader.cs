using System.Collections;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Actions;
namespace LANRITEC.GUI.Internal.Registry
{
	
	/// <summary>
	/// This class is used to read the actions contributed to an
	/// action set extension.  We have to override the default reading
	/// policy because we want to build the action only if the user 
	/// requests it.
	/// </summary>
	internal class PluginActionSetReader:RegistryReader
	{
		
		public PluginActionSetReader()
		{
			InitBlock();
		}
		private void  InitBlock()
		{
		}
		
		/// <summary>
		/// Instantiate an action from config element
		/// </summary>
		/// <param name="element">Configuration element</param>
		/// <returns>The created action</returns>
		protected internal virtual IAction CreateAction(IConfigurationElement element)
		{
			return new PluginAction(element);
		}
		
		/// <summary>
		/// Returns the action stored in config elment
		/// </summary>
		/// <param name="actionSet">Action set descriptor</param>
		/// <returns>The actions read so far</returns>
		public virtual IAction[] ReadAction(ActionSetDescriptor actionSet)
		{
			// Actions accumulate in cache across calls, so a second call returns the earlier
			// actions as well.
			ReadElements(new IConfigurationElement[]{actionSet.ConfigElement});
			IAction[] actions=new IAction[cache.Count];
			cache.CopyTo(actions);
			return actions;
		}

		protected override bool ReadElement(IConfigurationElement element)
		{
			string tag = element.Name;
			if (tag.Equals("actionSet"))
			{
				ReadElementChildren(element);
				return true;
			}
			else if (tag.Equals("objectContribution"))
			{
				return true;
			}
			else if (tag.Equals("menu"))
			{
				return true;
			}
			else if (tag.Equals("action"))
			{
				// Only a PluginAction wrapper is built here. It is given the element so the real
				// action can be created when the user requests it.
				cache.Add(CreateAction(element));
				return true;
			}
			return false;
		}
		private System.Collections.ArrayList cache = new System.Collections.ArrayList();
	}
}
