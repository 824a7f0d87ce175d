using System;

namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// Begins a task on a progress monitor and marks it done when disposed, so that a task can be
	/// written as a <c>using</c> block.
	/// </summary>
	public class DisposableTask : IDisposable
	{
		private IProgressMonitor monitor;

		public DisposableTask(IProgressMonitor monitor, string taskName, int totalWork)
		{
			this.monitor = ProgressMonitor.MonitorFor(monitor);
			this.monitor.BeginTask(taskName, totalWork);
		}

		/// <summary>
		/// Marks the task done; a second call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (monitor == null)
				return;
			monitor.IsDone = true;
			monitor = null;
		}
	}
}
