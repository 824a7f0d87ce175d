namespace LANRITEC.Core.Runtime.Jobs.Internal
{
	/// <summary>
	/// Callback interface that a synchronizer can use to notify a lock instance
	/// about a blocking acquire.
	/// <p>
	/// Classes implementing this interface are used in
	/// conjunction with LockWrapper and many methods will have a thread
	/// condition.
	/// </p>
	/// </summary>
	public class LockNotifier
	{
		/// <summary>
		/// The lock manager is fetched once per instance, so Platform.JobManager must be available
		/// before any LockNotifier is created.
		/// </summary>
		private LockManager manager = Platform.JobManager.LockManager;
	
		public LockNotifier()
		{
		}

		/// <summary>
		/// Test if the calling thread is the lock owner.  The lock owner is a thread that performs
		/// a LockWrapper.Acquire() and should remain the owner until LockWrapper.Release() or LockWrapper.Wait()
		/// is performed.
		/// </summary>
		protected internal virtual bool IsLockOwnerThread {
			get {
				return manager.IsLockOwner;
			}
		}
		    
		/// <summary>
		/// Notifies a thread object that about to block on "wait".  
		/// </summary>
		/// <param name="lockOwner">the thread object of the lock owner.</param>
		/// <returns>true to notify locks of preempt</returns>
		public virtual bool AboutToWait(ThreadClass lockOwner) {
			// Returning false by default means waiting locks are never told to preempt unless a
			// subclass overrides this.
			return false;
		}
	
		/// <summary>
		/// Notifies this object that about to release its lock.
		/// </summary>
		public virtual void AboutToRelease()
		{	
		}
	}
}
