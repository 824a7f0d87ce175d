using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
	/// <summary>
	/// Event handler for DF Controller Add
	/// </summary>
	public class DFControllerAddEventHandler
	{
		/// <summary>
		/// Notifications go to whichever controller is held when the event fires. It can be
		/// replaced through DFController.
		/// </summary>
		private DFControllerBase fDFController = null; 

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public DFControllerAddEventHandler (DFControllerBase theController)
		{
			fDFController = theController;
		}                
		
		/// <summary>
		/// Basic HandleAddEvent
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleAddEvent(BPEventArgs e)
		{            
			BPObject theObject = e.BPObj;
			// A null controller here throws NullReferenceException. Only the object from the event
			// is passed on, so other event data is dropped.
			DFController.OnNotifyAdd (theObject);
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
