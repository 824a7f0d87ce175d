#region Using directives

using System;
using System.Windows.Forms;

using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

#endregion

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    /// <summary>
    /// Action for when user wants to add a new Metricated property to a BPD object.
    /// </summary>
    public class NewMetricatedProperty : ObjectActionDelegate
    {
        #region ActionDelegate implementation

        /// <summary>
        /// Empty body: choosing this action never changes the model or the selection.
        /// </summary>
        public override void Run(IAction action)
        {
        }
        #endregion
    }
}
