/*
 * Supplies a dynamic menu section with one entry per view in the view registry, each entry opening
 * that view in the workbench layout. ShowViewItems rebuilds the entries on every FillMenu through
 * a throwaway menu manager. A per-id table keeps one ShowViewAction per view, so repeated fills
 * reuse the same action objects.
 */
using System;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using System.Windows.Forms;
using LANRITEC.Util;
using LANRITEC.GUI.Internal.Registry;
using System.Collections;

namespace LANRITEC.GUI.Internal.Actions
{	
	public class ShowViewItems : ActionItem
	{
        private IWorkbench workbench;
        /// <summary>
        /// Maps view identifiers to their ShowViewAction; entries are added on first use and never
        /// removed.
        /// </summary>
        protected Hashtable actions = new Hashtable();
        protected bool dirty = false;

        public ShowViewItems (IWorkbench workbench, String identifier) : base(identifier)  
        {
            Assert.IsNotNull(workbench);
            this.workbench = workbench;
        }

        public override bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }

        public override bool IsDynamic
        {
            get { return true; }
        }

        /// <summary>
        /// Always reports visible and ignores assignments, so the section is never hidden.
        /// </summary>
        public override bool Visible
        {
            get 
            { 
                return true; 
            }
            set
            {
                //no op
            }
        }


        protected virtual void FillInnerMenu(IMenuManager manager)
        {
            // The manager is cleared first, so a reused manager holds only the current views.
            manager.Clear();
            IViewRegistry reg = GUIPlugin.Instance.GetViewRegistry();
            System.Collections.Generic.IEnumerable<IViewDescriptor> views = reg.Views;
            foreach (IViewDescriptor view in views)
            {
                // Views without a resolvable action are left out of the menu.
                IAction action = GetViewShowAction(view.Identifier);
                if (action != null)
                {
                    manager.Add(new ActionItem(action));
                }
            }
        }

		public override void FillMenu (ToolStripItemCollection items, int index) 
		{
			if (workbench == null)
				return;
		
            // The temporary manager only collects items; each item then writes itself into the
            // target collection at consecutive positions, so with index 3 and two views the
            // entries land at 3 and 4.
            MenuManager manager = new MenuManager("dummy", "dummy");
			FillInnerMenu(manager);
            IContributionItem[] contribution = manager.Items;
            foreach (IContributionItem item in contribution)
			    item.FillMenu (items, index++);
            
			dirty = false;
		}
	
	    /// <summary>
	    /// A view missing from the registry gives null and is not cached, so it is looked up again
	    /// on the next fill.
	    /// </summary>
	    private IAction GetViewShowAction(String id)
        {
            IAction action = actions[id] as IAction;
            if (action == null)
            {
                IViewRegistry reg = GUIPlugin.Instance.GetViewRegistry();
                IViewDescriptor view = reg.Find(id);
                if (view != null)
                {
                    action = new ShowViewAction(workbench, view);
                    actions[id] = action;
                }
            }
		    return action;
	    }
    }

    internal class ShowViewAction : LANRITEC.GUI.Actions.Action
    {
        private IWorkbench workbench;
        private IWorkbenchLayout layout;
        private IViewDescriptor viewDescriptor;
        
        internal ShowViewAction(IWorkbench workbench, IViewDescriptor viewDescriptor)
        {
            this.workbench      = workbench;
            this.layout         = workbench.WorkbenchLayout;
            this.viewDescriptor = viewDescriptor;

            Icon                = viewDescriptor.Image;
            // The identifier prefixes the view id; for example, a view id of "outline" gives
            // "ShowViewAction:outline".
            Identifier          = "ShowViewAction:" + viewDescriptor.Identifier;
            Text                = viewDescriptor.Name;
            Description         = viewDescriptor.Description;
            Accelerator         = viewDescriptor.Accelerator;
        }

        public override void Run()
        {
            try
            {
                // try to open View with viewid
                if (workbench == null)
                    return;

                // Returns quietly when there is no workbench or layout; otherwise the view is
                // opened through the layout captured in the constructor.
                if (workbench.WorkbenchLayout == null)
                    return;
                    
                layout.ShowView(viewDescriptor.Identifier);
            } 
            catch (Exception exception) 
            {
                string message = exception.ToString();
            
                // Exceptions that also implement IStatus are logged as status objects, and all
                // others as their full text.
                if (exception is LANRITEC.Core.Runtime.IStatus) 
                    GUIPlugin.Log ((LANRITEC.Core.Runtime.IStatus)exception);
                else 
                    GUIPlugin.Log (message);
			}
        }    
    }
}
