using System;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Provides additional information for <see cref="Platform.Logging">platform logging Logging</see> events.
	/// </summary>
	public class LoggingEventArgs : EventArgs
	{
		/// <summary>
		/// May be a single status or a MultiStatus whose leaves carry the detail.
		/// </summary>
		private IStatus status;

		/// <summary>
		/// Initializes a new instance of the <see cref="LoggingEventArgs"/> class with the specified <see cref="IStatus"/>.
		/// </summary>
		/// <param name="status">A reference to the plug-in (or core) status that should be logged.</param>
		public LoggingEventArgs(IStatus status)
		{
			this.status = status;
		}

		/// <summary>
		/// Gets the plug-in (or core) status that should be logged.
		/// </summary>
		/// <value>The <see cref="IStatus"/> to log.</value>
		/// <remarks>The status can be a single <see cref="IStatus"/> or a multi-status (<see cref="MultiStatus"/>).
		/// In a multi-status all the leave (<see cref="IStatus"/>) entries should be logged since the top-level 
		/// multi-status isn't expected to hold significant information.</remarks>
		public IStatus Status
		{
			get { return status;  }
		}
	}
}
