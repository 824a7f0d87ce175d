/*
 * Kind of BPMN element an adapter draws; GroupingDeDa reports Pool for pools and Lane otherwise,
 * and None is numbered last.
 */
namespace LANRITEC.GUI.Editors.BPMN
{
	public enum BPMNAdapterKind
	{
		Sequence = 0,
		Message = 1,
		Association = 2,
		DirectionalAssociation = 3,
		ExceptionFlow = 4,
		CompensationAssociation = 5,
		And = 6,
		Complex = 7,
		Or = 8,
		XOR = 9,
		Start = 10,
		Intermediate = 11,
		End = 12,
		SubProcess = 13,
		Task = 14,
		DataObject = 15,
		TextAnnotation = 16,
		Group = 17,
		Pool = 18,
		Lane = 19,
		Diagram = 20,
		None = 21
	}
}
