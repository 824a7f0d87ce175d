/*
 * Adds a settable action set identifier to a wrapped contribution item, and leaves visibility
 * gating and forwarding to ContributionItemWrapper.
 */
using System.Windows.Forms;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal
{
	public class ActionSetContributionItem : ContributionItemWrapper, IActionSetContributionItem
	{
		private string actionSetId;
		
		public ActionSetContributionItem(IContributionItem item, string actionSetId) : base(item)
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
				actionSetId = value;
			}
		}
	}
}
