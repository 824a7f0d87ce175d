using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI;
using LANRITEC.GUI.Editors.BPMN;

namespace LANRITEC.Metrics.Views.MetricsInspector
{
	/// <summary>
	/// Implements a part listener so that the viewer follows the tree of the
	/// diagram that is in focus.
	/// </summary>
	/// <remarks>
	/// The listener subscribes to the <see cref="IPartEvents"/> of the global 
	/// layout and intercepts activation, opening, deactivation, and closing of
	/// editors.  When a diagram editor is activated or opened, the viewer is
	/// subscribed to the add events of the diagram's tree.
	/// </remarks>
	public class TreeEventListener
	{
		/// <summary>
		/// A reference to the active workbench layout
		/// </summary>
		protected IWorkbenchLayout layout = null;

        /// <summary>
        /// Workbench part that is currently active
        /// </summary>
        private IWorkbenchPart activePart = null;

		/// <summary>
		/// The metrics inspector whose viewer receives add events from the followed tree.
		/// </summary>
		protected MetricsInspector parent = null;

		/// <summary>
		/// The tree the viewer is currently subscribed to, kept so the handler can be removed
		/// before moving to another tree.
		/// </summary>
		protected BPTree tree = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="workbenchLayout">The workbench layout object.  This is used
		/// to listen for part events.</param>
		/// <param name="parent">The viewer to use as the parent for this tree event listener.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if the workbench layout is null.</exception>
		public TreeEventListener(IWorkbenchLayout workbenchLayout, MetricsInspector parent)
		{
			this.parent = parent;
			// The parent is stored before this check, so a null layout still throws after that
			// assignment.
			if(workbenchLayout == null)
				throw new System.ArgumentNullException("workbenchLayout");
			layout = workbenchLayout;

			// Initialize the active part
			activePart = (layout as IPartEvents).ActivePart;

			// Set up subscriptions for part events
			(layout as IPartEvents).PartActivated += new PartEventHandler(OnPartActivated);
			(layout as IPartEvents).PartClosed += new PartEventHandler(OnPartClosed);
			(layout as IPartEvents).PartDeactivated += new PartEventHandler(OnPartDeactivated);
			(layout as IPartEvents).PartOpened += new PartEventHandler(OnPartOpened);
		}

		/// <summary>
		/// Releases the listener.
		/// </summary>
		/// <remarks>
		/// Unsubscribes the viewer from the followed tree and the listener from part events; the
		/// inspector calls it when it is disposed.
		/// </remarks>
		public void Dispose()
		{
			if(tree != null && parent != null)
				tree.AddEvent -= parent.viewer.BPTree_AddEvent;

			// Unsubscribe from part events
			if (layout != null)
			{
				(layout as IPartEvents).PartActivated -= new PartEventHandler(OnPartActivated);
				(layout as IPartEvents).PartClosed -= new PartEventHandler(OnPartClosed);
				(layout as IPartEvents).PartDeactivated -= new PartEventHandler(OnPartDeactivated);
				(layout as IPartEvents).PartOpened -= new PartEventHandler(OnPartOpened);
				layout = null;
			}
		}

		/// <summary>
		/// Event handler for part activations.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="args">Any arguments that were sent with the event.</param>
		/// <remarks>
		/// Preserves the activated part and, if it is a diagram editor, moves the
		/// viewer's subscription to the tree of its diagram.</remarks>
		protected virtual void OnPartActivated(object sender, PartEventArgs args)
		{
			// Preserve the new part
			activePart = args.WorkbenchPart;

			// Check for a tree
			if(activePart is DiagramEditor &&
			   parent != null)
			{
				// An editor without a diagram leaves the previous tree subscription in place.
				if((activePart as DiagramEditor).Diagram != null)
				{
					// Unsubscribing from the old tree first keeps the viewer from receiving add
					// events twice or from a tree no longer shown.
					if(tree != null)
						tree.AddEvent -= parent.viewer.BPTree_AddEvent;

					tree = ((activePart as DiagramEditor).Diagram as BPObject).Tree;
					if(tree != null)
						tree.AddEvent += parent.viewer.BPTree_AddEvent;
				}                
			}
		}

		/// <summary>
		/// Event handler for part closings.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="args">Any arguments that were sent with the event.</param>
		/// <remarks>
		/// If the part closing is the part we are listening to, we set it to null.
		/// </remarks>
		protected virtual void OnPartClosed(object sender, PartEventArgs args)
		{
			if(args.WorkbenchPart == activePart)
				activePart = null;
		}

		/// <summary>
		/// Event handler for part deactivations.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="args">Any arguments that were sent with the event.</param>
		protected virtual void OnPartDeactivated(object sender, PartEventArgs args)
		{
			// Any deactivation clears the active part, whichever part is deactivated; the tree
			// subscription is kept.
			activePart = null;
		}

		/// <summary>
		/// Event handler for part openings.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="args">Any arguments that were sent with the event.</param>
		protected virtual void OnPartOpened(object sender, PartEventArgs args)
		{
			// Opening is handled like activation so the viewer follows a diagram opened without a
			// separate activation event.
			activePart = args.WorkbenchPart;
			if(activePart is DiagramEditor &&
			   parent != null)
			{
				if((activePart as DiagramEditor).Diagram != null)
				{
					if(tree != null)
						tree.AddEvent -= parent.viewer.BPTree_AddEvent;
					tree = ((activePart as DiagramEditor).Diagram as BPObject).Tree;
					if(tree != null)
						tree.AddEvent += parent.viewer.BPTree_AddEvent;
                }
			}
		}
	}
}
