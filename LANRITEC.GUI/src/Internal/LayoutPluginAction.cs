using LANRITEC.Core.Runtime;
using System;
using System.Collections;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal.Actions;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Layout PluginAction.
	/// </summary>
	internal class LayoutPluginAction : PluginAction, IActionSetContributionItem
	{
		#region Variables
		/// <summary>
		/// The layout.
		/// </summary>
		private IWorkbenchLayout layout;
		/// <summary>
		/// The actionSetId.
		/// </summary>
		private string actionSetId;
		/// <summary>
		/// The RetargetAction (if this is a retarget).
		/// </summary>
		private RetargetAction retargetAction;
		/// <summary>
		/// The static action list.
		/// </summary>
		static private ArrayList staticActionList;
		#endregion
		#region Constructors and Destructor
		/// <summary>
		/// The static constructor.
		/// </summary>
		static LayoutPluginAction()
		{
			// Initialize the action list.
			staticActionList = new ArrayList(50);
		}
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="actionElement">The actionElement.</param>
		/// <param name="layout">The layout.</param>
		public LayoutPluginAction(
			IConfigurationElement actionElement, 
			IWorkbenchLayout layout) 
			: base(actionElement)
		{
			// layout must not be null, since both branches dereference it. A retarget action stays
			// disabled, never gets its own delegate and forwards Run to the RetargetAction. Other
			// actions follow the layout selection instead.
			this.layout = layout;
			// Check for a retarget.
			string retarget = actionElement.GetAttribute(attRetarget);
			// If this is a retarget ...
			if (LANRITEC.GUI.Actions.Action.trueValue == retarget)
			{
				// ... then create a retarget action, for the handlers the parts register under the
				// manifest id (the action's own identifier has its running number after it).
				retargetAction = new RetargetAction(actionElement.GetAttribute(attId), layout.Workbench);
				// Add a property change handler to the retarget action.
				retargetAction.PropertyChanged += 
					new PropertyChangedHandler(RetargetAction_PropertyChanged);
				// Set the retarget's enabled state to false.
				retargetAction.Enabled = false;
				// Set the action's state to false for the same reason.
				this.Enabled = false;
			}
			else
			{
				// otherwise add a selection handler.
				layout.SelectionChanged += 
					new PartSelectionChangedEventHandler(Layout_SelectionChanged);
				// Syncs the enabled state with the selection that exists at creation, before any
				// change event arrives.
				RefreshSelection();
			}
			// The static list holds every instance until Dispose, so an action that is never
			// disposed stays reachable.
			AddToActionList(this);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Check if an action delegate should be instantiated.
		/// </summary>
		/// <value>True if OK, False otherwise.</value>
		protected override bool IsOkToCreateDelegate
		{
			get
			{
				// Excluding retarget actions here keeps RefreshActionList from creating a delegate
				// for them.
				return  base.IsOkToCreateDelegate && 
					this.layout != null && 
					this.retargetAction == null;
			}
		}
		/// <summary>
		/// Sets the action's checked state.
		/// </summary>
		public override bool Checked
		{
			set
			{
				base.Checked = value;
				// Keeps the retarget proxy's checked state in step with this action.
				if (this.retargetAction != null)
					this.retargetAction.Checked = value;
			}
		}
		#endregion
		#region PluginAction implementation
		/// <summary>
		/// Respond to property change events sent by the retarget action.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="pca">The property changed argument.</param>
		private void RetargetAction_PropertyChanged(object sender, PropertyChangedArgs pca)
		{
			// The menu item follows the handler of the active part.
			if (pca.Name == ENABLED)
				this.Enabled = this.retargetAction.Enabled;
		}
		/// <summary>
		/// Respond to selection change events sent by the layout.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The selection changed event args.</param>
		private void Layout_SelectionChanged(object sender, PartSelectionChangedEventArgs args)
		{
			RefreshSelection();
		}
		/// <summary>
		/// Adds an action to the static action list.
		/// </summary>
		/// <param name="action">The action to add to the list.</param>
		static private void AddToActionList(LayoutPluginAction action)
		{
			staticActionList.Add(action);
		}
		/// <summary>
		/// Remove an action from the static action list.
		/// </summary>
		/// <param name="action">The action to remove from the list.</param>
		static private void RemoveFromActionList(LayoutPluginAction action)
		{
			// Removing an action while RefreshActionList enumerates the list makes the enumerator
			// throw, so actions must be disposed outside that loop.
			staticActionList.Remove(action);
		}
		/// <summary>
		/// Refresh all the actions in the action list.
		/// </summary>
		static public void RefreshActionList()
		{
			// Go over all actions in the static action list.
			foreach(LayoutPluginAction action in staticActionList)
			{
				// If the action got no delegate yet ...
				if (action.Delegate == null)
				{
					// ... and if the action can now create a delegate ...
					if (action.IsOkToCreateDelegate)
					{
						// ... then create the delegate now.
						action.CreateDelegate();
					}
				}
			}
		}
		/// <summary>
		/// Validate the delegate.
		/// </summary>
		/// <param name="obj">The object to validate.</param>
		/// <returns>The validated delegate.</returns>
		protected override IActionDelegate ValidateDelegate(object obj)
		{
			// Any other delegate type throws WorkbenchException, so delegate creation fails for
			// it.
			if (obj is IWorkbenchActionDelegate)
				return obj as IWorkbenchActionDelegate;
			else
				throw new WorkbenchException("Action must implement " + 
					"IWorkbenchActionDelegate");
		}
		/// <summary>
		/// Initialize the delegate.
		/// </summary>
		protected override void InitDelegate()
		{
			((IWorkbenchActionDelegate) this.Delegate).WorkbenchLayout = this.layout;
			// The layout is set first, so the delegate already has it when the base initialization
			// runs.
			base.InitDelegate();
		}
		/// <summary>
		/// Dispose this action.
		/// </summary>
		public override void Dispose()
		{
			// Remove this action from the action list.
			RemoveFromActionList(this);
			// Dispose of the retarget proxy if there is one.
			if (this.retargetAction != null)
			{
				this.retargetAction.Dispose();
				// Cleared so later Run and Checked calls no longer reach the disposed proxy.
				this.retargetAction = null;
			}
			// Remove the selection changes listener.
			layout.SelectionChanged -= 
				new PartSelectionChangedEventHandler(Layout_SelectionChanged);

			// Delegates are created lazily and never for retarget actions, so it may still be
			// null.
			if (Delegate != null) 
				Delegate.Dispose();
		}
		/// <summary>
		/// Performs this action.
		/// </summary>
		public override void Run()
		{
			if (this.retargetAction == null)
				// ... just run this action.
				base.Run();
			else
				// ... otherwise run the retarget action.
				this.retargetAction.Run();
		}
		/// <summary>
		/// Refreshes the action selection based on the curretn layout selection.
		/// </summary>
		protected virtual void RefreshSelection()
		{
			ISelection selection = layout.GetCurrentSelection();
			this.SelectionChanged(
				this, 
				new SelectionChangedEventArgs(selection));
		}
		#endregion
		#region IActionSetContributionItem implementation
		/// <summary>
		/// The action set identifier.
		/// </summary>
		/// <value>string</value>
		public virtual string ActionSetId
		{
			get { return actionSetId; }
			set { actionSetId = value; }
		}		
		#endregion
	}
}
