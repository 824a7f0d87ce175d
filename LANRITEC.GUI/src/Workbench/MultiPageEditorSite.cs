namespace LANRITEC.GUI.Workbench
{
	using System;
	using System.Collections;
	using LANRITEC.Util;
	using SWF = System.Windows.Forms;
	using LANRITEC.GUI.Internal;
	using LANRITEC.GUI.Internal.Registry;
	using LANRITEC.GUI.Viewers;
	using LANRITEC.GUI.Actions;

	/// <summary>
	/// A nested editor does not have its own top level IEditorSite.
	/// Therefore it mimics its containing workbench part site.
	/// </summary>
	public class MultiPageEditorSite : IEditorSite, IWorkbenchPartSite, IDisposable {
		private IEditor editor;
		/// <summary>
		/// Our multi-page editor
		/// </summary>
        private MultiPageEditor multiPageEditor;
		/// <summary>
		/// List of popup menu extenders for this page.
		/// </summary>
		private System.Collections.ArrayList menuExtenders;
		/// <summary> 
		/// The selection provider for the composite page.
		/// This provider wraps a provider registered for a particular editor
		/// and sends notice based on changes to that provider.
		/// </summary>
		private LANRITEC.GUI.Viewers.ISelectionProvider selectionProvider = null;
		
        /// <summary>
		/// Constructs a new MultiPageEditorSite.
		/// </summary>
		/// <param name="multiPageEditor">the multi-page editor
		/// </param>
		/// <param name="editor">the nested editor
		/// </param>
        public MultiPageEditorSite(MultiPageEditor multiPageEditor, IEditor editor)
        {
			// Both arguments are required. Most members forward to the containing editor's site or
			// return the nested editor.
			Assert.IsNotNull(multiPageEditor);
			Assert.IsNotNull(editor);
			this.multiPageEditor = multiPageEditor;
			this.editor = editor;
		}
        
        /// <summary>
		/// Gets the editor.
		/// </summary>
		/// <value>the editor</value>
		public virtual IEditor Editor
        {
			get
            {
				return editor;
			}
		}

		/// <summary>
		/// Return the multi-page editor.
		/// </summary>
		/// <value>The multi-page editor</value>
		public virtual MultiPageEditor MultiPageEditor
        {
			get
            {
				return multiPageEditor;
			}
		}

		/// <summary>
		/// A nested page has no action bars of its own; it shares those of the containing editor's
		/// site.
		/// </summary>
		public IActionBars ActionBars
        {
			get 
            {
				return multiPageEditor.EditorSite.ActionBars;
			}
		}
		
		/// <summary>
		/// A nested page has no contributor, so callers must handle null here.
		/// </summary>
		public IEditorActionBarContributor ActionBarContributor 
        {
			get 
		    {
				return null;
			}
		}

        /// <summary>
        /// The nested site always reports itself as hidden and has no identity: identifier,
        /// registered name and plug-in id are all empty.
        /// </summary>
        public bool Hidden
        {
	        get { return true; }
        }

        public string Identifier
        {
	        get { return string.Empty; }
        }

        public string RegisteredName
        {
	        get { return string.Empty; }
        }

        public string PluginId
        {
	        get { return string.Empty; }
        }
		
        public IWorkbenchLayout WorkbenchLayout
        {
            get
            {
                return this.MultiPageEditor.Site.WorkbenchLayout;
            }
        }
		
		/// <summary>
		/// Global actions are never resolved for a nested page; this always returns null.
		/// </summary>
		public IAction GetGlobalAction(string actionIdentifier) {
			return null;
		}
		
		/// <summary>
		/// Gets the selection provider.
		/// </summary>
		/// <value>the selection provider</value>
		public LANRITEC.GUI.Viewers.ISelectionProvider SelectionProvider 
		{
			get {
				return selectionProvider;
			}
			set 
			{
				// The old provider is unhooked before the new one is hooked, so a replaced
				// provider stops forwarding. Assigning the same provider again leaves exactly one
				// subscription, and null just unhooks.
				LANRITEC.GUI.Viewers.ISelectionProvider oldSelProvider = selectionProvider;
				selectionProvider = value;
				if(oldSelProvider != null) 
				{
					oldSelProvider.SelectionChanged -= new SelectionChangedEventHandler(SelectionProvider_SelectionChanged);
				}
				if (selectionProvider != null) 
				{
					selectionProvider.SelectionChanged += new SelectionChangedEventHandler(SelectionProvider_SelectionChanged);
				}
			}
		}
		/// <summary>
		/// Registers a context menu for extension.
		/// 
		/// This method should be used instead of directly registering a context menu
		/// with the menu service.  The context menu will be created with the `PopupMenuExtender'
		/// class so its contents can be arbitrarily extended by plugins.  
		/// Additionally, the PopupMenuExtender uses the site's selection provider to 
		/// populate its selection property.
		/// </summary>
		/// <param name="menuId">unique id within this part to denote this context menu</param>
		public void RegisterContextMenu(string menuId, LANRITEC.GUI.Actions.MenuManager menuManager, LANRITEC.GUI.Viewers.ISelectionProvider selectionProvider) 
		{
			// The list is created on first use. Dispose sets it back to null, so registering after
			// disposal starts a new list.
			if (this.menuExtenders == null)
				this.menuExtenders = new ArrayList(1);

			// The extender is bound to the nested editor, not to the multi-page editor.
			PopupMenuExtender menuExtender = new PopupMenuExtender(menuId, menuManager, selectionProvider, this.editor);

			this.menuExtenders.Add(menuExtender);
		}

        /// <summary>
        /// Through the interface, registration goes to the containing site and no local extender is
        /// created.
        /// </summary>
        void IWorkbenchPartSite.RegisterContextMenu(MenuManager menuManager, ISelectionProvider selectionProvider)
        {
            this.MultiPageEditor.Site.RegisterContextMenu(menuManager, selectionProvider);
        }

		/// <summary> 
		/// Dispose the site "private" resources
		/// </summary>
        public void Dispose()
        {
			// Disposes every extender made by RegisterContextMenu. Clearing the list makes a
			// second call do nothing.
			if (this.menuExtenders != null) 
			{
				for (int i = 0; i < this.menuExtenders.Count; i++)
					((PopupMenuExtender)this.menuExtenders[i]).Dispose();
				this.menuExtenders = null;
			}
		}
		
		/// <summary>
		/// Handles a selection changed event from the composite 
		/// page's selection provider.  This method simply forwards
		/// the event on to any listeners based on the selection
		/// provider set by the composite page.
		/// </summary>
		/// <param name="args">describes the change</param>
		protected internal virtual void HandleSelectionChanged(SelectionChangedEventArgs args) 
		{
			// Events are forwarded only when the containing site's provider is a
			// MultiPageSelectionProvider; otherwise they are dropped. The new event carries only
			// the selection.
			MultiPageSelectionProvider compositeProvider = this.MultiPageEditor.Site.SelectionProvider as MultiPageSelectionProvider;
			if (compositeProvider != null) 
			{
				SelectionChangedEventArgs selectionEvent = new SelectionChangedEventArgs(args.Selection);
				compositeProvider.FireSelectionChanged(selectionEvent);
			}
		}

		private void SelectionProvider_SelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			HandleSelectionChanged(args);
		}

    }
}
