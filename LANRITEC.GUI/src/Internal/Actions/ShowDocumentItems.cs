using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Util;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal.Actions
{
    /// <summary>
    /// Workbench action that builds the "Window &gt; Documents" pop-up menu and creates the
    /// necessary actions for activating the editors.
    /// </summary>
	public class ShowDocumentItems : ActionItem
	{
		/// <summary>
		/// Both layout events are subscribed in the constructor and removed in Dispose.
		/// </summary>
		private IWorkbench workbench;
		protected Hashtable actions = new Hashtable();
		protected bool dirty = false;
		protected bool first = false;

		/// <summary>
		/// Creates a ShowDocumentItems instance.
		/// </summary>
		/// <param name="workbench">The Workbench instance.</param>
		/// <param name="identifier">The identifier of the item.</param>
		public ShowDocumentItems(IWorkbench workbench, string identifier) : base(identifier)
		{
			Assert.IsNotNull(workbench);
			this.workbench = workbench;
			workbench.WorkbenchLayout.PartOpened += new PartEventHandler(WorkbenchLayout_PartOpened);
			workbench.WorkbenchLayout.PartClosed += new PartEventHandler(WorkbenchLayout_PartClosed);
		}

        /// <summary>
        /// Set dirty member to true if the window manager has closed/open documents. 
        /// </summary>
		public override bool Dirty
		{
			set { dirty = value; }
			get { return dirty; }
		}

        /// <summary>
        /// Returns true. This action is dynamic, a instance is used for all document windows.
        /// </summary>
		public override bool IsDynamic
		{
			get { return true; }
		}

        /// <summary>
        /// The element is only visible, if a active editor exists.
        /// </summary>
		public override bool Visible
		{
			// The menu item is hidden when no editor is active; the setter is ignored.
			get { return workbench.WorkbenchLayout.ActiveEditor != null; }
			set { /* do nothing */ }
		}

        /// <summary>
        /// Gets the actions for the context menu. The editors are activated by the action because
        /// the window manager does not activate the editors only raise a event.
        /// </summary>
        /// <param name="manager">The context menu manager</param>
		protected virtual void FillInnerMenu(IMenuManager manager)
		{
			// The menu is rebuilt from scratch each time; hidden editors get no entry and do not
			// use up a number.
			manager.Clear();
			IWorkbenchLayout layout = workbench.WorkbenchLayout;
			IEditor[] editors = layout.Editors;
			
			int i = 1;
			foreach (IEditor editor in editors)
			{
				IAction action;
				if (editor.EditorSite.Hidden) continue;
				
				action = GetDocumentShowAction(i++, editor);
				manager.Add(new ActionItem(action));
				
			}
		}

        /// <summary>
        /// Fills the application menu or context menu. This menu has the same parent as the action.
        /// </summary>
        /// <param name="items">The collection to add.</param>
        /// <param name="index">The the list update position.</param>
		public override void FillMenu(ToolStripItemCollection items, int index)
		{
			if (workbench == null) return;
			// The AboutToShow handler keeps numbers and the check mark current each time the
			// parent menu opens.
			if (!first && (this.Parent as IMenuManager) != null)
			{
				(this.Parent as IMenuManager).AboutToShow += new MenuAboutToShowHandler(ShowDocumentItems_AboutToShow);
				first = true;
			}
			MenuManager manager = new MenuManager("dummy", "dummy");

			FillInnerMenu(manager);
			IContributionItem[] innerItems = manager.Items;

			// Items are inserted at consecutive positions starting at index.
			foreach (IContributionItem item in innerItems) item.FillMenu(items, index++);
				
			// The list now matches the open editors until the next open or close event.
			dirty = false;
		}

		private IAction GetDocumentShowAction(int index, IEditor editor)
		{
			// Actions are cached per editor so the same action is reused; only the number is
			// refreshed.
			IAction action = actions[editor] as IAction;
			if (action == null)
			{
				action = new ShowDocumentAction(index, workbench, editor);
				actions[editor] = action;
			}
			(action as ShowDocumentAction).Index = index;
			return action;
		}


        /// <summary>
        /// Removes the window manager listener.
        /// </summary>
		public override void Dispose()
		{
			workbench.WorkbenchLayout.PartClosed -= new PartEventHandler(WorkbenchLayout_PartClosed);
			workbench.WorkbenchLayout.PartOpened -= new PartEventHandler(WorkbenchLayout_PartOpened);
			if (first && (this.Parent as IMenuManager) != null)
			{
				(this.Parent as IMenuManager).AboutToShow -= new MenuAboutToShowHandler(ShowDocumentItems_AboutToShow);
				first = false;
			}
			base.Dispose();
		}


		private void WorkbenchLayout_PartClosed(object sender, PartEventArgs args)
		{
			if (!(args.WorkbenchPart is IEditor)) return;
			// Dropping the cached action keeps a closed editor from holding an entry; the parent
			// is marked dirty so the menu is rebuilt.
			actions.Remove(args.WorkbenchPart);
			Parent.Dirty = true;
			dirty = true;
		}

		private void ShowDocumentItems_AboutToShow(object sender, IMenuManager menu)
		{
			IEditor[] editors = workbench.WorkbenchLayout.Editors;
			IEditor activeEditor = workbench.WorkbenchLayout.ActiveEditor;
			int i = 1;
			foreach (IEditor editor in editors)
			{
				ShowDocumentAction action = actions[editor] as ShowDocumentAction;
				// Editors without a cached action, such as hidden ones, are skipped and do not
				// consume a number.
				if (action == null)
				{
					continue;
				}
				action.Index = i++;
				// Only the active editor's entry is checked.
				action.Checked = editor == activeEditor;
			}
		}

		private void WorkbenchLayout_PartOpened(object sender, PartEventArgs args)
		{
			if (!(args.WorkbenchPart is IEditor)) return;
			Parent.Dirty = true;
			dirty = true;
		}
	}
}
