/*
 * Passes a localized XPDL file filter and error message to the base add-existing-file navigator
 * action.
 */
namespace LANRITEC.XPDL.Actions {
	public class AddExistingXPDLFile : LANRITEC.GUI.Views.Navigator.AddExistingFile
	{
		public AddExistingXPDLFile() : base(
			XPDLPlugin.Message.GetString("AddExistingXPDLFile.FileFilter"),
        XPDLPlugin.Message.GetString("AddExistingXPDLFile.ErrorMessage"))
		{
		}
	}
}
