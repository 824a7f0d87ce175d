namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using System.Collections;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the end event object.
	/// </para>
	/// </summary>
	public interface IEndEventObjectAttr
	{
		/// <summary>
		/// Result sets the kind of end event; the fields below it are typed per result kind.
		/// </summary>
		BPD_EndEvent.BPD_EventResult Result{get;set;}
		BPD_Message Message{get;set;}
		BPD_Object.Implementations Implementation{get;set;}
		/// <summary>
		/// ErrorCode is a plain string.
		/// </summary>
		string ErrorCode{get;set;}
		BPD_Activity Activity{get;set;}
		string LinkId{get;set;}
		BPD_Process ProcessRef{get;set;}

		/// <summary>
		/// Results is an untyped ArrayList, so callers must cast what they take out.
		/// </summary>
		ArrayList Results
		{get;}
	}
}
