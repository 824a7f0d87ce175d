/*
 * Base for action delegates that act on an editor: SetActiveEditor records both the action and the
 * editor, and Dispose drops the editor reference before the base disposal runs.
 */
using LANRITEC.GUI.Actions;
using System;

namespace LANRITEC.GUI.Actions {
	public abstract class EditorActionDelegate : ActionDelegate, IEditorActionDelegate {
		protected EditorActionDelegate() {
		}

		public virtual IEditor Editor {
			get { return editor; }
			set { editor = value; }
		}

		public virtual void SetActiveEditor(IAction action, IEditor editor) {
			this.Action = action;
			Editor = editor;
		}

		public override void Dispose() {
			editor = null;
			base.Dispose();
		}

		private IEditor editor;
	}
}
