using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Model
{
	/// <summary>
	/// Tree content provider that asks the elements' workbench adapters for children and
	/// parents; the elements of the input are its children.
	/// </summary>
	public class BaseWorkbenchContentProvider : ITreeContentProvider
	{
		private static readonly object[] NoChildren = new object[0];

		public BaseWorkbenchContentProvider()
		{
		}

		protected IWorkbenchAdapter GetAdapter(object element)
		{
			if (element is IWorkbenchAdapter)
				return (IWorkbenchAdapter)element;
			IAdaptable adaptable = element as IAdaptable;
			return adaptable == null ? null : adaptable.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
		}

		public virtual object[] GetElements(object inputElement)
		{
			return GetChildren(inputElement);
		}

		public virtual object[] GetChildren(object parentElement)
		{
			IWorkbenchAdapter adapter = GetAdapter(parentElement);
			object[] children = adapter == null ? null : adapter.GetChildren(parentElement);
			return children != null ? children : NoChildren;
		}

		public virtual object GetParent(object element)
		{
			IWorkbenchAdapter adapter = GetAdapter(element);
			return adapter == null ? null : adapter.GetParent(element);
		}

		public virtual bool HasChildren(object element)
		{
			IDelayedTreeAdapter delayed = GetAdapter(element) as IDelayedTreeAdapter;
			if (delayed != null)
				return delayed.HasChildren(element);
			return GetChildren(element).Length > 0;
		}

		public virtual void InputChanged(Viewer viewer, object oldInput, object newInput)
		{
		}

		public virtual void Dispose()
		{
		}
	}

	/// <summary>
	/// Content provider that shows one object (e.g. a project) as the only top element, with
	/// the tree below it.
	/// </summary>
	public class SelectedWorkbenchContentProvider : BaseWorkbenchContentProvider
	{
		private object root;

		public SelectedWorkbenchContentProvider(object root)
		{
			this.root = root;
		}

		public override object[] GetElements(object inputElement)
		{
			return new object[] { root };
		}

		public override object GetParent(object element)
		{
			return element == root ? null : base.GetParent(element);
		}
	}

	/// <summary>
	/// A list of objects that adapts to a workbench adapter listing them as its children, to be
	/// used as the input of a viewer.
	/// </summary>
	public class AdaptableList : IAdaptable, IWorkbenchAdapter
	{
		private ArrayList children;

		public AdaptableList()
		{
			children = new ArrayList();
		}

		public AdaptableList(object[] elements)
		{
			children = new ArrayList(elements);
		}

		public AdaptableList Add(object element)
		{
			children.Add(element);
			return this;
		}

		public void Remove(object element)
		{
			children.Remove(element);
		}

		public int Count
		{
			get { return children.Count; }
		}

		public object[] Children
		{
			get { return children.ToArray(); }
		}

		public object GetAdapter(Type adapter)
		{
			return adapter.IsInstanceOfType(this) ? this : null;
		}

		public object[] GetChildren(object adapted)
		{
			return children.ToArray();
		}

		public object GetParent(object adapted)
		{
			return null;
		}

		public string GetLabel(object adapted)
		{
			return string.Empty;
		}

		public ImageDescriptor GetImageDescriptor(object adapted)
		{
			return null;
		}
	}
}
