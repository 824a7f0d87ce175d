/*
 * Supplies the diagram editor's toolbar actions. It owns one DiagramInsertActionHelper, created in
 * the constructor, and forwards to it the toolbar contribution, each newly active editor and every
 * insert-state update. Dispose releases nothing.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Editors.BPMN.DiagramActions;

namespace LANRITEC.GUI.Editors.BPMN
{
    /// <summary>
    /// Summary description for DiagramEditorActionContribuitor.
    /// </summary>
    public class DiagramEditorActionContribuitor  : EditorActionBarContributor
    {
        DiagramInsertActionHelper insertActions;
        DiagramEditor activeEditor;

        public DiagramEditorActionContribuitor() :
            base ()
        {
            insertActions = new DiagramInsertActionHelper();
        }

        public override void ContributeToToolBar(IToolBarManager toolBarManager)
        {            
            insertActions.ContributeToToolBar(toolBarManager);            
        }

        public override void Dispose()
        {
        }

        public override IEditor ActiveEditor
        {
            set
            {
                // The `as` cast leaves activeEditor null for editors that are not DiagramEditor,
                // but the helper still receives the editor uncast.
                activeEditor = value as DiagramEditor;                 
                insertActions.SetEditor(value);                
            }
        }

        internal void UpdateInsertActions(int nState)
        {
            insertActions.UpdateState(nState);
        }
    } // class DiagramEditorActionContribuitor
}
