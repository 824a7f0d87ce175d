using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
	/// <summary>
	/// Event Handler for DF Controller Error
	/// </summary>
	public class DFControllerErrorEventHandler
	{
		/// <summary>
		/// Error notifications go to whichever controller is held when the event fires, and it can
		/// be swapped through DFController.
		/// </summary>
		private DFControllerBase fDFController = null; 

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public DFControllerErrorEventHandler (DFControllerBase theController)
		{
			fDFController = theController;
		}   
		
		/// <summary>
		/// Basic HandleErrorEvent
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleErrorEvent(BPErrorEventArgs e)
		{                        
			BPObject theObject = e.BPObj;
			// Severity is cast to int for the controller. The text is passed on together with the
			// object that raised the error.
			DFController.OnNotifyError (theObject, (int) e.Severity, e.Text);
		}
		
		/// <summary>
		/// Accessor to set and get the current DFcontroller
		/// </summary>
		public DFControllerBase DFController
		{
			get 
			{
				return fDFController;
			}
			set 
			{
				fDFController = value;
			}
		}
	}
}
