/*
 * Lets a shape report which sides of its anchoring parent it touches.
 */
namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public interface IAnchorShape
	{
		AnchorPosition Anchor { get; }

		IAnchorParent AnchorParent { get; }
	}
}
