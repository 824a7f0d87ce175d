using System;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.Util;

namespace LANRITEC.GUI.Internal
{
    /// <summary>
	/// Provides default implementation for plugin actions.  
	/// 
	/// Actions based on ViewPluginActions have access to a reference to the current view.
	/// 
	/// The view action delegate is hooked into the enablement change logic of the
	/// action, and runs every time the action's state changes.  
	/// The action is hooked into the selection notification of the view.
	/// </summary>
	/// <since>2.1</since>
	public sealed class ViewPluginAction : PluginAction 
	{		
		/// <summary>
		/// This holds the view; it may be null, and in that case the delegate is never created from
		/// a selection change.
		/// </summary>
		private IView view;
		
		/// <summary>
		/// Creates an action.
		/// </summary>
		/// <param name="actionElement">Common attributes from configuration file.</param>
		/// <param name="view">Reference to the view to which the action is contributed.</param>
		/// <since>2.1</since>
		public ViewPluginAction(IConfigurationElement actionElement, IView view) : base(actionElement) 
		{
			this.view = view;
			// The selection handler is added here but never removed in this class, so the view's
			// selection provider keeps a reference to the action.
			if (this.view != null && this.view.Site.SelectionProvider != null)
				this.view.Site.SelectionProvider.SelectionChanged += new SelectionChangedEventHandler(this.SelectionChanged);
		}
		
		/// <summary>
		/// Validates that the delegate class is a view action delegate.
		/// </summary>
		/// <since>2.1</since>
		/// <returns> returns a validated object</returns>
		override protected IActionDelegate ValidateDelegate(Object obj) 
		{			
			if (obj is IViewActionDelegate)
				return (obj as IViewActionDelegate);
			else 
				throw new WorkbenchException("Action must implement IViewActionDelegate");
		}
		
		/// <summary>
		/// Initializes the view action delegate.
		/// </summary>
		/// <since>2.1</since>
		override protected void InitDelegate() 
		{			
			// The base Init runs first; the view is passed afterwards, so the delegate receives
			// both the action and the view.
			base.InitDelegate();
			((IViewActionDelegate)Delegate).Init(view);
		}

		/// <summary>
		/// We need the view!
		/// </summary>
		/// <since>2.1</since>
		override protected bool IsOkToCreateDelegate 
		{
			get 
			{
				// Without a view the view-specific Init could not be given one, so creation is
				// held back until a view exists.
				return base.IsOkToCreateDelegate && view != null;
			}
		}
	}
}
