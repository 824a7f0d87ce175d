/*
 * Adds contributions to a context menu each time it is about to show. The constructor subscribes
 * to the menu's AboutToShow event and reads the viewer contributions for the menu id once. On each
 * showing, the object actions for the current selection are added first, then the static
 * contributions, then a closing separator. Dispose releases the contribution reader.
 */
using System;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Progress;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal 
{
	internal class PopupMenuExtender
	{
		private string menuId;
		private MenuManager  menu;
		private ISelectionProvider selProvider;
		private IWorkbenchPart    part;
		private ViewerActionBuilder menuReader;
		
		public PopupMenuExtender(string id, MenuManager menu,
			ISelectionProvider prov, IWorkbenchPart part) 
		{
			this.menuId    = id;
			this.menu      = menu;
			this.part      = part;
			this.selProvider   = prov;
			this.menu.AboutToShow += new MenuAboutToShowHandler(this.Menu_AboutToShow);
			ReadStaticActions();
		}
		
		/// <summary>
		/// Access to the menu group id.
		/// </summary>
		public string MenuId 
		{
			get {
				return this.menuId;
			}
		}
		
		/**
		* Add any object actions for the selected resources to the
		* supplied group.
		*/
		private void AddObjectActions(IMenuManager mgr) 
		{
			if (this.selProvider != null) {
				bool hasObjectActions =
					ObjectActionContributorManager.Manager.ContributeObjectActions(
						this.part,
						mgr, 
						this.selProvider.Selection
						);
				// A separator follows the object actions only when some were contributed, so an
				// empty selection adds no separator.
				if(hasObjectActions)
					mgr.Add(new SeparatorItem());
			}
		}

		private void AddStaticActions(IMenuManager mgr) 
		{
			if (menuReader != null)
				menuReader.Contribute(mgr, null, true);
		}

		private void ReadStaticActions() 
		{
			// A null or empty id leaves menuReader null, so the menu never gets static actions.
			if (menuId != null && menuId != String.Empty) {
				// Get the menu and load the sets.
				menuReader = new ViewerActionBuilder();
				// A failed read drops the reader so that AddStaticActions and Dispose skip it.
				if (!menuReader.ReadViewerContributions(menuId, this.selProvider, this.part))
					menuReader = null;
			}
		}

		private void TestForAdditions() 
		{
			IContributionItem addItem = menu.Find("Additions"); 	
			if (addItem == null) { 
				GUIPlugin.Log(
					"Context menu missing standard group 'Additions'. (menu id = " +
					(menuId == null ? "???" : menuId) + ")  part id = " +
					(part == null ? "???" : part.Site.Identifier) + ")"
					);
			}
		}

		public void Dispose() 
		{
			if (menuReader != null) {
				menuReader.Dispose();
			}
		}                
		

		// Called when the user right clicks on the part
		private void Menu_AboutToShow(object sender, IMenuManager menu)
		{
			// Object actions go in before the static contributions, and the closing separator is
			// added on every showing.
			this.AddObjectActions(menu);
			this.AddStaticActions(menu);
					
			menu.Add(new SeparatorItem());
		}
	}
}
