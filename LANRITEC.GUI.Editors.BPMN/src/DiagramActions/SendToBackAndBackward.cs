using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using BPM = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Controls;


namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	/// <summary>
	/// This action allows you to send the selected object to the back
	/// of the diagram.
	/// </summary>
	public class SendToBack : EditorActionDelegate
	{
        public override void Run(IAction action)
        {
  			// Editor may be null or a different editor type; the action then does nothing rather
  			// than throwing.
  			DiagramEditor diagramEditor = this.Editor as DiagramEditor;
			if (diagramEditor != null)
			{
				DiagramControlBPMN diagram = diagramEditor.DiagramControl;
				// Reordering is delegated to the diagram control, which acts on its current
				// selection.
				diagram.DoSendToBack();
			}
		}
	}



    
    /// <summary>
	/// This action allows you to Send the selected object one step farther
	/// toward the back.
	/// </summary>
	public class SendBackward : EditorActionDelegate
	{
        public override void Run(IAction action)
        {
  			// Editor may be null or a different editor type; the action then does nothing rather
  			// than throwing.
  			DiagramEditor diagramEditor = this.Editor as DiagramEditor;
			if (diagramEditor != null)
			{
				DiagramControlBPMN diagram = diagramEditor.DiagramControl;
				// Moves the selection one step back only, unlike SendToBack, which moves it behind
				// everything.
				diagram.DoSendBackward();
			}
		}
	}
}
