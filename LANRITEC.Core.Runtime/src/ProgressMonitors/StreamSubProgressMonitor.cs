using System.Threading;
using System.IO;

namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// A progress monitor class that can be used to report progress on a subtask that
	/// has associated stream input/output. This class performs incremental
	/// updates based on the progress of the stream position.
	/// <p>
	/// Start the task using BeginTask, specifying the total number of bytes in the
	/// stream that will be worked, or -1 to use the remaining length of the stream.
	/// </p>
	/// </summary>
	public class StreamSubProgressMonitor : SubProgressMonitor
	{
		public const int
			RefreshIntervalMilliseconds = 250;

		protected Stream
		stream;

		/// <summary>
		/// The position of the stream when the task was begun.
		/// </summary>
		protected long
		startPosition;

		/// <summary>
		/// A Timer that regularly kicks off AddWorked calls while the task runs.
		/// This ensures the actual body of the client code is not slowed
		/// by frequent progress monitor checking.
		/// </summary>
		protected Timer
		timer;

		/// <summary>
		/// See SubProgressMonitor.
		/// </summary>
		/// <param name="stream">the stream to monitor</param>
		/// <param name="monitor">the progress monitor to forward the request to.</param>
		/// <param name="ticks">
		/// the number of work ticks allocated from the parent monitor
		/// </param>
		public
		StreamSubProgressMonitor(Stream stream, IProgressMonitor monitor, int ticks)
			: this(stream, monitor, ticks, SubTaskNameStyle.Default)
		{
		}

		/// <summary>
		/// See SubProgressMonitor.
		/// </summary>
		/// <param name="stream">the stream to monitor</param>
		/// <param name="monitor">the progress monitor to forward the request to.</param>
		/// <param name="ticks">
		/// the number of work ticks allocated from the parent monitor
		/// </param>
		/// <param name="style">
		/// a logical OR of SubTaskNameStyle constants that determine the style by which
		/// task and sub task names are passed to the parent monitor.
		/// </param>
		public StreamSubProgressMonitor
		(Stream stream, IProgressMonitor monitor, int ticks, SubTaskNameStyle style)
			: base(monitor, ticks, style)
		{
			this.stream = stream;
			this.startPosition = 0;
			this.timer = null;
		}

		protected void
		TimerAddWorked(object state)
		{
			int
				additionalBytesRead = 0;

			try
			{
				// Worked is the number of bytes already reported, rounded back from the parent
				// scale. The difference is therefore the bytes read since the last report.
				additionalBytesRead = (int)(stream.Position - startPosition) - Worked;
			}
			catch
			{
				// The underlying stream may throw when its position is read; no progress is reported then.
			}
			// This runs on a thread-pool thread, concurrently with the code reading the stream. If
			// Position threw, the value is 0 and nothing reaches the parent.
			AddWorked(additionalBytesRead);
		}

		public override void
		BeginTask
		(string taskName, int totalWork)
		{
			// Streams whose Position throws are measured from 0.
			startPosition = 0;
			try
			{
				startPosition = stream.Position;
			}
			catch
			{
			}

			// If Length throws, totalWork stays -1. The base then uses scale 0, and no timer is
			// started.
			if (totalWork == -1)
			{
				try
				{
					totalWork = (int)(stream.Length - startPosition);
				}
				catch
				{
				}
			}

			base.BeginTask(taskName, totalWork);

			if (startPosition != -1 && totalWork != -1)
			{
				// A repeated BeginTask replaces the timer rather than running two. Nested calls
				// also restart it, even though the base ignores them.
				if (timer != null)
					timer.Dispose();
				// The first poll comes after one interval, then repeats at the same interval until
				// disposed.
				timer = new Timer(new TimerCallback(this.TimerAddWorked), null, RefreshIntervalMilliseconds, RefreshIntervalMilliseconds);
			}
		}

		public override bool
		IsDone
		{
			get
			{
				return base.IsDone;
			}
			set
			{
				// The timer is stopped before the base sends the remaining ticks. Dispose does not
				// wait, so a callback already running may still finish.
				if (value && timer != null)
				{
					timer.Dispose();
					timer = null;
				}

				base.IsDone = value;
			}
		}
	}
}
