using System;
using System.IO;
using System.Windows.Forms;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Views.Registration;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources;


namespace LANRITEC.GUI.Views.Navigator
{   
	
	/// <summary>Delegate class used to add an existing file from the workspace file system to a corresponding workspace
	/// folder. This delegate accepts a filter for the open file dialog box used to find an existing file and an error message
	/// format given if an exception occurs while performing the operation. If this delegate is run as an action the selection
	/// object will be obtained from the active part. If the file is too large, or another exception occurs while performing
	/// the operation a message will be shown to the user.</summary>
	public class AddExistingFile: ObjectActionDelegate
	{
		/// <summary>Filter used for the file dialog box</summary>
		protected string filter;
		/// <summary>Format used for MessageBox errors shown to the user</summary>
		protected string errorMessageFormat;
		/// <summary>Command used to modify the source type node</summary>
		protected CommandBase command;
		  
		/// <summary>Creates a new AddExistingFile object with the AddExistingFile.FileFilter and AddExistingFile.ErrorMessage values. </summary>
		public AddExistingFile()
			:this(ViewsPlugin.Message.GetString("AddExistingFile.FileFilter"), ViewsPlugin.Message.GetString("AddExistingFile.ErrorMessage"))
		{}

		/// <summary>Creates a new AddExistingFile object with the filter value accepted for file extensions. </summary>
		public AddExistingFile(string filter)
			:this(filter, null)
		{}

		/// <summary>Creates a new AddExistingFile object with the  filter value accepted for file extensions, and a specific message error. </summary>
		public AddExistingFile(string filter, string errorMessageFormat)
		{
			this.filter = filter;
			this.errorMessageFormat = errorMessageFormat;
		}
		  
		 
		/// <summary>Finds a file node reference by a given uri in a folder. </summary>
		/// <param name="parentFolder">Parent folder</param>
		/// <param name="uri">uri string</param>
		public static IFile FindFile(IFolder parentFolder, string uri)
		{
			IFile[] files = parentFolder.Files;

			for (int i=0, length = files.Length; i < length; i++)
			{
				// URIs are matched exactly and case-sensitively, unlike the comparison made for
				// sameFile.
				if (files[i].URI == uri) return files[i];
			}
				
			return null;
		}
		  
		/// <summary>Finds a folder node reference by a given uri in a folder. </summary>
		/// <param name="parentFolder">Parent folder</param>
		/// <param name="uri">uri string</param>
		public static IFolder FindFolder(IFolder parentFolder, string uri)
		{
			IFolder[] subFolders = parentFolder.Folders;
			for (int i=0, length = subFolders.Length; i < length; i++)
			{
				if (subFolders[i].URI == uri) return subFolders[i];
			}
				
			return null;
		}
 
		/// <summary>Finds any node reference by a given uri in a folder. </summary>
		/// <param name="parentFolder">Parent folder</param>
		/// <param name="uri">uri string</param>
		public static IProjectNode FindNode(IFolder parentFolder, string uri)
		{
			IProjectNode node = FindFolder(parentFolder, uri);
			// If a folder and a file share the same URI, the folder is returned.
			if (node == null) node = FindFile(parentFolder, uri);
			return node;
		}
		  

		/// <summary>Reimplementation of base class method. Runs the AddExistingFile operation. </summary>
		public override void Run(IAction action)
		{
			IStructuredSelection selection = Selection as IStructuredSelection;
			if (selection != null && !selection.IsEmpty)
			{
				object element = selection.FirstElement;
				if (element != null)
				{
					IFolder folder = element as IFolder;
					// A project stands for its root folder. Any other element that is not a folder
					// ends the action silently.
					if (element is IProject) folder = ((IProject)element).RootFolder;
					if (folder == null) return;

					// Under the H configuration, a licensed user may not add to a folder that
					// already holds 10 or more resources.
					if (TrialMonitor.Configuration() == TrialMonitor.RTCfg.H
						&& ResourcesPlugin.IsLicensed
						&& folder.Resources.Length >= 10)
					{
						MessageBox.Show(ViewsPlugin.Message.GetString("ResourcesPlugin.HomeLimit.Text"), ViewsPlugin.Message.GetString("ResourcesPlugin.HomeLimit.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					// An unlicensed user is stopped at 4 resources, but only when the C
					// configuration has expired or the configuration is H. In any other case the
					// add goes ahead.
					if (!ResourcesPlugin.IsLicensed && folder.Resources.Length >= 4)
					{
						if (TrialMonitor.IsExpired() && (TrialMonitor.Configuration() == TrialMonitor.RTCfg.C))
						{
							MessageBox.Show(ViewsPlugin.Message.GetString("Eval.Expired.Msg"), ViewsPlugin.Message.GetString("Eval.Expired.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						} else if (TrialMonitor.Configuration() == TrialMonitor.RTCfg.H) {
							MessageBox.Show(ViewsPlugin.Message.GetString("ResourcesPlugin.Unlicensed.Text"), ViewsPlugin.Message.GetString("ResourcesPlugin.Unlicensed.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}

					OpenFileDialog dialog = new OpenFileDialog();
					// The dialog opens in the folder's own directory. RestoreDirectory puts the
					// process's current directory back once the dialog closes.
					dialog.InitialDirectory = folder.URI;
					dialog.Filter = filter;
					dialog.FilterIndex = 1 ;
					dialog.RestoreDirectory = true;
					dialog.Multiselect = true;
					  
					// Several files may be picked. Each one is added on its own, so a refusal or
					// failure on one does not stop the others.
					if (dialog.ShowDialog() != DialogResult.OK) return;

					// Add all files 
					foreach (string fileName in dialog.FileNames)
					{
						AddFile(folder, fileName);
					}
				}
			}
		}  

		/// <summary>Creates a valid file with the argument string resources in the corresponding folder path.
		/// This method fails if some IFile cannot be found with the given argument string resources. </summary>
		/// <param name="folder">Folder</param>
		/// <param name="filePath">File path</param>
		protected virtual bool AddFile(IFolder folder, string filePath)
		{
			string name = System.IO.Path.GetFileName(filePath);
			// GetFileName returns an empty string for a path ending in a separator, so such a path
			// adds nothing.
			if (name == null || name == "") return false;

			// If it is an absolute path, resolve with the parent's path as parent
			// anyway. This will allow for users' choice of relocating the file.
			String newPath = System.IO.Path.Combine(folder.URI, name);
 
			// A match means the workspace already holds a node at this path. The user is warned
			// and that node is selected, and nothing is copied.
			IProjectNode node = FindNode(folder, newPath);
			if (node != null)
			{
				MessageNodeExists(newPath, node);
				Refresh(folder, node);
				return false;
			}

			// Paths are compared without regard to case. When the chosen file already sits at the
			// target path, there is no overwrite prompt and no copy; only the workspace node is
			// created.
			bool sameFile = filePath.Equals(newPath, StringComparison.InvariantCultureIgnoreCase);
			  
			// Ask overwrite, always false for same uri.
			if (System.IO.File.Exists(newPath) && !sameFile)
			{
				if (!MessageAskOverwrite(newPath)) return false;
			}
			  
			try 
			{
				// Copy physical file, always false for same uri.
				if (!sameFile) System.IO.File.Copy(filePath, newPath, true);

				// Create the transaction
				AddWorkspaceNodeTransaction transaction = 
					new AddWorkspaceNodeTransaction("Add existing file " + newPath, newPath, typeof(IFile).FullName, folder);

				// The transaction is kept in the field so BeforeCommandDo can replace it or set it
				// to null. If it is null, Do is skipped, but AfterCommandDo still runs.
				command = transaction;
				BeforeCommandDo();
  
				if (command != null) command.Do();

				AfterCommandDo();
				  
				// The new node is selected only if the transaction actually produced one.
				// Otherwise the folder is left unrefreshed.
				if (transaction.WorkspaceNode != null) Refresh(folder, transaction.WorkspaceNode);
			} 
			catch (Exception e)
			{
				// Any failure from the copy or the command is reported to the user, and this file
				// counts as not added.
				MessageException(newPath, e);
				return false;
			}

			return true;
		}

		/// <summary>Called before modifying the node. </summary>
		protected virtual void BeforeCommandDo() {}
			 
		/// <summary>Called after modifying the node. </summary>
		protected virtual void AfterCommandDo()	{}
			 
		/// <summary>Shows a message to indicate some node already exists in the given destination uri directory. </summary>
		/// <param name="destinationUri">Destination uri for selected node</param>
		/// <param name="node">Selected workspace node</param>
		protected virtual void MessageNodeExists(string destinationUri, IProjectNode node)
		{
			string message = ViewsPlugin.Message.Format("AddExistingFile.NodeExists", node.Name, node.URI);
			MessageBox.Show(message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
			 
		/// <summary>Shows a message asking whether or not an existing file should be overwritten. Returns user's answer. </summary>
		/// <param name="destinationUri">Destination uri for selected node</param>
		protected virtual bool MessageAskOverwrite(string destinationUri)
		{
			string message = ViewsPlugin.Message.Format("AddExistingFile.AskOverwrite", destinationUri);
			return (MessageBox.Show(message, null, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK);
		}
			 
		/// <summary>Shows a message of an exception triggered while replacing the current file. </summary>
		/// <param name="destinationUri">Destination uri for selected node</param>
		/// <param name="e">Exception triggered while replacing the current file</param>
		protected virtual void MessageException(string destinationUri, Exception e)
		{
			// The format from the two-argument constructor is used when it was given. Otherwise
			// the resource string is used. In both cases the destination path fills {0}.
			string message = ((errorMessageFormat != null)? errorMessageFormat : ViewsPlugin.Message.GetString("AddExistingFile.Exception"));
			string formattedMessage = string.Format(message, destinationUri);
			MessageBox.Show(formattedMessage, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		  
		/// <summary>
		/// Refreshes a new element with the given parent.
		/// This method cannot be used to set new parents for a given element. If the element is actually
		/// a new element, probably a refresh in the parent handles this change. But even in such a case
		/// it is not guaranteed that the new element will be shown in the screen, just as it may not be obvious
		/// which element must be selected. Therefore, this method may be called with at least the parent element
		/// as its only argument.
		/// </summary>
		/// <param name="parentElement">Parent element of new element</param>
		/// <param name="newElement">New element we are trying to add. If this element is null it will not be selected</param>
		public virtual void Refresh(object parentElement, object newElement)
		{
			// Nothing is refreshed unless the active part is a ResourceNavigator that has a
			// viewer.
			ResourceNavigator navigator = Part as ResourceNavigator;
			TreeViewer viewer = (navigator != null)? navigator.Viewer : null;
			if (viewer != null)
			{
				// Refresh new element in viewer
				viewer.Refresh(parentElement);
				if (newElement != null)
				{
					// The parent is expanded so that the newly selected child is visible.
					viewer.SetExpandedElement(parentElement, true);
					viewer.Selection = new StructuredSelection(newElement);
				}
			}
		}
	}
}
