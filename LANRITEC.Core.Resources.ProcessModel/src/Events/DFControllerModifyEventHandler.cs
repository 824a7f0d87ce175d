using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
	/// <summary>
	/// Event handler for DF Controller Modification 
	/// </summary>
	public class DFControllerModifyEventHandler
	{
		/// <summary>
		/// Change notifications go to whichever controller is held when the event fires, and it can
		/// be swapped through DFController.
		/// </summary>
		private DFControllerBase fDFController = null; 

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public DFControllerModifyEventHandler (DFControllerBase theController)
		{
			fDFController = theController;
		}                
		
		/// <summary>
		/// Basic HandleModifyEvent
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleModifyEvent(BPEventArgs e)
		{            
			BPObject theObject = e.BPObj;
			// Throws NullReferenceException when no controller is set. Only the changed object
			// from the event is passed on.
			DFController.OnNotifyChange (theObject);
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
