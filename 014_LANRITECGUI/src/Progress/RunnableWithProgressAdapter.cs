using System;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Progress
{
	/// <summary>
	/// Simple implementation for IRunnableWithProgress.
	/// </summary>
	public class RunnableWithProgressAdapter : IRunnableWithProgress
	{
		private RunnableWithProgressDelegate runnableDelegate;
		public RunnableWithProgressAdapter(
			RunnableWithProgressDelegate runnableDelegate)
		{
			this.runnableDelegate = runnableDelegate;
		}

		public virtual RunnableWithProgressDelegate RunnableDelegate
		{
			set { this.runnableDelegate = value; }
			get { return this.runnableDelegate; } 
		}

		/// <summary>
		/// The delegate runs only if it is bound to an instance; a delegate on a static method has
		/// a null Target and is silently skipped.
		/// </summary>
		public void Run(IProgressMonitor monitor)
		{
			if (this.runnableDelegate != null &&
				this.runnableDelegate.Target != null)
				this.runnableDelegate(monitor);
		}
	}
}
