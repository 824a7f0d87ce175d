using System;
using System.ComponentModel;
using LANRITEC.Core.Runtime.Command;

namespace LANRITEC.Core.Resources.Impl.Workspace.Transactions
{
	/// <summary>
	/// An undoable change of one property of an object. Given a property name and a value, the
	/// command sets the value; given a property descriptor and the old value (a property grid has
	/// already set the new one), the command only records the change the first time.
	/// </summary>
	public class ObjectPropertyCommand : CommandBase
	{
		private object targetObject;
		private PropertyDescriptor descriptor;
		private object oldValue;
		private object newValue;
		private bool applied;

		public ObjectPropertyCommand(object target, string propertyName, object value)
			: this(target, propertyName, value, false)
		{
		}

		/// <param name="isOldValue">True when the new value is already set and <paramref name="value"/>
		/// is the one it replaced.</param>
		public ObjectPropertyCommand(object target, string propertyName, object value, bool isOldValue)
			: this(target, TypeDescriptor.GetProperties(target)[propertyName], value, isOldValue)
		{
		}

		public ObjectPropertyCommand(object target, PropertyDescriptor descriptor, object oldValue)
			: this(target, descriptor, oldValue, true)
		{
		}

		private ObjectPropertyCommand(object target, PropertyDescriptor descriptor, object value, bool isOldValue)
			: base(descriptor == null ? string.Empty : descriptor.DisplayName)
		{
			this.targetObject = target;
			this.descriptor = descriptor;
			this.applied = isOldValue;
			if (isOldValue)
				oldValue = value;
			else
				newValue = value;
		}

		public object TargetObject
		{
			get { return targetObject; }
		}

		public override bool Execute()
		{
			if (descriptor == null)
				return false;
			if (applied)
			{
				newValue = descriptor.GetValue(targetObject);
				applied = false;
			}
			else
			{
				oldValue = descriptor.GetValue(targetObject);
				descriptor.SetValue(targetObject, newValue);
			}
			OnChanged();
			return base.Execute();
		}

		public override bool Unexecute()
		{
			descriptor.SetValue(targetObject, oldValue);
			OnChanged();
			return base.Unexecute();
		}

		/// <summary>
		/// Called after each change of the value.
		/// </summary>
		protected virtual void OnChanged()
		{
		}
	}
}
