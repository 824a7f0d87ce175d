/*
 * Contract with one parameterless Layout call for a layout strategy.
 */
namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	public interface IPoolLayout
	{
		void Layout();
	}
}
