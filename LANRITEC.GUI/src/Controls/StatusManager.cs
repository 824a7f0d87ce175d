using System;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Controls
{
	/// <summary>
	/// The status bar of the main window: a strip with the message (and the contributed
	/// status items) and, at the right, the progress of running work.
	/// </summary>
	public class StatusManager : UserControl
	{
		private StatusStrip strip;
		private ToolStripStatusLabel message;
		private ProgressBarMonitor progress;
		private StatusProgressMonitor monitor;

		public StatusManager()
		{
			strip = new StatusStrip();
			strip.Dock = DockStyle.Fill;
			strip.SizingGrip = false;
			message = new ToolStripStatusLabel();
			message.Spring = true;
			message.TextAlign = ContentAlignment.MiddleLeft;
			strip.Items.Add(message);
			progress = new ProgressBarMonitor();
			progress.Dock = DockStyle.Right;
			progress.Width = 160;
			progress.Visible = false;
			Height = 24;
			Controls.Add(strip);
			Controls.Add(progress);
			monitor = new StatusProgressMonitor(this);
		}

		/// <summary>
		/// The items of the status strip (the message comes first).
		/// </summary>
		public ToolStripItemCollection Items
		{
			get { return strip.Items; }
		}

		/// <summary>
		/// The monitor that shows progress in the status bar.
		/// </summary>
		public IProgressMonitor ProgressMonitor
		{
			get { return monitor; }
		}

		public void ShowMessage(string text)
		{
			ShowMessage(null, text);
		}

		public void ShowMessage(Image image, string text)
		{
			message.ForeColor = SystemColors.ControlText;
			message.Image = image;
			message.Text = text;
		}

		public void ShowErrorMessage(string text)
		{
			ShowErrorMessage(null, text);
		}

		public void ShowErrorMessage(Image image, string text)
		{
			message.ForeColor = Color.Red;
			message.Image = image;
			message.Text = text;
		}

		/// <summary>
		/// Shows the progress of work in the status bar; calls from other threads are passed to
		/// the UI thread.
		/// </summary>
		private class StatusProgressMonitor : ProgressMonitor
		{
			private StatusManager owner;

			public StatusProgressMonitor(StatusManager owner)
			{
				this.owner = owner;
			}

			private void OnUI(MethodInvoker work)
			{
				if (owner.IsDisposed)
					return;
				if (owner.InvokeRequired)
					owner.BeginInvoke(work);
				else
					work();
			}

			public override void BeginTask(string taskName, int totalWork)
			{
				base.BeginTask(taskName, totalWork);
				OnUI(delegate
				{
					owner.ShowMessage(taskName);
					owner.progress.Visible = true;
					owner.progress.BeginTask(totalWork);
				});
			}

			public override void AddWorked(int worked)
			{
				base.AddWorked(worked);
				OnUI(delegate { owner.progress.AddWork(worked); });
			}

			public override bool IsDone
			{
				get { return base.IsDone; }
				set
				{
					base.IsDone = value;
					if (value)
						OnUI(delegate
						{
							owner.progress.Complete();
							owner.progress.Visible = false;
							owner.ShowMessage(string.Empty);
						});
				}
			}
		}
	}

	/// <summary>
	/// A progress bar driven by task steps: BeginTask sets the total (unknown when not
	/// positive), AddWork advances, Complete fills it.
	/// </summary>
	public class ProgressBarMonitor : UserControl
	{
		private ProgressBar bar;
		private int total;
		private double done;

		public ProgressBarMonitor()
		{
			bar = new ProgressBar();
			bar.Dock = DockStyle.Fill;
			bar.Minimum = 0;
			bar.Maximum = 1000;
			Controls.Add(bar);
			Height = 20;
		}

		public void BeginTask(int totalWork)
		{
			total = totalWork;
			done = 0;
			bar.Style = totalWork > 0 ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee;
			bar.Value = 0;
		}

		public void AddWork(double work)
		{
			if (total <= 0)
				return;
			done = Math.Min(total, done + work);
			bar.Value = (int)(done * bar.Maximum / total);
		}

		public void Complete()
		{
			bar.Style = ProgressBarStyle.Blocks;
			bar.Value = bar.Maximum;
		}
	}
}
