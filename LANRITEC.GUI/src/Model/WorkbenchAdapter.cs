using System;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Model
{
	/// <summary>
	/// Adapter that gives the workbench the label, image, parent and children of an object.
	/// </summary>
	public interface IWorkbenchAdapter : ITreeAdapter
	{
		ImageDescriptor GetImageDescriptor(object adapted);
	}

	/// <summary>
	/// A workbench adapter that can tell whether an object has children without making them.
	/// </summary>
	public interface IDelayedWorkbenchAdapter : IWorkbenchAdapter, IDelayedTreeAdapter
	{
	}

	/// <summary>
	/// Workbench adapter that takes the tree structure from a tree adapter (or has none) and
	/// shows no image; subclasses add the images.
	/// </summary>
	public class WorkbenchAdapter : IDelayedWorkbenchAdapter
	{
		private static readonly object[] NoChildren = new object[0];
		private IDelayedTreeAdapter treeAdapter;

		public WorkbenchAdapter()
		{
		}

		public WorkbenchAdapter(IDelayedTreeAdapter treeAdapter)
		{
			this.treeAdapter = treeAdapter;
		}

		/// <summary>
		/// The tree adapter the structure comes from, or null.
		/// </summary>
		public IDelayedTreeAdapter TreeAdapter
		{
			get { return treeAdapter; }
		}

		public virtual bool HasChildren(object adapted)
		{
			if (treeAdapter != null)
				return treeAdapter.HasChildren(adapted);
			return GetChildren(adapted).Length > 0;
		}

		public virtual object GetParent(object adapted)
		{
			return treeAdapter != null ? treeAdapter.GetParent(adapted) : null;
		}

		public virtual object[] GetChildren(object adapted)
		{
			object[] children = treeAdapter != null ? treeAdapter.GetChildren(adapted) : null;
			return children != null ? children : NoChildren;
		}

		public virtual string GetLabel(object adapted)
		{
			if (treeAdapter != null)
				return treeAdapter.GetLabel(adapted);
			return adapted != null ? adapted.ToString() : string.Empty;
		}

		public virtual ImageDescriptor GetImageDescriptor(object adapted)
		{
			return null;
		}
	}
}
