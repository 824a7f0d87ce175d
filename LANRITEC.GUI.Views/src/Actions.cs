/*
 * Navigator actions that create, import, run, open, save and rename workspace nodes. The creating
 * classes plug into NewProjectNode.Run, which picks a unique path and calls their Create. Each
 * Create first makes the directory or file on disk, then registers it under the parent folder with
 * an AddWorkspaceNodeTransaction, and returns the new node so the tree can select it and start a
 * rename. The selection-driven actions read the first element of the structured selection kept by
 * the delegate base. They set enabled, visible or label state in SelectionChanged and repeat the
 * same checks in Run before acting. AddAllProjects scans a documents folder and registers any
 * project files it finds there.
 */
using System;
using System.IO;
using System.Resources;

using LANRITEC.Util.Win32Api;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Plugin;

using System.Windows.Forms;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Creates a new directory node under the selected folder, starting from the localized default
	/// folder name.
	/// </summary>
	public class AddFolder : NewProjectNode
	{
		public AddFolder() : base(ViewsPlugin.Message.GetString("DefaultName.NewFolder"))
		{
		}
		//------------------------------------------------------------------------------
		public override object Create(IFolder parentFolder, string URI)
		{
			// A directory that already exists on disk but is not yet in the workspace is reused
			// rather than recreated.
			if ( Directory.Exists(URI) == false )
				Directory.CreateDirectory(URI);

			// Registers the path as an IFolder child of parentFolder; the returned WorkspaceNode
			// is what NewProjectNode.Refresh selects and puts into edit mode.
			AbstractWorkspaceNodeTransaction transaction = new AddWorkspaceNodeTransaction("Add folder " + URI,
					URI, typeof(IFolder).FullName, parentFolder);
			if ( transaction != null )
				transaction.Do();

			return transaction.WorkspaceNode;
		}
	}
	//------------------------------------------------------------------------------
	public abstract class NewFile : NewProjectNode
	{
		/// <summary>
		/// File-creating actions replace the default NumberedName.Windows formatter with
		/// NumberedName.WindowsFile when NewProjectNode.Run builds the unique name.
		/// </summary>
		public NewFile( string baseName ) : base(baseName)
		{
		}
		//------------------------------------------------------------------------------
		public override LANRITEC.Core.Runtime.NumberedName NameFormatter
		{
			get
			{
				return NumberedName.WindowsFile;
			}
		}
	}
	//------------------------------------------------------------------------------
	public class AddTextFile : NewFile
	{
		/// <summary>
		/// Creates an empty file under the selected folder, starting from the localized default
		/// text file name.
		/// </summary>
		public AddTextFile() : base(ViewsPlugin.Message.GetString("DefaultName.NewText"))
		{
		}
		//------------------------------------------------------------------------------
		public override object Create(IFolder parentFolder, string URI)
		{
			// CreateText creates the file, or truncates one of that name, and the writer is closed
			// at once so no handle stays open once the node is registered.
			File.CreateText(URI).Close();

			AbstractWorkspaceNodeTransaction transaction = new AddWorkspaceNodeTransaction("Add text file " + URI,
					URI, typeof(IFile).FullName, parentFolder);
			if ( transaction != null )
				transaction.Do();

			return transaction.WorkspaceNode;
		}
	}
	//------------------------------------------------------------------------------
	public class AddBPMNFile : NewFile
	{
		/// <summary>
		/// Writes a fresh process model file built from the current process model preferences, then
		/// registers it as an IFile.
		/// </summary>
		public AddBPMNFile() : base(ViewsPlugin.Message.GetString("DefaultName.NewModel"))
		{
		}
		//------------------------------------------------------------------------------
		public override object Create(IFolder parentFolder, string URI)
		{
				// Missing preference entries fall back to no organization structure, 5 backup
				// generations and the classic BPR tree.
				bool	orgStruct		= GUIPlugin.Workbench.Preferences.GetValue("ProcessModel.Preferences", "OrganizationStructure", false);
				int		backupGen		= GUIPlugin.Workbench.Preferences.GetValue("ProcessModel.Preferences", "MaximumFileGenerations", 5);
			    bool	classicBpr		= GUIPlugin.Workbench.Preferences.GetValue("ProcessModel.Preferences", "ClassicBPR", true);
                
				// temporarily gen new file
				BPMNTree    bpt = new BPMNTree();
                // The BPMNTree exists only in memory to produce the initial file; its flags must
                // be set before SaveAs so they are written out.
                bpt.ClassicBPRTree = classicBpr;
				bpt.BackupGenerations = backupGen;

				BPD_MeasurePoint					bmp				= bpt.BPMNRoot;

				// Only the organization-tree bit is ORed in, so any other visibility bits already
				// set on the new tree are kept.
				if ( orgStruct == true )
					bpt.VisibilityMask			   |= BPTree.SHOW_ORGANIZATION_TREE;
				// The model is saved to URI and the temporary tree closed before registration, so
				// the workspace node refers to an existing file.
				bpt.ProcessModel.SaveAs(URI);
				bpt.Close();
			

			AbstractWorkspaceNodeTransaction transaction = new AddWorkspaceNodeTransaction("Add process model file " + URI,
					URI, typeof(IFile).FullName, parentFolder);
			if ( transaction != null )
				transaction.Do();

			return transaction.WorkspaceNode;
		}
	}
	//------------------------------------------------------------------------------
	public class AddExistingEditableFile : AddExistingFile
	{
		/// <summary>
		/// Supplies AddExistingFile with a dialog file filter and an error message, both read from
		/// the plug-in's message resources.
		/// </summary>
		public AddExistingEditableFile() : base(
			ViewsPlugin.Message.GetString("AddExistingEditableFile.FileFilter"),
			ViewsPlugin.Message.GetString("AddExistingEditableFile.ErrorMessage"))
		{
		}
	}
	//------------------------------------------------------------------------------
	public class AddExistingModelFile : AddExistingFile
	{
		/// <summary>
		/// Same as AddExistingEditableFile but with the model-file filter and error message
		/// resources.
		/// </summary>
		public AddExistingModelFile() : base(
			ViewsPlugin.Message.GetString("AddExistingModelFile.FileFilter"),
			ViewsPlugin.Message.GetString("AddExistingModelFile.ErrorMessage"))
		{
		}
	}
	//------------------------------------------------------------------------------
	public class ExecuteLuaAction: ObjectActionDelegate
	{
		/// <summary>
		/// Runs a Lua file; set by the Lua plug-in when it starts (Run starts it), as this plug-in
		/// cannot refer to it.
		/// </summary>
		public static System.Action<IFile> RunScript;
		//------------------------------------------------------------------------------
		/// <summary>
		/// On an empty or non-structured selection, the enabled state is left as it was.
		/// </summary>
		public override void SelectionChanged( IAction action, ISelection selection )
		{
			// The base call stores the selection, and base.Selection is read on the next line, so
			// it has to come first.
			base.SelectionChanged( action, selection );
			IStructuredSelection	structuredSelection = base.Selection as IStructuredSelection;

			if ( structuredSelection == null || structuredSelection.IsEmpty == true )
				return;

			IFile		file		= structuredSelection.FirstElement as IFile;
			bool		enabled		= false;

			if ( file != null )
			{
				string			URI			= file.URI;
				// The extension check ignores case: "Flow.Lua" becomes "FLOW.LUA" and enables the
				// action, while "notes.txt" or a folder as first element disables it.
				enabled					    = URI.ToUpper().EndsWith(".LUA");
			}

			Action.Enabled				= enabled;
		}
		//------------------------------------------------------------------------------
		public override void Run( IAction action )
		{
			IStructuredSelection	structuredSelection = base.Selection as IStructuredSelection;

			if ( structuredSelection == null || structuredSelection.IsEmpty == true )
				return;

			// Only the first selected element is run; a folder or project as first element does
			// nothing.
			IFile					file			= structuredSelection.FirstElement as IFile;
			if ( file == null )
				return;
			// Requesting the plug-in has to happen before the delegate call, because the delegate
			// is assigned only when that plug-in starts.
			Platform.GetPlugin("LANRITEC.Lua");
			RunScript(file);
		}
	}
	//------------------------------------------------------------------------------
	public class OpenWithExplorerAction:ObjectActionDelegate
	{
		/// <summary>
		/// A file opens its parent folder with the file highlighted, a folder opens itself, and a
		/// project opens its root folder.
		/// </summary>
		public override void Run( IAction action )
		{
			IStructuredSelection	structuredSelection = base.Selection as IStructuredSelection;

			if ( structuredSelection == null || structuredSelection.IsEmpty == true )
				return;

			IWorkspaceNode	node			= structuredSelection.FirstElement as IWorkspaceNode;
			if ( node == null )
				return;
			// file stays null unless the node is an IFile, and that alone decides which
			// ShellExecute form is used below.
			String	root	= String.Empty;
			String	file	= null;

			if ( node is IFile )
			{
				IFolder	folder	= ((IFile) node).ParentFolder;
				root			= folder != null ? folder.URI : String.Empty;
				file			= ((IFile) node).URI;
			}
			if ( node is IFolder )
				root	= ((IFolder) node).URI;
			if ( node is IProject )
			{
				IFolder	folder	= ((IProject) node).RootFolder;
				root			= folder != null ? folder.URI : String.Empty;
			}

			// Nothing opens for a node with no parent or root folder, or for a node of any other
			// type.
			if ( root == null || root.Length == 0 )
				return;
			// A folder is opened with the "explore" verb. For a file, explorer.exe gets the
			// "/e,/select," switches with the path wrapped in quotes, so quotes inside the path
			// are stripped, and root becomes the working directory.
			if ( file == null )
				Shell.ShellExecute(IntPtr.Zero, "explore", root, "", "", 1);
			else
				Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", "/e,/select,\"" + file.Replace("\"", "") + "\"", root, 1);
		}
	}
	//------------------------------------------------------------------------------
	public class SaveProjectAction:ObjectActionDelegate
	{
		/// <summary>
		/// Enabled only when an editor is open for the project, found through an ObjectEditorInput
		/// wrapping it, and that editor has unsaved changes.
		/// </summary>
		public override void SelectionChanged( IAction action, ISelection selection )
		{
			base.SelectionChanged( action, selection );
			IStructuredSelection	structuredSelection = base.Selection as IStructuredSelection;

			if ( structuredSelection == null || structuredSelection.IsEmpty == true )
				return;

			IProject	project		= structuredSelection.FirstElement as IProject;
			bool		enabled		= false;

			if ( project != null )
			{
				IEditor	editor			= GUIPlugin.Workbench.WorkbenchLayout.GetEditor(new ObjectEditorInput(project));

				enabled				= editor != null ? editor.IsDirty : false;
			}
			
			Action.Enabled				= enabled;
		}
		//------------------------------------------------------------------------------
		public override void Run( IAction action )
		{
			IStructuredSelection	structuredSelection = base.Selection as IStructuredSelection;

			if ( structuredSelection == null || structuredSelection.IsEmpty == true )
				return;

			IProject	project		= structuredSelection.FirstElement as IProject;

			if ( project != null )
			{
				// Without an open editor for the project there is nothing to save and the action
				// does nothing.
				IEditor	editor			= GUIPlugin.Workbench.WorkbenchLayout.GetEditor(new ObjectEditorInput(project));
				if ( editor != null )
					editor.DoSave(null);
			}
		}
	}
	//------------------------------------------------------------------------------
	public class SaveHierarchyFileAction:ObjectActionDelegate
	{
		/// <summary>
		/// Shown only for files that have a structured-file manager. It is enabled only when that
		/// manager has the file open with unsaved changes. The label resource is a format string
		/// whose {0} receives the file name.
		/// </summary>
		public override void SelectionChanged( IAction action, ISelection selection )
		{
			base.SelectionChanged( action, selection );
			IStructuredSelection	structuredSelection = base.Selection as IStructuredSelection;

			if ( structuredSelection == null || structuredSelection.IsEmpty == true )
				return;

			IFile	file		= structuredSelection.FirstElement as IFile;
			bool	visible		= false;
			bool	enabled		= false;
			string	text		= string.Empty;

			if ( file != null )
			{
				IStructuredFileManager	manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);

				if (manager != null)
				{
					visible = true;
					enabled = manager.IsOpen(file) ? manager.IsDirty(file) : false;

					text = ViewsPlugin.Plugin.GetResourceString("Pops.Save.Model.Label");
					text = string.Format(text, file.Name);
				}
			}

			// A hidden action keeps whatever Enabled and Text values it had before.
			Action.Visible					= visible;
			if ( visible == true )
			{
				Action.Enabled				= enabled;
				Action.Text					= text;
			}
		}
		//------------------------------------------------------------------------------
		public override void Run( IAction action )
		{
			IStructuredSelection	structuredSelection = base.Selection as IStructuredSelection;

			if ( structuredSelection == null || structuredSelection.IsEmpty == true )
				return;

			IFile	file		= structuredSelection.FirstElement as IFile;

			if ( file != null )
			{
				IStructuredFileManager	manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
				// Run repeats the checks from SelectionChanged and saves only a file that is open
				// and dirty.
				if (manager != null && manager.IsOpen(file) && manager.IsDirty(file))
					manager.Save(file, null);
			}
		}
	}
	//------------------------------------------------------------------------------
	public class AddAllProjects : ViewActionDelegate
	{
		/// <summary>
		/// Public fields, so the scanned folder and the expected project file name can be changed
		/// before Run.
		/// </summary>
		public IPath					ProjectsFolderLocation		= Platform.DocumentsLocation;
		public string					ProjectFileName				= ".amproject";
		//------------------------------------------------------------------------------
		public override void Run( IAction action )
		{
			// A missing documents folder ends the scan with nothing added.
			DirectoryInfo				infoFol			= new DirectoryInfo(ProjectsFolderLocation.ToOSString());

			if ( infoFol.Exists == false )
				return;

			IWorkspace					workspace		= ResourcesPlugin.Workspace;
			// Only the immediate subfolders are checked, each for a file named ProjectFileName. An
			// exception in one folder is swallowed so the rest are still scanned.
			foreach ( DirectoryInfo	folder in infoFol.GetDirectories() )
				try
				{
					string						projectFile				= new LANRITEC.Core.Runtime.Path(folder.FullName).Append(ProjectFileName).ToOSString();
					// Folders without the project file are skipped, and so are projects the
					// workspace already knows, so repeated runs add no duplicates.
					if ( File.Exists(projectFile) == true && workspace.FindProject(projectFile) == null )
					{
						AbstractWorkspaceNodeTransaction transaction = new AddWorkspaceNodeTransaction("Add project " + projectFile,
									   projectFile, typeof(IProject).FullName, workspace);
						if ( transaction != null )
							transaction.Do();
					}
				}
				catch
				{}
		}
	}
	//------------------------------------------------------------------------------
	public class RenameAction : ViewActionDelegate
	{
		/// <summary>
		/// Starts inline renaming of the first selected element in the navigator tree. It does
		/// nothing when the view is not a ResourceNavigator.
		/// </summary>
		public override void Run( IAction action )
		{
			IStructuredSelection structuredSelection = Selection as	IStructuredSelection;

			if ( structuredSelection == null || structuredSelection.IsEmpty == true )
				return;

			ResourceNavigator		view		= View as ResourceNavigator;
			TreeViewer				viewer		= view != null ? view.Viewer : null;

			if ( viewer == null )
				return;

			// The selection is pushed to the viewer and the element scrolled into view before
			// BeginEdit, so the edit box opens on a visible, selected node.
			viewer.Selection = structuredSelection;
			viewer.EnsureVisible(structuredSelection.FirstElement);
			viewer.BeginEdit(structuredSelection.FirstElement);
			
		}
	}
}
