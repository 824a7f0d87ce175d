using System;
using System.Collections;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Internal.Registry;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// This class generates and destroys action sets and coolbars for a layout.
	/// </summary>
	public class LayoutActionBuilder
	{
		IWorkbenchLayout layout;

		/// <summary>
		/// Keeps a descriptor's action set and its bars together so both can be disposed when the
		/// set is removed.
		/// </summary>
		class ActionSetHelper
		{
			public IActionSetDescriptor actionSetDescriptor;
			public IActionSet actionSet;
			public ActionBars actionBars;
			public ActionSetHelper(IActionSetDescriptor setDescriptor, IActionSet actionSet, ActionBars bars)
			{
				this.actionSetDescriptor = setDescriptor;
				this.actionSet = actionSet;
				this.actionBars = bars;
			}
		}

		//maps IActionSetDescriptor to IActionSetHelpers
		Hashtable mapDescToActionSet = new Hashtable();

		/// <summary>
		/// Layout builder constructor.
		/// <param name="layout">The attached workbench layout.</param>
		/// </summary>
		public LayoutActionBuilder(IWorkbenchLayout layout)
		{
			this.layout = layout;
		}

		/// <summary>
		/// Clear the action sets from this builder.
		/// </summary>
		public void ClearActionSet()
		{
			// Works on a snapshot of the keys because RemoveActionSet removes entries from the
			// table while it is being iterated.
			ArrayList oldSet = CopyActionSet();
			//Remove old one
			foreach (IActionSetDescriptor desc in oldSet)
				RemoveActionSet(desc);
		}

		/// <summary>
		/// Copies the action set descriptors that are currently attached
		/// to this object.
		/// </summary>
		/// <returns></returns>
		private ArrayList CopyActionSet()
		{
			ArrayList result = new ArrayList(mapDescToActionSet.Count);
			result.AddRange(mapDescToActionSet.Keys);
			return result;
		}

		/// <summary>
		/// Remove a single action set.
		/// </summary>
		/// <param name="actionSetDescriptor">Remove an action set corresponding to the given descriptor.</param>
		public void RemoveActionSet(IActionSetDescriptor actionSetDescriptor)
		{
			ActionSetHelper actionSetHelper = mapDescToActionSet[actionSetDescriptor] as ActionSetHelper;
			if (actionSetHelper != null)
			{
				// Removed from the map before disposal, so a descriptor is forgotten even if a
				// Dispose call throws.
				mapDescToActionSet.Remove(actionSetDescriptor);

				IActionSet actionSet = actionSetHelper.actionSet;
				ActionBars actionBars = actionSetHelper.actionBars;

				actionBars.Dispose();

				// Remove actions from the action bars.
				actionSet.Dispose();
			}
		}

		/// <summary>
		/// Retrieve the action sets.
		/// </summary>
		public IActionSet[] ActionSets
		{
			get
			{
				IActionSet[] results = new IActionSet[mapDescToActionSet.Values.Count];
				int i = 0;
				foreach (ActionSetHelper helper in mapDescToActionSet.Values)
					results[i++] = helper.actionSet;
				return results;
			}
		}

		/// <summary>
		/// Activates a list of action sets for a given component.
		/// </summary>
		/// <param name="newList">A list of action set descriptors.</param>
		public void ActivateActionSets(ArrayList newList)
		{
			ArrayList oldSet = CopyActionSet();

			//Remove old one
			foreach (IActionSetDescriptor desc in oldSet)
			{
				// Sets present in both lists are kept rather than rebuilt, so a layout change only
				// touches sets that differ.
				if(!newList.Contains(desc))
					RemoveActionSet(desc);
			}

			ArrayList newSet = new ArrayList();
			//Add new set
			foreach(IActionSetDescriptor desc in newList) 
			{
				//If it's already been plopped in, don't plop it in again
				if( mapDescToActionSet.ContainsKey(desc) )
					continue;

				try 
				{
					//use the id as the id of the action bars as well as the action sets
					IActionSet actionSet = desc.CreateActionSet();
					// Assumes the layout is a DefaultWorkbenchLayout; any other layout makes the
					// cast null and fails here, which is caught and logged.
					ActionBars bars = new ActionSetActionBars((layout as DefaultWorkbenchLayout).ActionBars,
						desc.Identifier);
					ActionSetHelper result = new ActionSetHelper(desc,actionSet,bars);
					// Registered before Init; if Init throws, the entry stays in the map but is
					// left out of newSet, so its bars are never processed or activated.
					mapDescToActionSet[desc] = result;
					actionSet.Init(layout,bars);
					newSet.Add(actionSet);
				} 
				catch(Exception) 
				{
					GUIPlugin.Log(
						"Unable to create action set: "+desc.Identifier);
				}
			}

			//This puts toolbars / menus in
			PluginActionSetBuilder.ProcessActionSets(newSet,layout as LayoutBase);

			//Finalize all of the action sets
			foreach(PluginActionSet actionSet in newSet)
			{
				// Bars are activated only after ProcessActionSets has added every new set's
				// toolbars and menus.
				actionSet.Bars.Activate();
			}
		}
	}
}
