using System;

namespace LANRITEC.GUI
{
	/// <summary>
	/// This class is used for all kinds of part events.
	/// </summary>
	public class PartEventArgs : EventArgs 
	{
		/// <summary>
		/// Holds the part the event is about; the constructor does not check it for null.
		/// </summary>
		protected IWorkbenchPart part;

		public PartEventArgs(IWorkbenchPart part)
		{
			this.part = part;
		}

		#region Properties

		/// <summary>
		/// Gets the part.
		/// </summary>
		public IWorkbenchPart WorkbenchPart
		{
			get { return part; }
		}

		#endregion
	}
}
