/*
 * Settable attributes of a BPMN process. These include its identity, type and status, the ad hoc
 * settings and two execution flags, plus get-only access to its graphical elements, assignments
 * and properties.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using System.Collections;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the process object.
	/// </para>
	/// </summary>
	public interface IProcessObjectAttr
	{
		string Id{get;set;}
		ProcessTypes ProcessType{get;set;}
		BPD_Activity.ActivityStatuses Status{get;set;}
		/// <summary>
		/// GraphicalElements is an untyped ArrayList, so callers must cast its items.
		/// </summary>
		ArrayList GraphicalElements {get;}
		BPD_AssignmentCollection Assignments{get;}
		BPD_PropertyCollection Properties{get;}
		bool AdHoc{get;set;}
		/// <summary>
		/// AdHocOrdering and AdHocCompletionCondition belong with the AdHoc flag above and describe
		/// how an ad hoc process orders and completes its activities.
		/// </summary>
		BPD_Activity.AdHocOrderings AdHocOrdering{get;set;}
		BPD_Expression AdHocCompletionCondition{get;set;}
		bool SuppressJoinFailure{get;set;}
		bool EnableInstanceCompensation{get;set;}
		/// <summary>
		/// Categories and Documentation have the same shape as in IGraphicalObjectAttr, with
		/// Categories held as a settable string array.
		/// </summary>
		string[] Categories
		{
			get;
			set;
		}

		string Documentation
		{
			get;
			set;
		}
	}
}
