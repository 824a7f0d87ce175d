using System;
using System.ComponentModel;
using System.Reflection;

namespace LANRITEC.Core.Resources.Impl.Workspace.Transactions
{
	/// <summary>
	/// An undoable change of a property of a process model object. After each change the object is
	/// queued as modified in its tree (its <c>Tree</c> property) and the tree posts its changes, so that
	/// views and editors follow.
	/// </summary>
	public class BPObjectPropertyCommand : ObjectPropertyCommand
	{
		public BPObjectPropertyCommand(object target, string propertyName, object value)
			: base(target, propertyName, value)
		{
		}

		public BPObjectPropertyCommand(object target, PropertyDescriptor descriptor, object oldValue)
			: base(target, descriptor, oldValue)
		{
		}

		protected override void OnChanged()
		{
			object target = TargetObject;
			PropertyInfo treeProperty = target.GetType().GetProperty("Tree");
			object tree = treeProperty == null ? null : treeProperty.GetValue(target, null);
			if (tree == null)
				return;
			MethodInfo enqueue = tree.GetType().GetMethod("EnqueueModification");
			MethodInfo post = tree.GetType().GetMethod("PostChanges", Type.EmptyTypes);
			if (enqueue != null && post != null)
			{
				enqueue.Invoke(tree, new object[] { target });
				post.Invoke(tree, null);
			}
		}
	}
}
