/*
 * A group marker that also carries an action set ID, which is set at construction and can be
 * replaced through ActionSetId.
 */
namespace LANRITEC.GUI.Internal
{
	public class ActionSetSeparator : LANRITEC.GUI.Actions.GroupMarkerItem, IActionSetContributionItem
	{
		private string actionSetId;

		public ActionSetSeparator(string groupName, string actionSetId) : base(groupName, true)
		{
			this.actionSetId = actionSetId;
		}

		public string ActionSetId
		{
			get
			{
				return actionSetId;
			}
			set
			{
				this.actionSetId = value;
			}
		}
	}
}
