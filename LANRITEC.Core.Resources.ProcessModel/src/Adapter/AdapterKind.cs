/*
 * Kinds of BPMN element: connections, gateways, events, activities, artifacts and swimlanes. The
 * members take implicit values 0 (Sequence) to 16 (Lane), so inserting one shifts the value of
 * every member after it.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Adapter 
{
	using LANRITEC.Core;
	using System.ComponentModel;

	public enum AdapterKind
	{
		Sequence,
		Message,
		Association,
		And,
		Complex,
		Or,
		XOR,
		Start,
		Intermediate,
		End,
		SubProcess,
		Task,
		DataObject,
		TextAnnotation,
		Group,
		Pool,
		Lane
	}
}
