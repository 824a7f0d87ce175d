/*
 * Two kinds of participant; Role is value zero, the default.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes 
{
	public enum ParticipantTypes 
	{
		Role,
		Entity,
	}
}
