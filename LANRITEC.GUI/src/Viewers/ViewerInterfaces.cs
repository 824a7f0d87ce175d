using System;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// Keeps only some elements of a viewer.
	/// </summary>
	public interface IViewerFilter
	{
		bool Select(Viewer viewer, object parent, object element);
		object[] Filter(Viewer viewer, object parent, object[] elements);
	}

	/// <summary>
	/// Orders the elements of a viewer.
	/// </summary>
	public interface IViewerSorter
	{
		int Compare(Viewer viewer, object e1, object e2);
	}

	/// <summary>
	/// Supplies a viewer with its elements.
	/// </summary>
	public interface IContentProvider : IDisposable
	{
		void InputChanged(Viewer viewer, object oldInput, object newInput);
	}

	/// <summary>
	/// Content provider of a flat list: the elements of the input.
	/// </summary>
	public interface IStructuredContentProvider : IContentProvider
	{
		object[] GetElements(object inputElement);
	}

	/// <summary>
	/// Content provider of a tree.
	/// </summary>
	public interface ITreeContentProvider : IStructuredContentProvider
	{
		object[] GetChildren(object parentElement);
		object GetParent(object element);
		bool HasChildren(object element);
	}
}
