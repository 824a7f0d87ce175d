/*
 * Event data for a check-state change: the checkable source, the element concerned and the state,
 * all fixed at construction and exposed through read-only virtual properties.
 */
using System;

namespace LANRITEC.GUI.Viewers
{
	public class CheckStateChangedEvent : EventArgs
	{
		public CheckStateChangedEvent(ICheckable source, object element, bool state)
		{
			this.source = source;
			this.element = element;
			this.state = state;
		}

		#region Properties
		public virtual ICheckable Checkable
		{
			get { return source; }
		}

		public virtual bool Checked
		{
			get { return state; }
		}

		public virtual object Element
		{
			get { return element; }
		}
		#endregion
		private ICheckable source;
		private object element;
		private bool state;
	}
}
