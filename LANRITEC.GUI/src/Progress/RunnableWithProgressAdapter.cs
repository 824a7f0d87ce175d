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
		/// The delegate runs if it is set, whether it is bound to an instance or to a static method.
		/// </summary>
		public void Run(IProgressMonitor monitor)
		{
			if (this.runnableDelegate != null)
				this.runnableDelegate(monitor);
		}
	}
}
