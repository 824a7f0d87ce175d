using System;
using System.Collections;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// A status made of child statuses. Its severity is the highest severity of its children.
	/// </summary>
	public class MultiStatus : Status
	{
		private ArrayList children = new ArrayList();

		public MultiStatus(string pluginId, int code, string message, Exception exception)
			: base(StatusSeverities.OK, pluginId, code, message, exception)
		{
		}

		public MultiStatus(string pluginId, int code, IStatus[] newChildren, string message, Exception exception)
			: this(pluginId, code, message, exception)
		{
			if (newChildren != null)
				foreach (IStatus child in newChildren)
					Add(child);
		}

		public override bool IsMultiStatus
		{
			get { return true; }
		}

		public override IStatus[] Children
		{
			get { return (IStatus[])children.ToArray(typeof(IStatus)); }
		}

		/// <summary>
		/// Adds a child and raises the severity to the child's severity if that is higher.
		/// </summary>
		public void Add(IStatus status)
		{
			if (status == null)
				return;
			children.Add(status);
			if (status.Severity > Severity)
				Severity = status.Severity;
		}

		/// <summary>
		/// Adds each of the given statuses as a child.
		/// </summary>
		public void AddAll(IStatus status)
		{
			if (status == null)
				return;
			foreach (IStatus child in status.Children)
				Add(child);
		}

		/// <summary>
		/// Merges a status: the children of a multi-status, or the status itself.
		/// </summary>
		public void Merge(IStatus status)
		{
			if (status == null)
				return;
			if (status.IsMultiStatus)
				AddAll(status);
			else
				Add(status);
		}

		public override string ToString()
		{
			System.Text.StringBuilder buf = new System.Text.StringBuilder(base.ToString());
			buf.Append(" children=[");
			foreach (IStatus child in children)
				buf.Append(child.ToString()).Append(' ');
			buf.Append(']');
			return buf.ToString();
		}
	}
}
