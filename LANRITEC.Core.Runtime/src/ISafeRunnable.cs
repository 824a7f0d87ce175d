using System;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Code run by <see cref="Platform.Run"/>: an exception from Run is logged and passed to
	/// HandleException instead of reaching the caller.
	/// </summary>
	public interface ISafeRunnable
	{
		void Run();
		void HandleException(Exception exception);
	}

	public delegate void SafeRunnableRunDelegate();

	public delegate void SafeRunnableHandleExceptionDelegate(Exception exception);

	/// <summary>
	/// Handler of the <see cref="Platform.Logging"/> event.
	/// </summary>
	public delegate void LoggingEventHandler(object sender, LoggingEventArgs e);
}
