/*
 * Internal class with no members beyond an empty constructor.
 */
namespace LANRITEC.GUI.VersionControl.Editors
{
	internal class MergeEditorInput
	{
		public MergeEditorInput()
		{

		}
	}
}
