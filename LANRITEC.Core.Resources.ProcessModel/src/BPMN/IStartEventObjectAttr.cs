/*
 * Settable attributes of a BPMN start event. Trigger selects the kind of start, and the other
 * properties carry the data each kind needs: a message with its implementation, a timer date or
 * cycle, a rule, a link id or a process reference.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
	using System;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using System.Collections;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the start event object.
	/// </para>
	/// </summary>
	public interface IStartEventObjectAttr
	{
		BPD_EventTrigger.BPD_Triggers Trigger{get;set;}
		BPD_Message Message{get;set;}
		BPD_Object.Implementations Implementation{get;set;}
		/// <summary>
		/// TimeDate is a DateTime point in time, while TimeCycle is a TimeSpan interval.
		/// </summary>
		DateTime TimeDate{get;set;}
		TimeSpan TimeCycle{get;set;}
		BPD_Rule RuleName{get;set;}
		string LinkId{get;set;}
		BPD_Process ProcessRef{get;set;}

		/// <summary>
		/// Triggers is an untyped ArrayList kept beside the typed Trigger value, so its items need
		/// a cast.
		/// </summary>
		ArrayList Triggers
		{get;}
	}
}
