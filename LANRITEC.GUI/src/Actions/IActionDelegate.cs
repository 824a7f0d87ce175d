using System;

using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// General interface for indirect action implementation.
	/// </summary>
	public interface IActionDelegate : IDisposable
	{
		#region Methods
		/// <summary>
		/// Notifies this action delegate that its proxy has been run.
		/// </summary>
		void Run( IAction action );

		/// <summary>
		/// Notifies this action delegate that the selection in the workbench has changed.
		/// </summary>
		void SelectionChanged( IAction action, ISelection selection );

		/// <summary>
		/// Initializes this action delegate with the given proxy. Clients should never call this method.
		/// </summary>
		void Init( IAction action );
		#endregion
	}
}
