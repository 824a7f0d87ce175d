using System;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Receives the progress of a long operation and tells it whether it was cancelled.
	/// </summary>
	public interface IProgressMonitor
	{
		bool IsCancelled { get; set; }
		bool IsDone { get; set; }
		string TaskName { get; set; }
		string SubTaskName { get; set; }
		int TotalWork { get; set; }
		int Worked { get; set; }
		void BeginTask(string taskName, int totalWork);
		void AddWorked(int work);
	}

	/// <summary>
	/// A progress monitor that can also show that its operation is blocked by another one.
	/// </summary>
	public interface IProgressMonitorWithBlocking : IProgressMonitor
	{
		bool IsBlocked { get; set; }
		IStatus BlockedStatus { get; set; }
	}

	/// <summary>
	/// Thrown when an operation notices that its progress monitor was cancelled.
	/// </summary>
	public class OperationCancelledException : Exception
	{
		public OperationCancelledException()
		{
		}

		public OperationCancelledException(string message) : base(message)
		{
		}
	}
}
