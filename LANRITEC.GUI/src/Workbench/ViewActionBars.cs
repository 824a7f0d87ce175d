/*
 * Action bars for a view that take their menu and toolbar managers from the wrapped
 * ViewContentWrapper instead of the parent. An update refreshes the view content, then the status
 * bar, then raises the action-handlers-changed event.
 */
using System;
using System.Windows.Forms;

using LANRITEC.GUI.Actions;




namespace LANRITEC.GUI.Workbench{
	internal class ViewActionBars : ActionBars{

		private ViewContentWrapper viewContent;
        public ViewActionBars(IActionBars parent, ViewContentWrapper viewContent) : base(parent){
			
			this.viewContent = viewContent;
		}
		
		public override IMenuManager MenuManager {
			get {
				return viewContent.MenuManager;
			}
		}
		public override IToolBarManager ToolBarManager {
			get {
				return viewContent.ToolBarManager;
			}
		}

	    public override void UpdateActionBars()
        {
            viewContent.UpdateActionBars();
	        StatusBarManager.Update(false);
	        OnActionHandlersChanged(EventArgs.Empty);
	    }
	}

}//namespace
