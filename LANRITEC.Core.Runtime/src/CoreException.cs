using System;

using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Thrown when an internal problem has occurred
	/// </summary>
	public class CoreException : Exception
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="status">status</param>
		public CoreException(IStatus status) : base(status.Message)
		{
			// The status is kept so callers can merge its details into a MultiStatus, not just
			// read the message.
			this.status = status;
		}
		/// <summary>
		/// Error Status
		/// </summary>
		public IStatus Status
		{
			get
			{
				return status;
			}
		}

		private IStatus status;
	}
}
