using System;
using System.Collections;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// A selection in a viewer or part.
	/// </summary>
	public interface ISelection
	{
		bool IsEmpty { get; }
	}

	/// <summary>
	/// A selection of a list of elements.
	/// </summary>
	public interface IStructuredSelection : ISelection
	{
		object FirstElement { get; }
		int Count { get; }
		IEnumerator Enumerator { get; }
		object[] ToArray();
		ArrayList ToArrayList();
	}

	/// <summary>
	/// Something that has a selection and tells when it changes.
	/// </summary>
	public interface ISelectionProvider
	{
		ISelection Selection { get; set; }
		event SelectionChangedEventHandler SelectionChanged;
	}

	/// <summary>
	/// A provider of a second, checked selection (check boxes of a viewer).
	/// </summary>
	public interface ICheckedSelectionProvider
	{
		ISelection CheckedSelection { get; set; }
		event SelectionChangedEventHandler CheckedSelectionChanged;
	}

	/// <summary>
	/// A viewer whose elements can be checked.
	/// </summary>
	public interface ICheckable
	{
		bool GetChecked(object element);
		bool SetChecked(object element, bool state);
		event CheckStateEventHandler CheckStateChanged;
	}

	public delegate void CheckStateEventHandler(object sender, CheckStateChangedEvent e);

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs args);

	/// <summary>
	/// Carries the new selection.
	/// </summary>
	public class SelectionChangedEventArgs : EventArgs
	{
		private ISelection selection;

		public SelectionChangedEventArgs(ISelection selection)
		{
			this.selection = selection;
		}

		public ISelection Selection
		{
			get { return selection; }
		}
	}

	public delegate void OpenEventHandler(object source, OpenEventArgs args);

	/// <summary>
	/// Raised when the user opens (double-clicks or presses Enter on) the selection.
	/// </summary>
	public class OpenEventArgs : SelectionChangedEventArgs
	{
		public OpenEventArgs(ISelection selection) : base(selection)
		{
		}
	}

	/// <summary>
	/// Work run by <see cref="StructuredViewer.PreservingSelection"/>.
	/// </summary>
	public delegate void PreservingSelectionDelegate();
}
