/*
 * Pastes clipboard contents onto the item selected in the resource navigator and keeps the
 * action's enabled state in step with the clipboard. Run and UpdateState test the same three cases
 * in the same order. First, process-model data is pasted under a BPObject, where a selected file
 * stands for its alias root. Second, workspace data is pasted as a file, folder or project.
 * Otherwise the selected item's IClipboardAdapter is used. For workspace data, GetNewURI picks the
 * target through a per-type helper. The constructor subscribes to ClipboardChanged, so each
 * clipboard change reruns UpdateState.
 */
using System;
using System.Windows.Forms;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using static LANRITEC.Core.Runtime.NumberedName;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;

using LANRITEC.Util;

namespace LANRITEC.GUI.Views.Navigator
{
	public class PasteActionHandler : NavigatorAction
	{
		public PasteActionHandler()
		{
			Text = GUIPlugin.Plugin.GetResourceString( "Actions.Paste.Name" );
			Description = GUIPlugin.Plugin.GetResourceString( "Actions.Paste.Description" );
			Accelerator = ParseAccelerator( GUIPlugin.Plugin.GetResourceString( "Actions.Paste.Accelerator" ) );
			Icon = GUIPlugin.Instance.GetImageRegistry( "WorkbenchIcons" ).GetImageDescriptor( "Paste" );

			// Each clipboard change reaches UpdateState through this handler.
			ClipboardViewer.ClipboardChanged += ClipboardNotifier_ClipboardChanged;
		}

		public override void Run()
		{
			IStructuredSelection selection = Selection;
			// Mono gives no data object for an empty clipboard; it reads as an empty one.
			IDataObject dataObject = Clipboard.GetDataObject() ?? new DataObject();

			if ( selection != null )
			{
				// A selected file is replaced by the BPObject its structured file manager gives as
				// alias root; with no manager, parent keeps the result of the cast above.
				BPObject parent = selection.FirstElement as BPObject;

				if ( selection.FirstElement is IFile )
				{
					IFile file = selection.FirstElement as IFile;
					IStructuredFileManager mgr = ResourcesPlugin.StructuredFileTypeManager.GetManager( file );

					if ( mgr != null )   parent = mgr.GetAliasRoot( file ) as BPObject;
				}

				// Once a parent and process-model data are both present, only this case is tried:
				// data that is not valid for the parent pastes nothing, and the later cases are
				// not reached.
				if ( ( parent != null ) && dataObject.GetDataPresent( BPClipboardData.FormatName ) )
				{
					BPClipboardData cd = dataObject.GetData( BPClipboardData.FormatName ) as BPClipboardData;

					if ( ( cd != null ) && cd.IsValidParent( parent ) )
					{
						using ( WaitOperation wo = new WaitOperation() )
						{
							try
							{
								BPMNTree tree = parent.Tree as BPMNTree;
								BP_ClipboardSection clipboardSection = BP_ClipboardSection.CreateFromClipboardData( cd );

								Assert.IsNotNull( clipboardSection );

								CommandBase command = null;

								// A shape inside a diagram, other than a measure point, takes a
								// shape paste into that diagram; any other parent takes a section
								// paste into its tree, which is also given the navigator.
								if ( ( parent is BPD_Base && !( parent is BPD_MeasurePoint ) ) && ( parent as BPD_Base ).ParentDiagram != null )
								{
									command = new PasteShapesTransaction( clipboardSection, parent as BPD_Base );
								}
								else
								{
									command = new BPD_PasteSectionTransaction( "Paste section", tree, parent, clipboardSection, this.Navigator );
								}

								if ( command != null )   command.Do();
							}
							catch ( Exception ex )
							{
								// Any failure while building or running the command is reported in
								// a message box; the wait operation still ends when the using
								// block exits.
								MessageBox.Show( GUIPlugin.Workbench, ViewsPlugin.Message.Format( "Paste.Exception.Message", ex.Message ),
									ViewsPlugin.Message.GetString( "Paste.Exception.Message" ) );
							}
						}
					}
				}

				else if ( dataObject.GetDataPresent( WorkspaceClipboardData.FormatName ) )
				{
					// Failures in this case are dropped without a message, unlike the
					// process-model case.
					try
					{
						// When no workspace node is selected, the workspace root is the paste
						// target.
						IWorkspaceNode selectedNode = selection.FirstElement as IWorkspaceNode;

						if ( selectedNode == null )   selectedNode = ResourcesPlugin.Workspace;

						IDataObject clipboard = Clipboard.GetDataObject();
						WorkspaceClipboardData wcd = clipboard.GetData( WorkspaceClipboardData.FormatName ) as WorkspaceClipboardData;

						if ( ( wcd != null ) && wcd.IsValidFor( selectedNode ) )
						{
							string newURI;

							// A null URI means the source could not be found, the type is not
							// handled, a cut into the same parent was refused, or the user
							// declined; nothing is pasted then.
							if ( ( newURI = GetNewURI( wcd, selectedNode ) ) != null )
							{
								CommandBase command = new PasteWorkspaceNodeTransaction( "Paste ", selectedNode, wcd, newURI );

								if ( command != null )   command.Do();
							}
						}
					}
					catch ( Exception )
					{ }
				}

				else if ( selection.FirstElement is IAdaptable )
				{
					// Last case: the selected item, or the alias root of a selected file, is
					// pasted into through its IClipboardAdapter if it has one that accepts the
					// paste; a file with no manager pastes nothing.
					object selected = selection.FirstElement;

					if ( selected is IFile )
					{
						IFile file = ( IFile ) selected;
						IStructuredFileManager mgr = ResourcesPlugin.StructuredFileTypeManager.GetManager( file );

						selected = ( mgr != null ) ? mgr.GetAliasRoot( file ) : null;
					}

					if ( selected is IAdaptable )
					{
						IClipboardAdapter adapter = ( ( IAdaptable ) selected ).GetAdapter( typeof( IClipboardAdapter ) ) as IClipboardAdapter;

						if ( ( adapter != null ) && adapter.CanPaste( selected ) )
						{
							adapter.Paste( selected );
						}
					}
				}
			}
		}

		/// <summary>
		/// Target URI for pasting a folder under newParent, where a project stands for its root
		/// folder. The source is found again through its project and URI, and null is returned if
		/// either is gone. When the target is the source's own parent, a cut is refused with a
		/// message and a copy gets the prefix. For example, copying folder Data beside itself gives
		/// Copy of Data, passed to Windows.GetName with the sibling folder names.
		/// </summary>
		protected string GetNewFolderURI( WorkspaceClipboardData wcd, IWorkspaceNode newParent )
		{
			AbstractFolder parent = ( newParent is IProject ) ? ( newParent as IProject ).RootFolder as AbstractFolder : newParent as AbstractFolder;

			Assert.IsNotNull( parent );

			XmlProject srcProject = ( newParent.Workspace as XmlWorkspace ).FindProject( wcd.ParentProjectURI ) as XmlProject;

			if ( srcProject == null )   return null;

			IWorkspaceNode node = srcProject.FindNode( wcd.URI );

			if ( node == null )   return null;

			AbstractFolder parentOld = node.Parent as AbstractFolder;

			Assert.IsNotNull( parentOld );

			string parentURI = parent.URI;
			Path pathOld = new Path( wcd.URI );
			string name = node.Name;
			string newURI = System.IO.Path.Combine( parentURI, name );

			if ( parentOld == parent )
			{
				if ( wcd.ClipboardOperation == ClipboardOperation.CUT )
				{
					MessageBox.Show( GUIPlugin.Workbench, ViewsPlugin.Message.GetString( "Paste.CutError.Message" ),
						ViewsPlugin.Message.GetString( "Paste.CutError.Title" ) );

					return null;
				}

				IFolder[] folders = parent.Folders;
				string[] names = new string[ folders.Length ];

				for ( int i = 0, count = names.Length; i < count; i++ )   names[ i ] = folders[ i ].Name;

				name = copyPrefix + name;
				name = Windows.GetName( name, names );

				newURI = System.IO.Path.Combine( parentURI, name );
			}

			// If a folder already exists at the target URI, the user chooses: No returns null and
			// Yes keeps that URI.
			IFolder exists = parent.FindFolder( newURI );

			if ( exists != null )
			{
				DialogResult response = MessageBox.Show( GUIPlugin.Workbench, ViewsPlugin.Message.Format( "Paste.FolderExists.Message", exists.Name ),
					ViewsPlugin.Message.GetString( "Paste.FolderExists.Title" ), MessageBoxButtons.YesNo );

				if ( response == DialogResult.No )   return null;
			}

			return newURI;
		}

		/// <summary>
		/// Follows the same steps as GetNewFolderURI, but for a file: the extension is split off
		/// before the prefix is added and put back afterwards. For Model.bpm copied beside itself,
		/// the candidate is Copy of Model, checked against the sibling names without their
		/// extensions. If Windows.GetName leaves it unchanged, the result is Copy of Model.bpm.
		/// </summary>
		protected string GetNewFileURI( WorkspaceClipboardData wcd, IWorkspaceNode newParent )
		{
			AbstractFolder parent = ( newParent is IProject ) ? ( newParent as IProject ).RootFolder as AbstractFolder : newParent as AbstractFolder;

			Assert.IsNotNull( parent );

			XmlProject srcProject = ( newParent.Workspace as XmlWorkspace ).FindProject( wcd.ParentProjectURI ) as XmlProject;

			if ( srcProject == null )   return null;

			IWorkspaceNode node = srcProject.FindNode( wcd.URI );

			if ( node == null )   return null;

			AbstractFolder parentOld = node.Parent as AbstractFolder;

			Assert.IsNotNull( parentOld );

			string parentURI = parent.URI;
			string extension = System.IO.Path.GetExtension( wcd.URI );
			string name = System.IO.Path.GetFileNameWithoutExtension( wcd.URI );
			string newURI = System.IO.Path.Combine( parentURI, name + extension );

			if ( parentOld == parent )
			{
				if ( wcd.ClipboardOperation == ClipboardOperation.CUT )
				{
					MessageBox.Show( GUIPlugin.Workbench, ViewsPlugin.Message.GetString( "Paste.CutError.Message" ),
						ViewsPlugin.Message.GetString( "Paste.CutError.Title" ) );

					return null;
				}

				IFile[] files = parent.Files;
				string[] names = new string[ files.Length ];

				// The candidate has no extension, so uniqueness is checked against sibling
				// names without their extensions.
				for ( int i = 0, count = names.Length; i < count; i++ )   names[ i ] = System.IO.Path.GetFileNameWithoutExtension( files[ i ].Name );

				name = copyPrefix + name;

				name = Windows.GetName( name, names );
				newURI = System.IO.Path.Combine( parentURI, name + extension );
			}

			IFile exists = parent.FindFile( newURI );

			if ( exists != null )
			{
				DialogResult response = MessageBox.Show( GUIPlugin.Workbench, ViewsPlugin.Message.Format( "Paste.FileExists.Message", exists.Name ),
					ViewsPlugin.Message.GetString( "Paste.FileExists.Title" ), MessageBoxButtons.YesNo );

				if ( response == DialogResult.No )   return null;
			}

			return newURI;
		}

		/// <summary>
		/// Target URI for pasting a project into the workspace; a project that cannot be found
		/// gives null. The last segment of the project URI is kept and the two segments before it
		/// are dropped. So for root/P/f with project name P, the result is root/Copy of P/f.
		/// </summary>
		private string GetNewProjectURI( WorkspaceClipboardData wcd, IWorkspaceNode newParent )
		{
			IProject project = ( newParent as XmlWorkspace ).FindProject( wcd.URI );

			if ( project == null )   return null;

			IProject[] exists = ( newParent as IWorkspace ).Workspace.Projects;
			string name = project.Name;
			string[] existsNames = new string[ exists.Length ];
			int count = exists.Length;

			Path path = new Path( project.URI );
			string projectName = path.LastSegment;
			string parentURI = path.RemoveLastSegments( 2 ).ToOSString();

			name = Windows.GetName( name, existsNames );

			string newURI = System.IO.Path.Combine( parentURI, name );

			for ( int i = 0; i < count; i++ )   existsNames[ i ] = exists[ i ].Name;

			name = copyPrefix + name;

			// The prefixed name is passed to Windows.GetName with the names of the existing
			// projects gathered above.
			name = Windows.GetName( name, existsNames );

			newURI = System.IO.Path.Combine( parentURI, name );
			newURI = System.IO.Path.Combine( newURI, projectName );

			return newURI;
		}

		/// <summary>
		/// Picks the helper by comparing wcd.Type with the full name of IFile, IFolder or IProject;
		/// any other type gives null, so Run pastes nothing.
		/// </summary>
		protected string GetNewURI( WorkspaceClipboardData wcd, IWorkspaceNode newParent )
		{
			string retValue = null;

			if ( wcd.Type.Equals( typeof( IFile ).FullName ) )   retValue = GetNewFileURI( wcd, newParent );

			if ( wcd.Type.Equals( typeof( IFolder ).FullName ) )   retValue = GetNewFolderURI( wcd, newParent );

			if ( wcd.Type.Equals( typeof( IProject ).FullName ) )   retValue = GetNewProjectURI( wcd, newParent );

			return retValue;
		}

		/// <summary>
		/// Sets Enabled from the same three cases as Run, without changing anything; an empty
		/// selection with workspace data also targets the workspace root. Exceptions are caught and
		/// leave Enabled as it was last set.
		/// </summary>
		public override void UpdateState()
		{
			try
			{
				IStructuredSelection selection = Selection;

				// A null selection disables the action at once.
				Enabled = selection != null;

				if ( Enabled )
				{
					bool enabled = false;
					IDataObject dataObject = Clipboard.GetDataObject() ?? new DataObject();
					BPObject parent = selection.FirstElement as BPObject;

					if ( selection.FirstElement is IFile )
					{
						IFile file = selection.FirstElement as IFile;
						IStructuredFileManager mgr = ResourcesPlugin.StructuredFileTypeManager.GetManager( file );

						if ( mgr != null )   parent = mgr.GetAliasRoot( file ) as BPObject;
					}

					if ( ( parent != null ) && dataObject.GetDataPresent( BPClipboardData.FormatName ) )
					{
						BPClipboardData cd = dataObject.GetData( BPClipboardData.FormatName ) as BPClipboardData;
						// Valid process-model data for the parent enables the action, and invalid
						// data disables it without trying the other cases.
						enabled = ( cd != null ) && cd.IsValidParent( parent );
					}
					else if ( dataObject.GetDataPresent( WorkspaceClipboardData.FormatName ) )
					{
						try
						{
							IWorkspaceNode selectedNode = null;

							if ( !selection.IsEmpty )   selectedNode = selection.FirstElement as IWorkspaceNode;

							if ( selectedNode == null )   selectedNode = ResourcesPlugin.Workspace;

							if ( dataObject.GetDataPresent( WorkspaceClipboardData.FormatName ) )
							{
								WorkspaceClipboardData wcd = dataObject.GetData( WorkspaceClipboardData.FormatName ) as WorkspaceClipboardData;
								// Workspace data enables the action when it is valid for the
								// target node; the naming prompts of GetNewURI are left to Run.
								enabled = ( wcd != null ) && wcd.IsValidFor( selectedNode );
							}
						}
						catch ( Exception )
						{ }
					}
					else
					{
						if ( selection.FirstElement is IAdaptable )
						{
							object selected = selection.FirstElement;

							if ( selected is IFile )
							{
								IFile file = ( IFile ) selected;
								IStructuredFileManager mgr = ResourcesPlugin.StructuredFileTypeManager.GetManager( file );

								selected = ( mgr != null ) ? mgr.GetAliasRoot( file ) : null;
							}

							if ( selected is IAdaptable )
							{
								IClipboardAdapter adapter = ( ( IAdaptable ) selected ).GetAdapter( typeof( IClipboardAdapter ) ) as IClipboardAdapter;
								// Same adapter test as Run, but nothing is pasted.
								enabled = ( adapter != null ) && adapter.CanPaste( selected );
							}
						}
					}

					Enabled = enabled;
				}
			}
			catch ( Exception )
			{ }
		}

		private void ClipboardNotifier_ClipboardChanged()
		{
			UpdateState();
		}

		/// <summary>
		/// Added to a file or folder name when the paste target is the source's own parent, and
		/// always added to a pasted project's name.
		/// </summary>
		private static string copyPrefix = "Copy of ";
	}
}
