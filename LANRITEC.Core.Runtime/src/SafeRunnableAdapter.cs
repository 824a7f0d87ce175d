using System;
using LANRITEC.Util;

namespace LANRITEC.Core.Runtime
{
    /// <summary>
    /// Adapter from SafeRunnable to ISafeRunnable.
    /// </summary>
    public class SafeRunnableAdapter : ISafeRunnable
    {
        /// <summary>
        /// The delegate for the run() method.
        /// </summary>
        private SafeRunnableRunDelegate runDelegate;

        /// <summary>
        /// The exception handling delegate.
        /// </summary>
        private SafeRunnableHandleExceptionDelegate handleExceptionDelegate;

        /// <summary>
        /// Create a runnable from the given delegate for run().
        /// </summary>
        /// <param name="runDelegate">A delegate to execute
        /// when run() is invoked</param>
        public SafeRunnableAdapter(SafeRunnableRunDelegate runDelegate)
            : this(runDelegate, null)
        {
        }

        /// <summary>
        /// Create a runnable from the given delegate for run()
        /// and exception handling.
        /// </summary>
        /// <param name="runDelegate">A delegate to execute
        /// when run() is invoked</param>
        public SafeRunnableAdapter(
            SafeRunnableRunDelegate runDelegate,
            SafeRunnableHandleExceptionDelegate handleExceptionDelegate)
        {
            // The run delegate is required at construction; the exception handler may be null.
            Assert.IsNotNull(runDelegate);
            this.runDelegate = runDelegate;
            this.handleExceptionDelegate = handleExceptionDelegate;
        }

        /// <summary>
        /// The setter accepts null, and Run calls whatever delegate is set at the time.
        /// </summary>
        public SafeRunnableRunDelegate RunDelegate
        {
            get
            {
                return this.runDelegate;
            }

            set
            {
                this.runDelegate = value;
            }
        }

        public SafeRunnableHandleExceptionDelegate HandleExceptionDelegate
        {
            get
            {
                return this.handleExceptionDelegate;
            }

            set
            {
                this.handleExceptionDelegate = value;
            }
        }

        /// <see cref=" ISafeRunnable.HandleException"/>
        public void HandleException(Exception exception)
        {
            // With no handler set, the exception is dropped here without any action.
            if (handleExceptionDelegate != null)
                handleExceptionDelegate(exception);
        }

        /// <see cref=" ISafeRunnable.Run"/>
        public void Run()
        {
            // Exceptions thrown by the delegate reach the caller; Run does not pass them to
            // HandleException itself.
            runDelegate();
        }
    }
}
