/*
 * Creates an empty category file at the given path, registers it under the parent folder through a
 * workspace transaction, and opens it in the categories editor. A companion action adds an
 * existing file, passing localized filter and error texts to its base class.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Views.Navigator;

using LANRITEC.GUI.Editors;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;

using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.GUI.Categories.Actions
{
	public class AddCategoryFile : NewFile
	{
		public AddCategoryFile() : base(CategoriesEditorPlugin.Message.GetString("Action.AddCategFile.FileName")) { }

		/// <summary>
		/// The file is created and closed before the transaction runs, so the new workspace node
		/// refers to an existing empty file. The method returns whatever node the transaction
		/// produced.
		/// </summary>
		public override object Create(IFolder parentFolder, string URI)
		{
			// Create new category file
			using(StreamWriter stream = File.CreateText(URI)) {}


			// Add it to the workspace
			AbstractWorkspaceNodeTransaction transaction
				= new AddWorkspaceNodeTransaction("Add category file " + URI, URI, typeof(IFile).FullName, parentFolder);
			if(null != transaction)
				transaction.Do();

			// The editor opens only when the new node is an IFile. A node of another type is still
			// returned, just not opened.
			IFile categoryFile = transaction.WorkspaceNode as IFile;
			if(null != categoryFile)
				GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(
					new FileEditorInput(categoryFile), "LANRITEC.GUI.Categories.CategoriesEditor");

			return transaction.WorkspaceNode;
		}
	}

	public class AddExistingCategoryFile : AddExistingFile
	{
		public AddExistingCategoryFile()
			: base(CategoriesEditorPlugin.Message.GetString("Action.ExistCategFile.Filter"),
				   CategoriesEditorPlugin.Message.GetString("Action.ExistCategFile.Error")) { }
	}
}
