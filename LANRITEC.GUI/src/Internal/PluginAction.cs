using System;
using System.Windows.Forms;

using LANRITEC.Util;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;

using Action = LANRITEC.GUI.Actions.Action;

namespace LANRITEC.GUI.Internal
{	
	/// <summary>
	/// Base class for defining actions that can be executed
	/// from within the workbench. The actions are defined either in workbench views or actions
	/// sets. Each action has a number of visual appearances through the
	/// user interface: a menu item, a tool bar item, and a context-menu item.
	/// <p>
	/// Subclasses may override the <code>validateDelegate</code> and <code>initDelegate</code> methods.
	/// </p>
	/// </summary>
	/// <since>2.1</since> 
	public class PluginAction : Action, IDisposable
	{
		/// <summary>
		/// Counts the number of PluginAction instances. Used for counting
		/// unique action id. 
		/// </summary>
		static int actionCount = 0;
		
		private IActionDelegate actionDelegate;		
		private IConfigurationElement configElement;
		private string pluginId = "LANRITEC.GUI";
		private ISelection selection;
		private bool delegateError = false;
		
		/// <summary>
		/// Create an action.
		/// </summary>
		/// <param name="configElement">Common attributes from configuration file.</param>
		public PluginAction(IConfigurationElement configElement) : base(configElement)
		{		
			// The shared counter makes each identifier unique: a base identifier "Open" on the
			// third instance created becomes "Open2". It is not synchronized, so instances are
			// expected to be created on one thread.
			Identifier += (actionCount++).ToString();
			this.configElement = configElement;
			// Without an extension the plugin id keeps its default, which is then used as the
			// source of log entries written by Run.
			if (configElement != null && configElement.Extension != null)
				this.pluginId = configElement.Extension.PluginDescriptor.Identifier;
			
			// Make the action's enabled state up-to-date with no selection.
			SelectionChanged(this, new SelectionChangedEventArgs(new StructuredSelection()));
		}		

		/// <summary>
		/// Creates the UI independent delegate for this action.
		/// </summary>
		/// <since>2.1</since>
		protected void CreateDelegate() 
		{		
			if (actionDelegate == null) 
			{
				try 
				{		
					// Creation is attempted only while the delegate is null, so a successful load
					// happens once per action.
					Object obj = GUIPlugin.CreateObject(configElement, attClass);																					
					// Validation runs before Init, so a delegate of the wrong type throws here and
					// is never initialized.
					actionDelegate = ValidateDelegate(obj);															
					InitDelegate();
					// Enablement and visibility are refreshed right after creation, so the new
					// delegate sees the current selection at once.
					RefreshEnablement();
					RefreshVisibility();
				} 
				catch (Exception e) 
				{
					IStatus status = null;
					// A CoreException already carries its own status, so that status is logged as
					// is; any other exception is wrapped in a generic error status.
					if (e is CoreException)
					{
						status = ((CoreException) e).Status;
					}
					else 
					{
						status = new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, "Internal plug-in action delegate error on creation.", e);
					}					
					GUIPlugin.Log(new MultiStatus("LANRITEC.GUI", 0, new IStatus[]{status}, "Could not create action delegate for id: " + Identifier, null));					
					// Once set, this flag stops IsOkToCreateDelegate from allowing further
					// attempts on selection changes, so a failing class is not loaded and logged
					// again on every selection. Run still calls CreateDelegate directly.
					delegateError = true;										
				}
			}
		}

		/// <summary>
		/// Validate that the delegate conforms to what we expect.
		/// This method also handles wrapping it into desired wrapper objects.
		/// </summary>
		/// <param name="obj">Object to validate.</param>
		/// <returns>A validated object, possibly wrapped by a wrapper object.</returns>
		/// <since>2.1</since>
		protected virtual IActionDelegate ValidateDelegate(Object obj) 
		{			
			if (obj is IActionDelegate)
				return (obj as IActionDelegate);
			else 
				throw new WorkbenchException("Action must implement IActionDelegate");
		}
		
		/// <summary>
		/// Initialize the delegate.
		/// </summary>
		/// <since>2.1</since>
		protected virtual void InitDelegate() 
		{
			actionDelegate.Init(this);
		}

		/// <summary>
		/// Returns the action's UI independent delegate.
		/// </summary>
		/// <returns>UI independent delegate.</returns>
		/// <since>2.1</since>
		public IActionDelegate Delegate
		{
			get {return actionDelegate; }
		}
		
		/// <summary>
		/// Returns true if it is Ok to create the action delegate.
		/// 
		/// Normally, the action delegate can be instantiated if it has not been
		/// already, but this method gives the derived classes a chance to delay
		/// such creation until certain conditions are met.
		/// </summary>
		/// <since>2.1</since>
		protected virtual bool IsOkToCreateDelegate 
		{
			get
			{
				// This assumes the element has an extension; the constructor allows a null element
				// or extension, but this property does not.
				IPluginDescriptor plugin = configElement.Extension.PluginDescriptor;				
				return plugin.IsActivated && !delegateError;
			}
		}
		
		/// <summary>
		/// Refresh the enabled state.
		/// Calls delegate to calculate enablement and fires event if state changed. 
		/// </summary>
		/// <since>2.1</since>
		protected virtual void RefreshEnablement() 
		{		
			if (enablement != null)
				Enabled = enablement.IsEnabledForSelection(selection);						
			
			// Both refresh methods notify the delegate, so a full refresh gives it the same
			// selection twice.
			if (actionDelegate != null) 
				actionDelegate.SelectionChanged(this, selection);
		}
		
		/// <summary>
		/// Refresh the visible state.
		/// Calls delegate to calculate visibility and fires event if state changed. 
		/// </summary>
		/// <since>2.1</since>
		protected virtual void RefreshVisibility() 
		{		
			if (visibility != null)
				Visible = visibility.IsEnabledForSelection(selection);						
			
			if (actionDelegate != null) 
				actionDelegate.SelectionChanged(this, selection);
		}
		
		/// <summary>
		/// Runs the action by lazy-loading the delegate.
		/// </summary>
		/// <since>2.1</since>
		override public void Run() 
		{
			if (actionDelegate == null) 
			{
				// A lazy load at run time skips the IsOkToCreateDelegate check that selection
				// changes apply.
				CreateDelegate();						
				if (actionDelegate == null) 
				{					
					string actionClass = (String.IsNullOrEmpty(ClassName) ? "unknown" : ClassName);					
					string actionText = (String.IsNullOrEmpty(Text) ? "unknown" : Text);
					Platform.Log(new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, String.Format("Cannot create delegate for {0}:{1} action.", actionText, actionClass), null));
					return;
				}
			
				// This check runs only on the call that has just created the delegate. Later runs
				// do not check Enabled here.
				if (!Enabled) 
				{
					IStatus status = null;
					status = new Status(StatusSeverities.Error,
										pluginId,
										0,
										"The ActionItem should have been disabled. ",
										null);
					Platform.Log(status);	
					return;
				}
			}
		
			try 
			{
				// An exception from the delegate is logged as a warning and not rethrown, so a
				// failing handler does not reach the menu or toolbar caller.
				actionDelegate.Run(this);
			} 
			catch(Exception e) 
			{
				LANRITEC.Core.Runtime.Plugin plugin = Platform.GetParentPlugin(actionDelegate.GetType().Assembly);
				// The log entry is attributed to the plugin that owns the delegate's assembly,
				// falling back to the GUI plugin when that cannot be found.
				string id = ((plugin == null || plugin.Descriptor == null) ? "LANRITEC.GUI" : plugin.Descriptor.Identifier);
				string message = (String.IsNullOrEmpty(Text) ? "unknown" : Text);				
				message = string.Format("An exception was thrown while running {0} : {1} action", message, actionDelegate.GetType().Name);
				GUIPlugin.Log(new Status(StatusSeverities.Warning, id, 0, message, e));
			}
		}
				
		/// <summary>
		/// Notifies this action delegate that the selection has changed in the UI.
		/// Subclasses may extend.
		/// </summary>
		/// <param name="sender">Sender of the selection.</param>
		/// <param name="args">Event argumdnts containing information about the selection changed event.</param>
		internal virtual void SelectionChanged(object sender, SelectionChangedEventArgs args) 
		{					
			selection = args.Selection;
			// A null selection is replaced with the empty selection, so enablement tests and
			// delegates never receive null.
			if (selection == null)
				selection = StructuredSelection.Empty;
			
			// Creating the delegate already refreshes enablement and visibility, so the else
			// branch only runs when no creation is attempted.
			if (actionDelegate == null && IsOkToCreateDelegate) 
			{
				CreateDelegate();
			}
			else
			{
				RefreshEnablement();
				RefreshVisibility();
			}
		}

		/// <summary>
		/// Returns the action override id.
		/// </summary>
		/// <since>2.1</since>
		public virtual string OverrideActionId 
		{
			get {
				return null;
			}
		}

		/// <summary>
		/// Disposes the action.
		/// </summary>
	 	/// <since>2.1</since>
		public virtual void Dispose() {}
	}	
}
