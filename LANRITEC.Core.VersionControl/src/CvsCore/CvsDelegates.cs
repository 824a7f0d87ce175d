namespace LANRITEC.Core.VersionControl
{
	/// <summary>
	/// An error line of the cvs client. Declared beside the plug-in rather than in CvsCore, so
	/// that files importing System.IO (which has its own ErrorEventHandler) still find it first.
	/// </summary>
	public delegate void ErrorEventHandler(string errorLine);
}

namespace LANRITEC.Core.VersionControl.CvsCore
{
	/// <summary>A cvs command has ended; aborted when the client could not be run.</summary>
	public delegate void DoneEventHandler(bool aborted);
	public delegate void ActionEventHandler(CvsAction action);
	public delegate void UpdateResultEventHandler(CvsUpdateResult updateResult);
	/// <summary>A line of the client's output as it was read.</summary>
	public delegate void RawLineEventHandler(string line);
	public delegate void LineReadDelegate(string line);
	public delegate void StatusEventHandler(CvsFile file);
	/// <summary>A parser has read its pipe to the end.</summary>
	public delegate void PipeDoneEventHandler();
	public delegate void ListEventHandler(ICvsEntry entry);
	public delegate void CommitActionEventHandler(CvsCommitAction action);
	public delegate void LogEntryEventHandler(CvsLogEntry logEntry);
	public delegate void CommitResultEventHandler(CvsCommitResult result);
	/// <summary>A file the repository has changed since the working revision.</summary>
	public delegate void NeedUpdateEventHandler(string file);
}
