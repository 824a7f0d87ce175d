using System;

using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Progress
{
	/// <summary>
	/// Summary description for ProgressMonitorChangedArgs.
	/// </summary>
	public class ProgressMonitorChangedArgs : EventArgs
	{
		/// <summary>
		/// The IProgressMonitor that was changed.
		/// </summary>
		private IProgressMonitor monitor;
		
		/// <summary>
		/// The IAdaptable element the monitor is started for.
		/// </summary>
		private object element;
		
		/// <summary>
		/// Creates a new ProgressMonitorChanged event args.
		/// </summary>
		public ProgressMonitorChangedArgs(IProgressMonitor monitor, object element)
		{
			// Element may be null; it is only passed through to listeners.
			this.monitor = monitor;
			this.element = element;
		}
		
		/// <summary>
		/// Get the IProgressMonitor that was changed.
		/// </summary>
		public IProgressMonitor Monitor { get { return monitor; } }
		
		/// <summary>
		/// Get the IAdaptable element the monitor is started for.
		/// </summary>
		public object Element { get { return element; } }
	}
}
