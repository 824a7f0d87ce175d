/*
 * Base for navigator actions that add a new child to the selected folder or project. Run resolves
 * the target folder, applies the resource-count limits tied to licensing and TrialMonitor, and
 * derives a unique path from the base name and the existing children through NameFormatter. It
 * then passes that path to the subclass's Create and calls Refresh, which shows the result and
 * opens it for renaming. Subclasses must implement Create and may override NameFormatter and
 * Refresh.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Views.Registration;

using System.Windows.Forms;
using System.Resources;

namespace LANRITEC.GUI.Views.Navigator
{
	public abstract class NewProjectNode : ObjectActionDelegate
	{
		/// <summary>
		/// Default name for the new item, appended to the target folder's path before numbering.
		/// </summary>
		private string				baseName;
		//------------------------------------------------------------------------------
		protected NewProjectNode( string baseName )
		{
			this.baseName = baseName;
		}
		//------------------------------------------------------------------------------
		protected string[] GetFolderChildrenURIs( IFolder parentFolder )
		{
			// Lists child URIs with folders first, then files. With 2 folders and 3 files the
			// array has length 5: folder URIs at 0–1 and file URIs at 2–4.
			IFolder[]					folders			= parentFolder.Folders;
			IFile[]						files			= parentFolder.Files;

			int				i			= 0,
							folderCount		= folders.Length,
							fileCount		= files.Length;
			string[]		children	= new string[folderCount + fileCount];
			//--------------------------------------------------------------------------
			for ( ; i<folderCount; ++i )
				children[i] = folders[i].URI;

			for ( i=0; i<fileCount; ++i )
				children[folderCount+i] = files[i].URI;
			return children;
		}
		//------------------------------------------------------------------------------
		public override void Run( IAction action )
		{
			IStructuredSelection		selection		= Selection as IStructuredSelection;

			if ( selection != null && !selection.IsEmpty )
			{
				object folderObj = selection.FirstElement;
				if ( folderObj != null )
				{
					IFolder folder = folderObj as IFolder;
					// A selected project stands for its root folder; any other element type leaves
					// folder null and nothing happens.
					if ( folder == null && folderObj is IProject )
						folder = ((IProject)folderObj).RootFolder;
					
					if ( folder != null )
					{
						//Test for Trial monitor resource and project use
						if (TrialMonitor.Configuration() == TrialMonitor.RTCfg.H && LANRITEC.Core.Resources.ResourcesPlugin.IsLicensed)
						{
							// Under configuration H with a licence, a folder already holding 10 or
							// more resources blocks creation with a warning.
							if (folder.Resources.Length >= 10)
							{
								MessageBox.Show(ViewsPlugin.Message.GetString("ResourcesPlugin.HomeLimit.Text"),
									ViewsPlugin.Message.GetString("ResourcesPlugin.HomeLimit.Caption"),
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;		
							}
						}

						// Without a licence, a folder holding 4 or more resources is blocked with
						// the expired message when expired under configuration C, or with the
						// unlicensed message under H. Any other case continues.
						if (LANRITEC.Core.Resources.ResourcesPlugin.IsLicensed == false && folder.Resources.Length >= 4)
						{
							if (TrialMonitor.IsExpired() && TrialMonitor.Configuration() == TrialMonitor.RTCfg.C)
							{
								MessageBox.Show(ViewsPlugin.Message.GetString("Eval.Expired.Msg"),
									ViewsPlugin.Message.GetString("Eval.Expired.Caption"),
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;		
							}
							else if (TrialMonitor.Configuration() == TrialMonitor.RTCfg.H)
							{
								MessageBox.Show(ViewsPlugin.Message.GetString("ResourcesPlugin.Unlicensed.Text"),
									ViewsPlugin.Message.GetString("ResourcesPlugin.Unlicensed.Caption"),
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;		
							}
						}

						string URI		= folder.URI;
						
						// The candidate path is the folder URI plus baseName, and GetName receives
						// the existing child URIs so the returned name does not clash with them.
						string osPath	= new Path(URI).Append(baseName).ToOSString();
						string newURI	= NameFormatter.GetName
								( osPath, GetFolderChildrenURIs( folder ) );


						object newElement = null;
						try
						{
							// Any exception from Create is shown in a message box and newElement
							// stays null.
							newElement = Create(folder, newURI);
						}
						catch(System.Exception ex)
						{
							MessageBox.Show(ex.Message, ViewsPlugin.Message.GetString("NewProjectNode.Error.Title")); 
						}
						// Refresh runs even after a failure; with a null newElement it only
						// refreshes the parent.
						Refresh(folder, newElement);
					}
				}
			}
		}
		//------------------------------------------------------------------------------
		public abstract object Create(IFolder parentFolder, string URI);
		//------------------------------------------------------------------------------		
		public virtual NumberedName	NameFormatter
		{
			get
			{
				// Folders and other non-file nodes use the Windows numbering; NewFile overrides
				// this.
				return NumberedName.Windows;
			}
		}
		//------------------------------------------------------------------------------		
		public virtual void Refresh(object parentElement, object newElement)
		{
			// Only a ResourceNavigator part has a viewer to refresh; otherwise this does nothing.
			ResourceNavigator	resourceNavigator = Part as ResourceNavigator;
			TreeViewer			viewer			  = resourceNavigator != null ? resourceNavigator.Viewer : null;

			if ( viewer != null )
			{
				viewer.Refresh(parentElement);
				if ( newElement != null )
				{
					// The parent is expanded and the new node selected before BeginEdit, so its
					// name can be edited at once.
					viewer.SetExpandedElement(parentElement, true);
					viewer.Selection = new StructuredSelection(newElement);
					viewer.BeginEdit(newElement);
				}
			}
		}
	}
}
