namespace LANRITEC.Core.Runtime.Jobs
{
	/// <summary>
	/// A piece of work to run (see <see cref="RunnableAdapter"/> for a delegate).
	/// </summary>
	public interface IRunnable
	{
		void Run();
	}

	public delegate void RunnableDelegate();
}
