/*
 * Names the kinds of process, with None as the default value.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process 
{
	public enum ProcessTypes 
	{
		None,
		Private,
		Abstract,
		Collaboration,
	}
}
