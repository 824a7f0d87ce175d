using System;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI
{
    /// <summary>
    /// When built from a message, the exception carries an Error status with plugin id
    /// "LANRITEC.GUI" and code 0.
    /// </summary>
    public class WorkbenchException : CoreException
    {
        /// <summary>
        /// Initializes an instance of this class with a message.
        /// </summary>
        public WorkbenchException(string message)
            : this(new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, message, null))
        {
        }

        /// <summary>
        /// Initializes an instance of this class with a message and
        /// a root cause.
        /// </summary>
        public WorkbenchException(string message, Exception exception)
            : this(new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, message, exception))
        {
        }

        /// <summary>
        /// Initializes an instance of this class with a status object.
        /// </summary>
        public WorkbenchException(IStatus status)
            : base(status)
        {
        }
    }
}
