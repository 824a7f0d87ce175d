using System;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Progress
{
	/// <summary>
	/// Work that reports its progress to a monitor.
	/// </summary>
	public interface IRunnableWithProgress
	{
		void Run(IProgressMonitor monitor);
	}

	/// <summary>
	/// Work given as a method, for <see cref="RunnableWithProgressAdapter"/>.
	/// </summary>
	public delegate void RunnableWithProgressDelegate(IProgressMonitor monitor);

	/// <summary>
	/// Something that runs work with progress (e.g. a progress dialog).
	/// </summary>
	public interface IRunnableContext
	{
		void Run(bool fork, bool cancelable, IRunnableWithProgress runnable);
	}

	public delegate void ProgressMonitorChangedHandler(object sender, ProgressMonitorChangedArgs args);
}

namespace LANRITEC.GUI.Progress
{
	/// <summary>
	/// Runs work with progress for a modal progress window: forked work runs on its own
	/// thread while the UI keeps handling events; otherwise it runs on the calling thread.
	/// An exception of the work is thrown again on the calling thread.
	/// </summary>
	public sealed class ModalContext
	{
		private ModalContext()
		{
		}

		public static void Run(IRunnableWithProgress runnable, bool fork, IProgressMonitor monitor)
		{
			if (!fork)
			{
				runnable.Run(monitor);
				return;
			}
			Exception error = null;
			System.Threading.Thread worker = new System.Threading.Thread(delegate()
			{
				try
				{
					runnable.Run(monitor);
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			worker.IsBackground = true;
			worker.Start();
			while (!worker.Join(20))
				System.Windows.Forms.Application.DoEvents();
			if (error != null)
				throw new System.Reflection.TargetInvocationException(error.Message, error);
		}
	}
}
