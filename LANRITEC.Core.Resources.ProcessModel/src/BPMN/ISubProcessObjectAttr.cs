/*
 * Attributes of a BPMN subprocess. It has a settable subprocess type, transaction settings and ad
 * hoc settings, plus get-only graphical elements, references to a diagram, a process and another
 * subprocess, and collections of input and output property maps.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	using System.Collections;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the Subprocess object.
	/// </para>
	/// </summary>
	public interface ISubProcessObjectAttr
	{
		BPD_SubProcess.SubProcessTypes SubProcessType {get;set;}
		/// <summary>
		/// IsATransaction and Transaction are independent settable properties, so setting one
		/// through this interface does not set the other.
		/// </summary>
		bool IsATransaction {get;set;}
		BPD_Transaction Transaction {get;set;} 
		ArrayList GraphicalElements {get;}
		bool AdHoc{get;set;}
		BPD_Activity.AdHocOrderings AdHocOrdering{get;set;}
		BPD_Expression AdHocCompletionCondition{get;set;}
		/// <summary>
		/// DiagramRef, ProcessRef and SubProcessRef have getters only, so these references cannot
		/// be reassigned through this interface.
		/// </summary>
		BPD_Diagram DiagramRef {get;}
		BPD_Process ProcessRef {get;}
		/// <summary>
		/// InputPropertyMaps and OutputPropertyMaps are get-only BPD_ExpressionCollection
		/// instances, so callers work with the collection the implementer returns rather than
		/// assigning a new one.
		/// </summary>
		BPD_ExpressionCollection InputPropertyMaps {get;}
		BPD_ExpressionCollection OutputPropertyMaps {get;}
		BPD_SubProcess SubProcessRef {get;}
	}
}
