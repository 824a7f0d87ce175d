using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using ProgressMonitorRuntime = LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.Runtime;

using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Progress
{
	/// <summary>
	/// <p>
	/// The standard progress manager for runnable with progress.
	/// </p>
	/// <p>
	/// Running something with progress<br/>
	/// Replicates workbench IProgressService API<br/>
	/// The IProgressMonitorj returned by this service may be safely used in a
	/// background thread and will automatically route progress to the UI
	/// thread.
	/// </p>
	/// </summary>
	public class ProgressManager : ProgressMonitorRuntime.IProgressManager
	{
		/// <summary>
		/// Empty IProgressMonitor array.
		/// </summary>
		protected static readonly IProgressMonitor[] EmptyMonitors =
			new IProgressMonitor[0];
		
		/// <summary>
		/// The ProgressManager singleton.
		/// </summary>
		protected static ProgressManager instance = null;
		
		/// <summary>
		/// IAdapterFactory that supports ProgressManager adaption.
		/// </summary>
		protected static AdapterFactory factory = null;
		
		/// <summary>
		/// Map of known ManagedMonitor.
		/// </summary>
		protected Hashtable monitors;
		
		/// <summary>
		/// Creates a new ProgressManager object.
		/// </summary>
		protected ProgressManager()
		{
			monitors = new Hashtable();
		}
	
		/// <summary>
		/// Get the ProgressManager singleton.
		/// </summary>
		public static ProgressManager Instance
		{
			get 
			{
				// Lazy creation without a lock: two threads reaching this together could each
				// create an instance.
				if (instance == null)
					instance = new ProgressManager();
				return instance;
			}
		}
		
		/// <summary>
		/// Register AdapterFactory for IAdaptable interface. This enables to retrieve the
		/// ProgressManager as an adapter type.
		/// </summary>
		public static void RegisterAdapters()
		{
			if (factory == null)
			{
				factory = new AdapterFactory();
				// The factory is registered for IAdaptable, so any adaptable object can be adapted
				// to the progress manager.
				Platform.AdapterManager.RegisterAdapters(factory, typeof(IAdaptable));
			}
		}
		
		/// <summary>
		/// Unregister AdapterFactory for IAdaptable interface.
		/// </summary>
		public static void UnregisterAdapters()
		{
			if (factory != null)
			{
				Platform.AdapterManager.UnregisterAdapters(factory, typeof(IAdaptable));
				factory = null;
			}
		}
		
		/// <summary>
		/// <p>
		/// Creates a progress monitor that is associated with the specified element.
		/// The method will return IDialogProgressMonitor instance.
		/// </p>
		/// <p>
		/// User should not call <code>IProgressMonitor.BeginTask</code> or
		/// <code>IProgressMonitor.Done()</code> because these calls will automatically
		/// handled by the framework. Other call of IProgressMonitor interface may be called.
		/// </p>
		/// </summary>
		/// <param name="element">The IAdaptable item with which the monitor is associated.</param>
		/// <returns>an IProgressMonitor.</returns>
		public IProgressMonitor CreateAssociated(object element) 
		{
			// The monitor is not tracked until BeginTask, so GetAssociated does not report it
			// before then.
			return new ManagedMonitor(element);
		}
		
		/// <summary>
		/// Get all running monitors for the IAdaptable element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>An array of IProgressMonitor</returns>
		public IProgressMonitor[] GetAssociated(object element)
		{
			IProgressMonitor progress = null;
			ArrayList list = null;
			// The lock guards against monitors starting or ending on background threads while the
			// table is enumerated.
			lock (monitors.SyncRoot)
			{
				foreach (ManagedMonitor monitor in monitors.Keys)
				{
					// Elements are compared by reference, not by Equals.
					if (monitor.element == element)
					{
						// The common single-monitor case avoids allocating a list.
						if (progress == null)
							progress = monitor;
						else
						{
							if (list != null)
								list.Add(monitor);
							else
							{
								list = new ArrayList();
								list.Add(progress);
								list.Add(monitor);
							}
						}
					}
				}
			}
			if (list != null)
				return (IProgressMonitor[])list.ToArray(typeof(IProgressMonitor));
			else
				return (progress != null) ? new IProgressMonitor[] { progress } : EmptyMonitors;
		}
		
		/// <summary>
		/// Event raised if a ProgressMonitor has changed because work or done was increased
		/// or the operation was run started or ended.
		/// </summary>
		private ProgressMonitorChangedHandler ProgressMonitorChangedImpl;

		/// <summary>
		/// Add a ProgressMonitorChanged handler.
		/// </summary>
		public event ProgressMonitorChangedHandler ProgressMonitorChanged
		{
			// The synchronized add and remove make subscription thread-safe against concurrent
			// changes to the delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ProgressMonitorChangedImpl += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ProgressMonitorChangedImpl -= value; }
		}

		/// <summary>
		/// Notify the ProgressMonitorChanged handler that a ProgressMonitor has changed in some way.
		/// </summary>
		/// <param name="args">The ProgressMonitorChanged arguments.</param>
		protected void OnProgressMonitorChanged(ProgressMonitorChangedArgs args)
		{
			// Handler exceptions are gathered into a status and logged, so one failing listener
			// does not break the progress call.
			IStatus status = EventInvocationHelper<ProgressMonitorChangedHandler>.
				Invoke<object, ProgressMonitorChangedArgs>(ProgressMonitorChangedImpl, this, args);
			if (!status.IsOK)
				GUIPlugin.Log(status);
		}

		/// <summary>
		/// Notify the ProgressMonitorChanged handler that a ProgressMonitor has changed in some way.
		/// </summary>
		/// <param name="monitor">the ProgressMonitor that was changed.</param>
		protected void OnProgressMonitorChanged(ManagedMonitor monitor)
		{
			lock (monitors.SyncRoot)
			{
				// Changes from monitors that are not started or already ended are dropped, so
				// listeners never see work on an unregistered monitor.
				if (!monitors.ContainsKey(monitor))
					monitor = null;
			}
			
			if (monitor != null)
			{
				OnProgressMonitorChanged(new ProgressMonitorChangedArgs(monitor, monitor.element));
			}
		}

		/// <summary>
		/// Notify the ProgressMonitorChanged handler that a ProgressMonitor was started.
		/// </summary>
		/// <param name="monitor">the ProgressMonitor that was started.</param>
		protected void OnProgressMonitorStarted(ManagedMonitor monitor)
		{
			lock (monitors.SyncRoot)
			{
				// Registration happens before the notification, so handlers can already find this
				// monitor through GetAssociated.
				monitors[monitor] = monitor.element;
			}
			OnProgressMonitorChanged(new ProgressMonitorChangedArgs(monitor, monitor.element));
		}

		/// <summary>
		/// Notify the ProgressMonitorChanged handler that a ProgressMonitor was ended.
		/// </summary>
		/// <param name="monitor">the ProgressMonitor that was ended.</param>
		protected void OnProgressMonitorEnded(ManagedMonitor monitor)
		{
			lock (monitors.SyncRoot)
			{
				// Removal precedes the final notification, so handlers see the ended monitor as no
				// longer associated.
				monitors.Remove(monitor);
			}
			OnProgressMonitorChanged(new ProgressMonitorChangedArgs(monitor, monitor.element));
		}
		
		/// <summary>
		/// IAdapterFactory for ProgressManager.
		/// </summary>
		protected class AdapterFactory : IAdapterFactory
		{
			/// <summary>
			/// List of known ProgressManager adapters.
			/// </summary>
			public readonly static Type[] AdapterList = new Type[] { typeof(ProgressMonitorRuntime.IProgressManager) };
			
			/// <summary>
			/// Returns the types which can be converted to by this factory.  
			/// </summary>
			/// <returns>List of known ProgressManager adapters.</returns>
			public Type[] GetAdapterList()
			{
				return AdapterList;
			}
	
			/// <summary>
			/// <p>
			/// Returns an object which is an instance of the given class
			/// associated with the given object.
			/// </p>
			/// <p>Always return ProgressManager instance.</p>
			/// </summary>
			/// <param name="adaptableObject">Ignored.</param>
			/// <param name="adapterType">Return the ProgressManager instance.</param>
			/// <returns>ProgressManager or null.</returns>
			public object GetAdapter(object adaptableObject, Type adapterType)
			{
				return typeof(ProgressMonitorRuntime.IProgressManager).Equals(adapterType) ?
					ProgressManager.Instance : null;
			}
		}
		
		/// <summary>
		/// IProgressMonitor implementation fireing ProgressMonitorChanged handlers.
		/// </summary>
		protected class ManagedMonitor : ProgressMonitor
		{
			/// <summary>
			/// IAdaptable that acts as host for the Monitor.
			/// </summary>
			public object element;

			/// <summary>
			/// Creates a new ManagedMonitor object.
			/// </summary>
			/// <param name="element">IAdaptable element the Monitor belongs to.</param>
			public ManagedMonitor(object element)
			{
				this.element = element;
			}
			
			/// <summary>
			/// <p>Notifies that the main task is beginning. This must only be called once
			/// on a given progress monitor instance.</p>
			/// <p>If readyToStart is false, then the task can not be actually started. The task is
			/// automatically canceled.</p>
			/// </summary>
			/// <param name="taskName">The title of the task.</param>
			/// <param name="totalWork">The total number of work units into which
			/// the work is subdivided.
			/// </param>
			public override void BeginTask(string taskName, int totalWork)
			{
				base.BeginTask(taskName, totalWork);
				// Notification follows the base call, so listeners see the new task name and
				// total.
				ProgressManager.Instance.OnProgressMonitorStarted(this);
			}

			/// <summary>
			/// <p>IsDone property.</p>
			/// <p>Notifies that the IProgressMonitor is done. This must only be called once
			/// per monitor after a <see cref="IProgressMonitor.BeginTask"/>. It must be called if the 
			/// monitor is used in a <em>try ... finally</em> block to ensure that it is
			/// released.</p>
			/// </summary>
			public override bool IsDone
			{
				get
				{
					return base.IsDone;
				}
				set
				{
					base.IsDone = value;
					// Setting IsDone to false does not re-register the monitor.
					if (value)
						ProgressManager.Instance.OnProgressMonitorEnded(this);
				}
			}
			
			/// <summary>
			/// Notifies that a given number of work units of main task has been
			/// completed. Note that this amount represents an installment, as
			/// opposed to a cumulative amount of work done to date.
			/// </summary>
			/// <param name="worked">The number of subtask worked done.</param>
			public override void AddWorked(int worked)
			{
				base.AddWorked(worked);
				ProgressManager.Instance.OnProgressMonitorChanged(this);
			}
			
			/// <summary>
			/// <p>Worked property.</p>
			/// Notifies that a given number of work units of main task has been
			/// completed.
			/// </summary>
			public override int Worked
			{
				get
				{
					return base.Worked;
				}
				set
				{
					base.Worked = value;
					ProgressManager.Instance.OnProgressMonitorChanged(this);
				}
			}
		}
		
		/// <summary>
		/// IDialogProgressMonitor helper implementation that propagates progress of the watched
		/// IProgressMonitor instance to a IDialogProgressMonitor created inside the 
		/// IDialogProgressMonitor::Run() implementation.
		/// </summary>
		protected class ProgressForwarder : IRunnableWithProgress
		{
			/// <summary>
			/// The IProgressMonitor whose progress should be forwarded.
			/// </summary>
			public IProgressMonitor watchedMonitor;

			/// <summary>
			/// Creates a new ProgressForwarder object and immediatly runs the IProgressMonitor.
			/// </summary>
			/// <param name="watchedMonitor">The IProgressMonitor whose progress should be forwarded.</param>
			public ProgressForwarder(IProgressMonitor watchedMonitor)
			{
				this.watchedMonitor = watchedMonitor;
				// The constructor blocks in the dialog until the watched monitor finishes or the
				// dialog ends.
				ProgressMonitorDialog dlg = new ProgressMonitorDialog();
				dlg.Run(true, true, this);
			}
			
			/// <summary>
			/// Start monitoring.
			/// </summary>
			/// <param name="dialogMonitor">The IProgressMonitor that does the forwarding.</param>
			public void Run(IProgressMonitor dialogMonitor)
			{
				dialogMonitor.BeginTask(watchedMonitor.TaskName, watchedMonitor.TotalWork);
				// Make sure the cancel button has a chance to be pressed
				while (true)
				{
					// Polling every 100 ms makes the dialog lag the watched monitor by up to one
					// interval.
					Thread.Sleep(100);
					// Cancel passes only from the dialog to the watched monitor; the worker must
					// check IsCancelled to actually stop.
					if (dialogMonitor.IsCancelled)
						watchedMonitor.IsCancelled = true;
					if (watchedMonitor.IsDone)
					{
						dialogMonitor.IsDone = true;
						return;
					}
					// Only the positive difference is forwarded, because AddWorked takes
					// increments; a decrease in Worked is never shown.
					int amount = watchedMonitor.Worked - dialogMonitor.Worked;
					if (amount > 0)
						dialogMonitor.AddWorked(amount);
				}
			}
		}		
	}
}
