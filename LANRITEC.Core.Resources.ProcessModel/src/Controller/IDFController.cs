/*
 * Callbacks for a controller that holds a process tree, opens a diagram for editing and hears of
 * changes to process objects and projects.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Controller 
{
	public interface IDFController
	{
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPTree Tree { get; set; }
		void OnEditDiagram(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram theDiagram);
		void OnNotifyChange(BPObject theObject);
		void OnNotifyDelete(BPObject theObject);
		void OnNotifyAdd(BPObject theObject);
		void OnNotifyMove(BPObject theObject);
		void OnNotifyIterate(BPObject theObject);
		void OnNotifySteering(BPObject theObject);
		void OnNotifyCalculate(BPObject theObject);
		void OnNotifyAnimate(BPObject theObject);
		void OnNotifyProject(IProcessModel theProject, int kind);
		/// <summary>
		/// Severity is a plain int, and this interface fixes no scale for it.
		/// </summary>
		void OnNotifyError(BPObject theObject, int severity, string ErrorMessageText);
	}
}
