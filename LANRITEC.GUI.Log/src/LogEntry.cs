using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Viewers;
using XPTable.Models;
using XPTable.Sorting;

namespace LANRITEC.GUI.Log
{
	/// <summary>
	/// Sorts rows by the LogEntry stored in Row.Tag rather than by cell text, so the sort is
	/// chronological.
	/// </summary>
	class TimeComparer : ComparerBase
    {
		public TimeComparer(TableModel tableModel, int column, SortOrder sortOrder)
			: base(tableModel, column, sortOrder)
        { }

		/// <summary>
		/// Compares two Cells
		/// </summary>
		/// <param name="cell1">The first Cell to compare</param>
		/// <param name="cell2">The second Cell to compare</param>
		/// <returns>
		/// 
		/// &lt; 0     if      cell1 &lt; cell2
		/// = 0             cell1 == cell2
		/// &gt; 0      if      cell1 &gt; cell2
		/// 
		/// </returns>
		protected override int CompareCells(Cell cell1, Cell cell2)
		{
			return this.Compare(cell1, cell2);
		}

		// Compares the timestamps of the logs
		public override int Compare(object a, object b)
		{
			Cell cell1 = (Cell)a;
			Cell cell2 = (Cell)b;

			// Nulls sort first: either a null cell or a row without a LogEntry tag orders before a
			// real entry.
			if (cell1 == null && cell2 == null)
				return 0;

			if (cell1 == null)
				return -1;

			if (cell2 == null)
				return 1;

			LogEntry item1 = cell1.Row.Tag as LogEntry;
			LogEntry item2 = cell2.Row.Tag as LogEntry;

			if (item1 == null && item2 == null)
				return 0;

			if (item1 == null)
				return -1;

			if (item2 == null)
				return 1;

			 return item1.Date.CompareTo(item2.Date);
        }
    }

	public class LogContentProvider : ITreeContentProvider
	{
		private LogView logView;

		public LogContentProvider(LogView logView)
		{
			this.logView = logView;
		}

		public bool HasChildren(object element)
		{
			LogEntry entry = element as LogEntry;
			return (entry != null) && entry.HasChildren;
		}

		public object GetParent(object element)
		{
			LogEntry entry = element as LogEntry;
			// The element argument is ignored by LogEntry, which returns its own parent.
			return (entry == null) ? null : entry.GetParent(element);
		}

		public object[] GetChildren(object parentElement)
		{
			LogEntry entry = parentElement as LogEntry;
			return (entry == null) ? null : entry.GetChildren(parentElement);
		}

		public object[] GetElements(object inputElement)
		{
			// The tree roots are always the view's full log list; the input element is unused.
			return logView.Logs;
		}

		public void InputChanged(Viewer viewer, object oldInput, object newInput)
		{ }

		public void Dispose()
		{ }
	}

	/// <summary>
	/// Class representing a log entry.
	/// </summary>
	public class LogEntry : IWorkbenchAdapter
	{
		public LogEntry()
		{ }

		public LogEntry(IStatus status)
		{
			ProcessStatus(status);
		}

		public LogEntry(IStatus status, LogSession session)
		{
			ProcessStatus(status);
			SetSession(session);
		}

		/// <summary>
		/// Gets the severity of this log.
		/// </summary>
		public virtual StatusSeverities Severity
		{
			get
			{
				return severity;
			}
		}

		/// <summary>
		/// Sets the severity of this log.
		/// </summary>
		internal virtual void SetSeverity(String severityString)
		{
			// Throws on a missing or non-numeric attribute. Any integer is accepted, and unknown
			// values display and count as Info.
			int sev = Int32.Parse(severityString);
			this.severity = (StatusSeverities)sev;
		}

		/// <summary>
		/// Gets the code 
		/// </summary>
		public virtual int Code
		{
			get
			{
				return code;
			}
		}

		/// <summary>
		/// Sets the code of this log.
		/// </summary>
		internal virtual void SetCode(String stringCode)
		{
			// Throws on a missing or non-numeric code, which aborts the rest of the file parse.
			this.code = Int32.Parse(stringCode);
		}

		/// <summary>
		/// Gets the plug-in that was custom-designed to interpret this info.
		/// </summary>
		public virtual String PluginId
		{
			get
			{
				return pluginId;
			}
		}

		/// <summary>
		/// Sets the plug-in that was custom-designed to interpret this log.
		/// </summary>
		internal virtual void SetPluginId(String pluginId)
		{
			this.pluginId = pluginId;
		}

		/// <summary>
		/// Gets the time that this status was created.
		/// </summary>
		public virtual DateTime Date
		{
			get
			{
				return date;
			}
		}

		/// <summary>
		/// Sets the time that this status was created.
		/// </summary>
		internal virtual void SetDate(String dateString)
		{
			try
			{
				// On a parse failure, the date keeps its default of DateTime.Now, the time the
				// entry object was created.
				this.date = DateTime.Parse(dateString);
			}
			catch(Exception)
			{
				// no good, ignore.
			}
		}

		/// <summary>
		/// Gets the session that this log belongs to.
		/// </summary>
		public virtual LogSession Session
		{
			get
			{
				return session;
			}
		}

		/// <summary>
		/// Sets the session that this log belongs to.
		/// </summary>
		internal virtual void SetSession(LogSession session)
		{
			this.session = session;
		}

		/// <summary>
		/// Gets the text message associated with this status.
		/// </summary>
		public virtual String Message
		{
			get
			{
				// An empty message falls back to the first child whose message (searched
				// recursively) is not empty.
				if (message != null && message != String.Empty)
					return message;

				if (children == null || children.Count == 0)
					return string.Empty;

				foreach (LogEntry entry in children)
				{
					string msg = entry.Message;
					if (msg != null && msg != String.Empty)
						return msg;
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Sets the text message associated with this status.
		/// </summary>
		internal virtual void SetMessage(String message)
		{
			this.message = message;
		}

		/// <summary>
		/// Gets any exception information associated with this status.
		/// </summary>
		public virtual String ExceptionStack
		{
			get
			{
				return exceptionStack == null ? string.Empty : exceptionStack;
			}
		}

		/// <summary>
		/// Sets any exception information associated with this log.
		/// </summary>
		internal virtual void SetExceptionStack(String exceptionStack)
		{
			this.exceptionStack = exceptionStack;
		}

		/// <summary>
		/// Gets exception type;
		/// </summary>
		public virtual string ExceptionType
		{
			get
			{
				return exceptionType == null ? string.Empty : exceptionType;
			}
		}

		/// <summary>
		/// Set exception type.
		/// </summary>
		internal virtual void SetExceptionType(string exceptionType)
		{
			this.exceptionType = exceptionType;
		}

		/// <summary>
		/// Get severity text.
		/// </summary>
		public virtual string SeverityText
		{
			get
			{
				return GetSeverityText(severity);
			}
		}

		/**
		  * @see IWorkbenchAdapter#GetParent(Object)
		  */
		public object GetParent(object adapted)
		{
			return parent;
		}

		/**
		 * @see IWorkbenchAdapter#GetLabel(Object)
		 */
		public string GetLabel(object adapted)
		{
			return SeverityText;
		}

		/**
		 * @see IWorkbenchAdapter#GetChildren(Object)
		 */
		public object[] GetChildren(Object adapted)
		{
			if (children == null)
				return new Object[0];
			return children.ToArray();
		}

		/**
		 * @see IWorkbenchAdapter#getImageDescriptor(Object)
		 */
		public ImageDescriptor GetImageDescriptor(Object adapted)
		{
			return null;
		}

		/**
		 * @see IAdaptable#getAdapter(Class)
		 */
		public object GetAdapter(Type adapterType)
		{
			if (adapterType == typeof(IWorkbenchAdapter))
				return this;
			return null;
		}

		/**
		 * @see Object#toString()
		 */
		public override String ToString()
		{
			return SeverityText;
		}

		/// <summary>
		/// Sets the parent of this entry.
		/// </summary>
		internal virtual void SetParent(LogEntry parent)
		{
			this.parent = parent;
		}

		/**
		 * Returns whether this status object has children.
		 * 
		 * @see #getChildren()
		 */
		public virtual Boolean HasChildren
		{
			get
			{
				return children != null && children.Count > 0;
			}
		}

		/* This is a utility method for converting a severity int
		 * into a human readable string.
		 * 
		 * @param severity The severity to be converted
		 * @return The severity as text one of Error, Warning and Info.
		 */
		private String GetSeverityText(StatusSeverities severity)
		{
			// This initial value is always overwritten, because the default branch covers every
			// severity.
			String result = "?"; //$NON-NLS-1$
			switch (severity)
			{
				case (StatusSeverities.Error):
					result = LogPlugin.Message.Format("Severity.Error");
					break;
				case (StatusSeverities.Warning):
					result = LogPlugin.Message.Format("Severity.Warning");
					break;
				case (StatusSeverities.Info):
				default:
					result = LogPlugin.Message.Format("Severity.Info");
					break;
			}
			return result;
		}

		// process the status object to turn into a flat format for UI
		private void ProcessStatus(IStatus status)
		{
			pluginId = string.IsNullOrEmpty(status.PluginId) ? "unknown" : status.PluginId;
			severity = status.Severity;
			code = status.Code;
			// A null or empty status message becomes a placeholder, but when there is an
			// exception, status.Message is used raw and may leave "[...]" with an empty prefix.
			message = string.IsNullOrEmpty(status.Message) ? "Unknown eror" : status.Message;
			
			System.Exception statusException = status.Exception;
			if (statusException != null)
			{
				message = string.Format("{0} [{1}]", status.Message, statusException.Message);
				exceptionStack = statusException.ToString();
				exceptionType = statusException.GetType().FullName;
			}

			IStatus[] kids = status.Children;
			// Status children are converted recursively, and each child's parent is set through
			// AddChild.
			if (kids.Length > 0)
			{
				children = new ArrayList();
				for (int i = 0; i < kids.Length; i++)
				{
					LogEntry child = new LogEntry(kids[i]);
					AddChild(child);
				}
			}
		}

		internal virtual void AddChild(LogEntry child)
		{
			if (children == null)
			{
				children = new ArrayList();
			}
			children.Add(child);
			child.SetParent(this);
		}

		private ArrayList children;
		private LogEntry parent;
		private string pluginId;
		private StatusSeverities severity;
		private int code;
		/// <summary>
		/// Entries with a missing or unparseable time show as the moment they were read.
		/// </summary>
		private DateTime date = DateTime.Now;
		private string message;
		private string exceptionStack;
		private string exceptionType;
		private LogSession session;
	}
}
