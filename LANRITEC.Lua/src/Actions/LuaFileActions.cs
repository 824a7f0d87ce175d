using System.IO;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Views.Navigator;

namespace LANRITEC.Lua.Actions
{
	/// <summary>
	/// Adds a new, empty Lua script to the selected folder or project.
	/// </summary>
	public class NewLuaFile : NewFile
	{
		public NewLuaFile() : base(LuaPlugin.Message.GetString("DefaultName.NewLuaFile"))
		{
		}

		public override object Create(IFolder parentFolder, string URI)
		{
			File.CreateText(URI).Close();
			AbstractWorkspaceNodeTransaction transaction = new AddWorkspaceNodeTransaction("Add Lua file " + URI, URI,
				typeof(IFile).FullName, parentFolder);
			transaction.Do();
			return transaction.WorkspaceNode;
		}
	}

	/// <summary>
	/// Adds existing Lua scripts to the selected folder or project.
	/// </summary>
	public class AddExistingLuaFile : AddExistingFile
	{
		public AddExistingLuaFile() : base(LuaPlugin.Message.GetString("AddExistingLuaFile.FileFilter"))
		{
		}
	}
}
