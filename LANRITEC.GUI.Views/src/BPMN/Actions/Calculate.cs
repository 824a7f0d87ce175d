/*
 * A navigator action that can be offered for BPMN objects but never used; it keeps the base
 * selection handling and then switches itself off.
 */
using System.Windows.Forms;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN.Layout;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.GUI.Viewers;
using LANRITEC.Util;


namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    /// <summary>
    /// Always shown disabled, and Run does nothing.
    /// </summary>
    public class Calculate : ObjectActionDelegate
    {


        /// <summary>
        /// The base call still runs first, so the selection the base class stores stays current.
        /// </summary>
        public override void SelectionChanged(IAction action, ISelection selection)
        {
            base.SelectionChanged(action, selection);
            // Set after the base call so whatever the base enabled is overridden.
            action.Enabled = false;
        }
        /// <summary>
        /// An empty body, so even a direct call leaves the model and selection unchanged.
        /// </summary>
        public override void Run(IAction action)
        {
        }
    }
}
