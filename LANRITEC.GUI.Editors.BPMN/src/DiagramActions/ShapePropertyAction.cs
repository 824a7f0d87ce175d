using LANRITEC.Core.Resources;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using System;
using System.Resources;

namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	/// <summary>   Shape property action.
	/// </summary>
	internal abstract class ShapePropertyAction : LANRITEC.GUI.Actions.Action
	{
		private DiagramEditor editor;

		/// <summary>
		/// True while UpdateState syncs the UI, so that value changes it causes are not handled as
		/// user actions.
		/// </summary>
		private bool updating;


		/// <summary>   Updates the state.
		/// </summary>
		/// <param name="state">    State of the object.
		/// </param>

		public abstract void UpdateState(DiagramEditorState state, IDeDa[] selectedAdapters);

		protected ShapePropertyAction(string id) : base(id)
		{
			IsUpdating = false;
		}
			public DiagramEditor DiagramEditor
			{
				get { return editor; }
				set { editor = value; }
			}

			protected bool IsUpdating
			{
				get { return updating; }
				private set { updating = value; }
			}

			/// <summary>   An action update.
			/// </summary>

			protected class ActionUpdate : IDisposable
			{
				private ShapePropertyAction action;

				public ActionUpdate(ShapePropertyAction action)
				{
					this.action = action;
					action.IsUpdating = true;
				}

				/// <summary>   Releases the resources.
				/// </summary>

				public void Dispose() 
				{
					action.IsUpdating = false;
				}
			}
	}
}
