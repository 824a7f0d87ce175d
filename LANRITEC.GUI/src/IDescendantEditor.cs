/*
 * Declares an editor that also exposes the editors it descends from.
 */
namespace LANRITEC.GUI
{
	public interface IDescendantEditor : IEditor
	{
		//--------
		// Fields
		//--------

		IEditor[] Ancestors { get; }
	}
}
