/*
 * Manages the action bars for one editor type, layered over parent bars. Activation and
 * deactivation switch the menu, the status bar and a lazily made toolbar manager together. A
 * forced or soft mode decides whether the toolbar is hidden or just left visible with its items
 * disabled. A nested override object reads the enabled flag, so non-retarget items are disabled
 * while the bars may not enable them. Part activation events pass the active editor on to both
 * contributors.
 */
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;

namespace LANRITEC.GUI.Internal
{
	public class EditorActionBars : ActionBars
	{
		private string type;
		/// <summary>
		/// Changed only through AddRef and RemoveRef and exposed through Ref; nothing here acts
		/// when it reaches zero.
		/// </summary>
		private int refCount;
		private IEditorActionBarContributor editorContributor;
		private IEditorActionBarContributor extensionContributor;
		private ToolItemMultiToolManager toolItemToolBarManager;
		private bool enabledAllowed = true;
		private IPartEvents partEvents    = null;

		public EditorActionBars (IActionBars parent, IPartEvents partEvents, string type) : base(parent) 
		{
			this.type = type;
			this.partEvents = partEvents;
			if (this.partEvents != null)
				partEvents.PartActivated += new PartEventHandler (PartEvents_PartActivated);
		}
		
		public override void Activate (bool forceVisibility) 
		{
			SetActive (true, forceVisibility);
		}
			
		public virtual void AddRef () 
		{
			refCount++;
		}

		public virtual IEditorActionBarContributor EditorContributor
		{
			get { return editorContributor;}
			set {editorContributor = value;}
		}

		public virtual IEditorActionBarContributor ExtensionContributor
		{
			get { return extensionContributor; }
			set { extensionContributor = value; }
		}

		public virtual string EditorType 
		{
			get { return type; }
		}

		public override IToolBarManager ToolBarManager 
		{
			get 
			{
				// Returns null when the parent has no toolbar. Otherwise the multi-tool manager is
				// built once, on first access, with the active state current at that moment.
				IToolBarManager manager = Parent.ToolBarManager;

				if (manager == null)
					return null;

				if (toolItemToolBarManager == null) 
				{
					ToolManager toolManager = manager as ToolManager;
					toolItemToolBarManager  = new ToolItemMultiToolManager (toolManager, type, Active);
					toolItemToolBarManager.ParentManager = toolManager;
					toolItemToolBarManager.Overrides = new Overrides (this);
				}

				return toolItemToolBarManager;
			}
		}
		
		public virtual int Ref 
		{
			get { return refCount; }
		}

		private bool EnabledAllowed 
		{
			get { return enabledAllowed; }
			set 
			{
				// Repeated assignments do nothing; a real change updates each toolbar item so the
				// overrides re-evaluate its enabled state.
				if (enabledAllowed == value)
					return ;
				
				enabledAllowed = value;

				if (toolItemToolBarManager != null) 
				{
					IContributionItem[] items = toolItemToolBarManager.Items;
					foreach (IContributionItem item in items)
						item.Update();
				}
			}
		}

		protected override MenuManagerWrapper CreateMenuManagerWrapper (IMenuManager menuManager)
		{
			return new EditorMenuManager (menuManager);
		}

		protected override ToolBarManagerWrapper CreateToolBarManagerWrapper (IToolBarManager toolbarManager)
		{
			// No wrapper is made here; ToolBarManager supplies its own manager instead.
			return null;
		}

		public override void Deactivate (bool forceVisibility) 
		{
			SetActive (false, forceVisibility);
		}

		public override void Dispose () 
		{
			// The handler is removed with a new delegate, which C# matches by target and method,
			// so the earlier subscription is dropped.
			base.Dispose ();
			if (partEvents != null)
				partEvents.PartActivated -= new PartEventHandler (PartEvents_PartActivated);
			if (editorContributor != null)
				editorContributor.Dispose();
			if (extensionContributor != null)
				extensionContributor.Dispose();
			if (toolItemToolBarManager != null)
				toolItemToolBarManager.Clear();
		}

		public virtual void PartChanged (IWorkbenchPart part) 
		{
			if (part is IEditor) 
			{
				IEditor editor = part as IEditor;
				if (editorContributor != null) 
					editorContributor.ActiveEditor = editor;
				if (extensionContributor != null) 
					extensionContributor.ActiveEditor = editor;
			}
		}

		public virtual void RemoveRef () 
		{
			refCount--;
		}

		private void SetActive   (bool active, bool forceVisibility) 
		{
			Active = active;
			if (MenuManager != null) 
				(MenuManager as EditorMenuManager).SetVisible (active, forceVisibility);

			// status line
			if (StatusBarManager != null) 
				(StatusBarManager as StatusBarManager).Visible = active;

			// toolbar
			SetVisible (active, forceVisibility);
		}

		private bool Visible 
		{
			get 
			{
				if (toolItemToolBarManager != null)
					return toolItemToolBarManager.Visible;
				return false;
			}
			set 
			{
				if (toolItemToolBarManager != null)
					toolItemToolBarManager.Visible = value;
			}
		}
		
		private void SetVisible (bool visible, bool forceVisibility) 
		{
			// There are four cases. Shown and forced: items may enable. Shown but not forced: the
			// toolbar is visible with its items disabled. Hidden and forced: the toolbar is
			// hidden. Hidden but not forced: the toolbar is left visible but disabled, so another
			// bar's visibility is not overwritten.
			if (visible) 
			{
				if (forceVisibility) 
				{
					if (!enabledAllowed)       
						EnabledAllowed = true;
				}
				else 
				{
					if (enabledAllowed)        
						EnabledAllowed = false;
				}

				if (!Visible)              
					Visible = true;
			}
			else 
			{
				if (forceVisibility)       
					Visible = false; 
				else  
					// do not stomp visibility changes from other bars.  
					EnabledAllowed = false; 
			}
			
			if (toolItemToolBarManager != null) 
				toolItemToolBarManager.SetVisible (visible, forceVisibility);
		}

		private void PartEvents_PartActivated (object sender, PartEventArgs args)
		{
			PartChanged (args.WorkbenchPart);
		}
			
		private class Overrides : IContributionManagerOverrides 
		{
			private EditorActionBars editorActionBars;

			public Overrides (EditorActionBars editorActionBars)
			{
				this.editorActionBars = editorActionBars;
			}
			
			public virtual OverridesEnableState GetEnabledState (IContributionItem item)
			{
				// && binds tighter than ||, so retarget actions, or any item while enabling is
				// allowed, keep their own state; all other items are disabled.
				if (item is ActionItem && (item as ActionItem).WrappedAction is LANRITEC.GUI.Internal.Actions.RetargetAction || editorActionBars.EnabledAllowed)
					return OverridesEnableState.Undefined;
				return OverridesEnableState.Disabled;
			}
		}
	}
}
