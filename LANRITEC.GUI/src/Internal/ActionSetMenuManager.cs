/*
 * Menu wrapper tagged with an action set id. Wrap and WrapMenu create ActionSetContributionItem
 * objects and nested ActionSetMenuManager objects with the same id, so submenus reached through
 * Find carry it too. Items returns the wrapped menu's items without unwrapping them.
 */
using LANRITEC.GUI.Actions;
namespace LANRITEC.GUI.Internal {
	public class ActionSetMenuManager:MenuManagerWrapper {
		public ActionSetMenuManager(IMenuManager manager, string actionSetId) : base(manager) {
			this.actionSetId = actionSetId;
		}
		public override IContributionItem[] Items {
			get {
				return ParentMenuManager.Items;
			}
		}
		public override IContributionItem Find(string id) {
			IContributionItem item = ParentMenuManager.Find(id);
			if(item is ContributionItemWrapper)
				item = UnWrap(item);
			if(item is IMenuManager) {
				IMenuManager manager = (IMenuManager)item;
				// When the found menu is already a wrapper, its inner menu is wrapped instead, so
				// wrappers do not nest and the cache key is the underlying menu.
				if(manager is MenuManagerWrapper)
					manager = (manager as MenuManagerWrapper).Parent as IMenuManager;
				item = GetWrapper(manager);
			}
			return item;
		}

		protected override ContributionItemWrapper Wrap(IContributionItem item) {
			return new ActionSetContributionItem(item, actionSetId);
		}

		protected override IMenuManager WrapMenu(IMenuManager menuManager) {
			return new ActionSetMenuManager(menuManager, actionSetId);
		}

		private string actionSetId;
	}
}
