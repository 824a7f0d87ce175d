using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Plugin action tool items are specialized for the LayoutActionToolBarManager.
	/// They carry the identifier of their assiociated action-set.
	/// </summary>
	public class PluginActionToolItem 
		: PluginActionItem, IActionSetContributionItem
	{
		private string actionSetIdentifier;

		public PluginActionToolItem(PluginAction action) : base(action)
		{
			// The action must be a LayoutPluginAction; with any other kind the cast gives null and
			// the constructor throws a NullReferenceException.
			this.ActionSetId = (action as LayoutPluginAction).ActionSetId;
		}

		#region IActionSetContributionItem Members

		public string ActionSetId
		{
			get { return actionSetIdentifier; }
			set	{ actionSetIdentifier = value; }
		}

		#endregion
	}
}
