/*
 * Callback handed each object a children enumerator visits, returning a bool.
 */
namespace LANRITEC.GUI.Editors.BPMN.FlatModel
{
	public delegate bool ChildrenEnumeratorSkipDelegate( object current );
}
