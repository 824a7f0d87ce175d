/*
 * Clears the stored Persistence strings of the selected diagram, every pool in it and all of their
 * descendants, then records the change on the diagram's tree. ResetThis walks the hierarchy depth
 * first, and Run applies it to each pool before clearing the diagram itself and notifying the
 * tree.
 */
using System.Collections;


using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.GUI.Model;






namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    /// <summary>
    /// Reset a processes for (singale or mixture) 
    /// </summary>
    public class ResetDiagramStorage : ObjectActionDelegate
    {

        /// <summary>
        /// Recurses into each value of o.Children before clearing o, so a whole subtree is reset
        /// with leaves first.
        /// </summary>
        protected void ResetThis(BPObject o)
        {
            foreach (DictionaryEntry item in o.Children)
            {
                ResetThis(item.Value as BPObject);
            }
            o.Persistence = "";
        }

        public override void SelectionChanged(IAction action, ISelection selection)
        {
            base.SelectionChanged(action, selection);

            IStructuredSelection sTreeSelection = Selection as IStructuredSelection;
            BPD_Diagram diagram = sTreeSelection.FirstElement as BPD_Diagram;


        }
        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null && !selection.IsEmpty)
            {
                BPD_Diagram diagram = selection.FirstElement as BPD_Diagram;
                if (diagram != null)
                {
                    for (int i = 0; i < diagram.Pools.Count; i++)
                    {
                        ResetThis(diagram.Pools[i] as BPObject); 
                    }
                    diagram.Persistence = "";

                    // The diagram is queued as modified and the changes are posted before the tree
                    // is marked dirty, so views update and the model counts as unsaved.
                    diagram.Tree.EnqueueModification(diagram);
                    diagram.Tree.PostChanges();
                    diagram.Tree.Dirty = true;
                }
            }

            

        }

    }
}
