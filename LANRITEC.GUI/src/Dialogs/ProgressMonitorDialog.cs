/*
 * Shows a progress window while an IRunnableWithProgress runs through ModalContext.Run, and the
 * nested InternalProgressMonitor turns monitor calls into label text and progress bar updates. Run
 * stores the runnable, disables the workbench window, shows the dialog and runs the work, and
 * always ends in OnFinish, which lowers the nesting depth and closes the dialog. OnClosing lets a
 * close go through only at depth zero, then clears the run state and re-enables the workbench. In
 * a run that is not forked, each monitor change pumps the message queue so the window repaints.
 * Message and SubTask move their writes onto the UI thread with Invoke.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using LANRITEC.GUI;
using LANRITEC.GUI.Progress;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Internal.Progress;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Util;

namespace LANRITEC.GUI.Dialogs
{
	public class ProgressMonitorDialog : Form, IRunnableContext
	{
		#region " Constants "
		
		private static readonly string DefaultTaskName = GUIPlugin.Message.GetString("ProgressDialog.DefaultTaskName");

		#endregion " Constants "

		#region " Inner Class Definition "

		/// <summary>
		/// This monitor is handed to the runnable. It keeps its own task text and copies each
		/// change onto the owning dialog.
		/// </summary>
		protected class InternalProgressMonitor : ProgressMonitorWithBlocking
		{
			private ProgressMonitorDialog progressDialog;
			private string subTask = string.Empty;
			private string task = string.Empty;
			/// <summary>
			/// Copied from Run's fork argument. While it is false, each setter and method below
			/// calls InternalUpdate after it changes the dialog.
			/// </summary>
			public bool forked = false;

			public InternalProgressMonitor(ProgressMonitorDialog progressDialog)
			{
				this.progressDialog = progressDialog;
			}

			#region " Overrides "

			public override string TaskName
			{
				get
				{
					return task;
				}
				set
				{
					// A null or empty name falls back to DefaultTaskName, so an empty string shows
					// the localized default text.
					task = (value == null || value == string.Empty) ? DefaultTaskName : value;
					progressDialog.Message = task;

					if (!forked)
						progressDialog.InternalUpdate();
				}
			}

			public override bool IsDone
			{
				get
				{
					return base.IsDone;
				}
				set
				{
					base.IsDone = value;

					// The base flag is stored either way, but Complete is called on the bar only
					// while the dialog still exists.
					if (value && ! progressDialog.IsDisposed)
					{
						progressDialog.progressBar.Complete();
					}

					if (!forked)
						progressDialog.InternalUpdate();
				}
			}

			public override bool IsCancelled
			{
				get
				{
					return base.IsCancelled;
				}
				set
				{
					base.IsCancelled = value;

					// Cancelling clears any blocked state, and the BlockedStatus setter then puts
					// the task name back in the dialog.
					if (IsBlocked)
						BlockedStatus = null;

					if (!forked)
						progressDialog.InternalUpdate();
				}
			}

			public override void AddWorked(int work)
			{
				base.AddWorked(work);

				// base.AddWorked has already run, so once the dialog is disposed only the bar
				// update is skipped.
				if (progressDialog.IsDisposed)
					return;

				progressDialog.progressBar.AddWork(work);

				if (!forked)
					progressDialog.InternalUpdate();
			}

			public override void BeginTask(string taskName, int totalWork)
			{
				// TotalWork is recorded even after the dialog is gone. The name and the bar are
				// set only while the dialog exists.
				base.TotalWork = totalWork;

				if (progressDialog.IsDisposed)
					return;

				task = (taskName == null || taskName == string.Empty) ? DefaultTaskName : taskName;
				
				progressDialog.Message = task;
				progressDialog.progressBar.BeginTask(totalWork);

				if (!forked)
					progressDialog.InternalUpdate();
			}

			public override string SubTaskName
			{
				get
				{
					if (progressDialog.IsDisposed)
						return string.Empty;
					else
						return progressDialog.SubTask; 
				}
				set
				{
					subTask = (value == null || value == string.Empty) ? string.Empty : value;
					progressDialog.SubTask = value;

					if (!forked)
						progressDialog.InternalUpdate();
				}
			}

			public override IStatus BlockedStatus
			{
				get
				{
					return base.BlockedStatus;
				}
				set
				{
					base.BlockedStatus = value;
					// A null status ends blocking and restores the task name. A non-null status
					// shows its own message in place of the task name until it is cleared.
					if (value == null)
					{
						progressDialog.Message = task;
						IsBlocked = false;
					}
					else
					{
						progressDialog.Message = value.Message;
						IsBlocked = true;
					}

					if (!forked)
						progressDialog.InternalUpdate();
				}
			}

			#endregion " Overrides "
		}

		#endregion " Inner Class Definition "

		#region " Fields "
		
		// Controls
		protected ProgressBarMonitor	progressBar;
		protected Label					labelTask;
		protected Label					labelSubTask;
		protected Button				btnCancel;

		// Variables
		protected bool enableCancelButton;
		/// <summary>
		/// Starts true. IsCancelable keeps it in step with the Cancel button's Enabled state.
		/// </summary>
		protected bool isCancelable = true;
		private bool isForked;

		// The current nesting level
		private int nestingDepth = 0;
		private InternalProgressMonitor progressMonitor = null;

		protected delegate void MessageDelegate(string message);
		private IRunnableWithProgress runnableWithProgress = null;

		#endregion " Fields "

		#region " Constructors "
		
		public ProgressMonitorDialog()
		{
			InitializeComponent();

			// Create fMonitor object
			progressMonitor = new InternalProgressMonitor(this);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressMonitorDialog));
			this.btnCancel = new System.Windows.Forms.Button();
			this.labelTask = new System.Windows.Forms.Label();
			this.labelSubTask = new System.Windows.Forms.Label();
			this.progressBar = new LANRITEC.GUI.Controls.ProgressBarMonitor();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
			this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// labelTask
			// 
			this.labelTask.AccessibleDescription = resources.GetString("labelTask.AccessibleDescription");
			this.labelTask.AccessibleName = resources.GetString("labelTask.AccessibleName");
			this.labelTask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTask.Anchor")));
			this.labelTask.AutoSize = ((bool)(resources.GetObject("labelTask.AutoSize")));
			this.labelTask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTask.Dock")));
			this.labelTask.Enabled = ((bool)(resources.GetObject("labelTask.Enabled")));
			this.labelTask.Font = ((System.Drawing.Font)(resources.GetObject("labelTask.Font")));
			this.labelTask.Image = ((System.Drawing.Image)(resources.GetObject("labelTask.Image")));
			this.labelTask.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTask.ImageAlign")));
			this.labelTask.ImageIndex = ((int)(resources.GetObject("labelTask.ImageIndex")));
			this.labelTask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTask.ImeMode")));
			this.labelTask.Location = ((System.Drawing.Point)(resources.GetObject("labelTask.Location")));
			this.labelTask.Name = "labelTask";
			this.labelTask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTask.RightToLeft")));
			this.labelTask.Size = ((System.Drawing.Size)(resources.GetObject("labelTask.Size")));
			this.labelTask.TabIndex = ((int)(resources.GetObject("labelTask.TabIndex")));
			this.labelTask.Text = resources.GetString("labelTask.Text");
			this.labelTask.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTask.TextAlign")));
			this.labelTask.Visible = ((bool)(resources.GetObject("labelTask.Visible")));
			// 
			// labelSubTask
			// 
			this.labelSubTask.AccessibleDescription = resources.GetString("labelSubTask.AccessibleDescription");
			this.labelSubTask.AccessibleName = resources.GetString("labelSubTask.AccessibleName");
			this.labelSubTask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSubTask.Anchor")));
			this.labelSubTask.AutoSize = ((bool)(resources.GetObject("labelSubTask.AutoSize")));
			this.labelSubTask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSubTask.Dock")));
			this.labelSubTask.Enabled = ((bool)(resources.GetObject("labelSubTask.Enabled")));
			this.labelSubTask.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSubTask.Font = ((System.Drawing.Font)(resources.GetObject("labelSubTask.Font")));
			this.labelSubTask.Image = ((System.Drawing.Image)(resources.GetObject("labelSubTask.Image")));
			this.labelSubTask.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSubTask.ImageAlign")));
			this.labelSubTask.ImageIndex = ((int)(resources.GetObject("labelSubTask.ImageIndex")));
			this.labelSubTask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSubTask.ImeMode")));
			this.labelSubTask.Location = ((System.Drawing.Point)(resources.GetObject("labelSubTask.Location")));
			this.labelSubTask.Name = "labelSubTask";
			this.labelSubTask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSubTask.RightToLeft")));
			this.labelSubTask.Size = ((System.Drawing.Size)(resources.GetObject("labelSubTask.Size")));
			this.labelSubTask.TabIndex = ((int)(resources.GetObject("labelSubTask.TabIndex")));
			this.labelSubTask.Text = resources.GetString("labelSubTask.Text");
			this.labelSubTask.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSubTask.TextAlign")));
			this.labelSubTask.Visible = ((bool)(resources.GetObject("labelSubTask.Visible")));
			// 
			// progressBar
			// 
			this.progressBar.AccessibleDescription = resources.GetString("progressBar.AccessibleDescription");
			this.progressBar.AccessibleName = resources.GetString("progressBar.AccessibleName");
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("progressBar.Anchor")));
			this.progressBar.AutoScroll = ((bool)(resources.GetObject("progressBar.AutoScroll")));
			this.progressBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("progressBar.AutoScrollMargin")));
			this.progressBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("progressBar.AutoScrollMinSize")));
			this.progressBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("progressBar.BackgroundImage")));
			this.progressBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("progressBar.Dock")));
			this.progressBar.Enabled = ((bool)(resources.GetObject("progressBar.Enabled")));
			this.progressBar.Font = ((System.Drawing.Font)(resources.GetObject("progressBar.Font")));
			this.progressBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("progressBar.ImeMode")));
			this.progressBar.Location = ((System.Drawing.Point)(resources.GetObject("progressBar.Location")));
			this.progressBar.Name = "progressBar";
			this.progressBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("progressBar.RightToLeft")));
			this.progressBar.Size = ((System.Drawing.Size)(resources.GetObject("progressBar.Size")));
			this.progressBar.TabIndex = ((int)(resources.GetObject("progressBar.TabIndex")));
			this.progressBar.Visible = ((bool)(resources.GetObject("progressBar.Visible")));
			// 
			// ProgressMonitorDialog
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelSubTask);
			this.Controls.Add(this.labelTask);
			this.Controls.Add(this.btnCancel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ProgressMonitorDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}

		#endregion " Constructors "

		#region " IRunnable Implementation "

		public void Run(bool fork, bool cancelable, IRunnableWithProgress runnable)
		{
			// This runs before the try block, so the Cancel button state is applied even if the
			// checks below throw.
			IsCancelable = cancelable;
			
            try
			{
				Assert.IsNotNull(runnable);
				// Only one runnable per dialog at a time. runnableWithProgress is cleared by Reset
				// once the dialog actually closes.
				Assert.IsValid(runnableWithProgress == null);

				// Keep a reference to the passed in Runnable
				runnableWithProgress = runnable;
				isForked = fork;
                progressMonitor.forked = fork;

				// Prepare the dialog for execution. This must be
				// done before any of the widget operations occur.
				OnAboutToRun();

				// Execute
                ModalContext.Run(runnableWithProgress, isForked, this.ProgressMonitor);
			}
			finally
			{
				// This runs even if the runnable throws, so the depth is lowered and a close is
				// attempted in every case.
				OnFinish();
			}
		}

		#endregion " IRunnable Implementation "

		#region " IProgressMonitor methods "

		public string Message 
		{
			get 
			{
				if (IsDisposed)
					return string.Empty;
				else
					return this.labelTask.Text;
			}
			set
			{
				if (IsDisposed)
					return;

				this.InternalSetMessage(value);
			} 
		}

		protected virtual void InternalSetMessage(string message)
		{
			if (InvokeRequired)
			{
				// If the caller is not on the UI thread, then we
				// marshal the call to the UI thread
				MessageDelegate callOnUIThread = new MessageDelegate(InternalSetMessage);
				// Invoke waits until the UI thread has run the delegate, which re-enters this
				// method there with InvokeRequired false and sets the label.
				Invoke(callOnUIThread, new object[]{message});
			}
			else
				labelTask.Text = message;
		}

		public string SubTask
		{
			get 
			{
				if (IsDisposed)
					return string.Empty;
				else
					return labelSubTask.Text;
			}
			
			set
			{
				if (IsDisposed)
					return;

				InternalSetSubMessage(value);
			}
		}

		protected virtual void InternalSetSubMessage(string message)
		{
			if (InvokeRequired)
			{
				// If the caller is not on the UI thread, then we
				// marshal the call to the UI thread
				MessageDelegate callOnUIThread = new MessageDelegate(InternalSetSubMessage);
				// Same marshaling as InternalSetMessage, here for the subtask label.
				Invoke(callOnUIThread, new object[]{message});
			}
			else
				labelSubTask.Text = message;
		}

		public IProgressMonitor ProgressMonitor 
		{
			get
			{
				return progressMonitor;
			}
		}

		#endregion " IProgressMonitor methods "

		#region " Properties "
		
		public virtual bool IsCancelable 
		{
			get
			{
				return isCancelable;
			}
			set
			{
				isCancelable = value;
				// btnCancel must already exist, so this setter cannot be used before
				// InitializeComponent has run.
				btnCancel.Enabled = value;
			}
		}
		
		protected virtual void OnAboutToRun()
		{
			// The depth goes up first, and OnClosing refuses to close until OnFinish brings it
			// back down.
			IncrementDepth();

			// Add to forms list and set enabled to false
			((Form) GUIPlugin.Workbench).AddOwnedForm(this);
			((Form) GUIPlugin.Workbench).Enabled = false;

			// Show returns at once. Disabling the workbench above is what keeps the main window
			// from taking input during the run.
			Show();

			CenterToParent();
		}

		protected virtual void OnFinish()
		{
			DecrementDepth();
			// Close passes through OnClosing, which cancels it while the depth is still above
			// zero.
			Close();
		}

		protected virtual void Reset()
		{
			// Called only from OnClosing, once the close has been allowed.
			nestingDepth = 0;
			runnableWithProgress = null;
		}
		
		/// <summary>
		/// Raised by OnAboutToRun and lowered by OnFinish. OnClosing refuses to close while it is
		/// above zero.
		/// </summary>
		public virtual int NestingDepth
		{
			get
			{
				return nestingDepth;
			}
		}

		protected virtual  void IncrementDepth()
		{
			++nestingDepth;
		}

		protected virtual void DecrementDepth()
		{
			--nestingDepth;
		}
		
		#endregion " Properties "

		#region " Dialog Events "
		
		protected override void OnLoad(EventArgs e) 
		{
			base.OnLoad(e);
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e) 
		{
			base.OnClosing (e);
			
			// With a single run the depth is 1 while the work executes, so the user cannot close
			// the window mid-run. OnFinish lowers it to 0 before calling Close, so that close goes
			// through.
			e.Cancel = nestingDepth > 0;
			if (!e.Cancel) 
			{
				Reset();

				// Enable the workbench again
				((Form) GUIPlugin.Workbench).Enabled = true;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The button is disabled after one click, so cancellation is requested once. The
			// runnable sees the request through the monitor's IsCancelled.
			btnCancel.Enabled = false;
			progressMonitor.IsCancelled = true;
		}
		
		protected virtual void  InternalUpdate() 
		{
			// Processes pending window messages on the calling thread, so the labels, the bar and
			// the Cancel button respond during a run that is not forked.
			Application.DoEvents();
		}
		
		#endregion " Dialog Events "
	}
}
