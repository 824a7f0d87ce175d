/*
 * Hooks for diagram actions that are told when the editor or its selection changes, either through
 * an integer state or a delegate given the selected adapters.
 */
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	internal enum DiagramEditorState
	{
		EditorChanged = 0,
		SelectionChanged = 1
	}

	internal interface IDiagramActionUpdate
	{
		DiagramEditor DiagramEditor { get; set; }

		void UpdateInternalState( int nState );
	}

	internal delegate void ShapeActionUpdateDelegate( DiagramEditorState state, IDeDa[] selectedAdapters );

	internal delegate void UpdateDelegate();
}
