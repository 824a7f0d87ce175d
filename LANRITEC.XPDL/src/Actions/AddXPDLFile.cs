using System.IO;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime.Command;

namespace LANRITEC.XPDL.Actions {
	public class AddXPDLFile : LANRITEC.GUI.Views.Navigator.NewFile {
		
		public AddXPDLFile() : 
				base(XPDLPlugin.Message.GetString("DefaultName.NewXPDL")) {
		}

    /// <summary>
		/// Create the XPDL file on disk.
		/// </summary>
		/// <param name="parentFolder">Folder into whitch the file will be inserted</param>
		/// <param name="URI">URI fragment with the file name</param>
		/// <returns>Just created file</returns>
		public override object Create(IFolder parentFolder, string URI)
		{
      // The empty file is created and closed before the workspace node is added, so the node
      // refers to a file that already exists on disk.
      File.CreateText(URI).Close();
      AbstractWorkspaceNodeTransaction t = new AddWorkspaceNodeTransaction(
        "Add XPDL file " + URI
        , URI, typeof(IFile).FullName, parentFolder);
			t.Do();
			return t.WorkspaceNode;
		}
	}
}
