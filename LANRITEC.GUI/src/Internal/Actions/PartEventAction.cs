using System;

using LANRITEC.GUI.Actions;

using Action = LANRITEC.GUI.Actions.Action;

namespace LANRITEC.GUI.Internal.Actions
{
    /// <summary> 
	/// Abstract base class for actions which only require a workbench reference.
	/// Also allows menu/tool items to respond when the active part changes, and
	/// when parts appear or are removed from the workbench.
	/// </summary>
	public abstract class PartEventAction : Action, IWorkbenchAction 
	{
		/// <summary> 
		/// The workbench layout.
		/// </summary>
		protected IWorkbenchLayout layout = null;
		/// <summary> 
		/// The workbench.
		/// </summary>
		protected IWorkbench workbench = null;
		private IWorkbenchPart activePart = null;
		
		/// <summary> 
		/// Constructs a new action using the given workbench.
		/// </summary>
		public PartEventAction(IWorkbench workbench) 
		{
			if (workbench == null) 
			{
				throw new ArgumentNullException("workbench");
			}
			
			this.workbench = workbench;			
			layout = workbench.WorkbenchLayout;		
			// The active part is taken at construction time, so the action is correct before the
			// first event arrives.
			activePart = layout.ActivePart;
			// These subscriptions keep the action alive through the layout until Dispose removes
			// them.
			layout.PartActivated += new PartEventHandler( OnPartActivated );
			layout.PartClosed += new PartEventHandler( OnPartClosed );
			layout.PartDeactivated += new PartEventHandler( OnPartDeactivated );
			layout.PartOpened += new PartEventHandler( OnPartOpened );
		}
		
		/// <summary>
		/// Returns the active part.
		/// </summary>
		public virtual IWorkbenchPart ActivePart 
		{
			get
			{
				return activePart;
			}
		}
		
		/// <summary>
		/// Tracks the activation of a part.
		/// </summary>
		protected virtual void OnPartActivated(object sender, PartEventArgs args) 
		{		
			this.activePart = args.WorkbenchPart;
		}
		
		/// <summary>
		/// Tracks the closing of a part.
		/// </summary>
		protected virtual void OnPartClosed(object sender, PartEventArgs args) 
		{						
			// Closing some other part leaves the tracked active part as it is.
			if (args.WorkbenchPart == this.activePart)
				this.activePart = null;
		}
		
		/// <summary>
		/// Tracks the deactivation of a part.
		/// </summary>
		protected virtual void OnPartDeactivated(object sender, PartEventArgs args) 
		{					
			// Any deactivation clears the part without checking which part was deactivated.
			this.activePart = null;
		}
		
		/// <summary>
		/// Tracks the opening of a part.
		/// </summary>
		protected virtual void OnPartOpened(object sender, PartEventArgs args) 
		{				
			// Nothing to do.
		}

        /// <summary>
        /// Disposes the action.
        /// </summary>
        public virtual void Dispose()
        {
            // The null workbench marks an already disposed action, so a second Dispose does
            // nothing.
            if (Object.ReferenceEquals(workbench, null))
                return;

            // Removing a new delegate works because delegates compare equal when they share the
            // same target and method.
            layout.PartActivated -= new PartEventHandler(OnPartActivated);
            layout.PartClosed -= new PartEventHandler(OnPartClosed);
            layout.PartDeactivated -= new PartEventHandler(OnPartDeactivated);
            layout.PartOpened -= new PartEventHandler(OnPartOpened);
            this.layout = null;
            this.workbench = null;
        }        
	}	
}
