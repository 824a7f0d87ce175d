//--------------------
// Namespace Usings
//--------------------
using System.Runtime.CompilerServices;
using LANRITEC.Util;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// An ISelectionProvider whose content is the current ISelectionProvider
	/// provided by the active editor.
	/// <para>
	/// This provider can be retrieved from the SiteWrapper of a MultiPageEditor editor.
	/// It is used as the global selection provider when a MultiPageEditor editor is active.
	/// Clients can register to listen to selection change notifications on this provider
	/// in the same way as for any other ISelectionProvider implementation, except
	/// that the notifications will always be ISelectionChangedEvent instances that
	/// reference this object (and not the inner event object generated from the inner editor
	/// that contains the actual selection info).
	/// </para>
	/// </summary>
	public sealed class MultiPageSelectionProvider : ISelectionProvider
	{
		#region Fields

		/// <summary>
		/// The multi-page editor.
		/// </summary>
		private MultiPageEditor multiPageEditor;

		/// <summary>
		/// Provider selection listener; <code>null</code> if no listener registered.
		/// Operations on this field are synchronized.
		/// </summary>
		private SelectionChangedEventHandler selectionChangedListeners;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Creates a new selection provider tailored to the given multi-page editor.
		/// The currently active editor in the multi-page editor is provider
		/// selection to forward to this provider's listeners.
		/// </summary>
		/// <param name="multiPageEditor">The multi-page editor</param>
		public MultiPageSelectionProvider(MultiPageEditor multiPageEditor)
		{
			Assert.IsNotNull( multiPageEditor );
			this.multiPageEditor = multiPageEditor;
		}

		#endregion Constructors

		#region Miscellaneous Methods

		/// <summary>
		/// Returns the multi-page editor.
		/// </summary>
		/// <returns>The multi-page editor.</returns>
		public MultiPageEditor MultiPageEditor
		{
			get
			{
				return multiPageEditor;
			}
		}

		/// <summary>
		/// Send the selection changed event from the provider.
		/// </summary>
		/// <param name="args">Selection changed event arguments.</param>
		public void FireSelectionChanged(SelectionChangedEventArgs args)
		{
			// Listener failures come back as a status instead of escaping, so every listener still
			// runs and only a non-OK result is logged.
			IStatus result = EventInvocationHelper<SelectionChangedEventHandler>.Invoke<object,
					SelectionChangedEventArgs>(selectionChangedListeners, this, args);
			if( !result.IsOK )
				LANRITEC.GUI.Plugin.GUIPlugin.Log(result);
		}

		#endregion

		#region ISelectionProvider Implementation Methods



		/// <summary>
		/// Returns the selection from the currently active editor.
		/// Returns null if there is currently no active editor.
		/// </summary>
		/// <returns>The selection or <code>null</code> if this provider has no selection.</returns>
		public ISelection Selection
		{
			get
			{
				// Reads the active editor on each call rather than caching it, so switching pages
				// retargets the selection without any re-registration.
				IEditor activeEditor = multiPageEditor.ActiveEditor;
				if (activeEditor != null) 
				{
					// Both a missing active editor and an editor whose site has no provider give a
					// null selection here.
					ISelectionProvider provider = activeEditor.Site
							.SelectionProvider;
					if (provider != null) 
					{
						return provider.Selection;
					}
				}
				return null;
			}
			set
			{
				// With no active editor or no inner provider the assigned value is silently
				// dropped.
				IEditor activeEditor = multiPageEditor.ActiveEditor;
				if (activeEditor != null) 
				{
					ISelectionProvider provider = activeEditor.Site
							.SelectionProvider;
					if (provider != null) 
					{
						provider.Selection = value;
					}
				}
			}
		}


		/// <summary>
		/// Add an event handler to server as a <code>SelectionChanged</code>
		/// event.
		/// <para>
		/// This is done via one of .NETs recommend approach to data locking.  See
		/// http://msdn.microsoft.com/msdnmag/issues/02/10/CQA/ for details.
		/// </para>
		/// </summary>
		/// <param name="listener">The selection changed event handler to add to
		/// the event which is to be triggered on selection change.</param>
		public event SelectionChangedEventHandler SelectionChanged
		{
			// Synchronized locks on the instance, so add and remove are serialized against each
			// other on this provider.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				selectionChangedListeners += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				selectionChangedListeners -= value;
			}
		}

		#endregion ISelectionProvider Implementation Methods
    }
}
