/*
 * Keeps one project editor per workspace project. Init opens an editor for each existing project
 * and then subscribes to workspace resource changes. For each change, the handler finds or opens
 * the editor of the project that owns the changed node. It closes that editor when the project
 * node itself is renamed, and otherwise marks the editor dirty. Each Init call adds another
 * handler, so Init is meant to run once.
 */
using System;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;


namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Project editor manager class
	/// </summary>
	public class ProjectEditorManager 
	{
		public ProjectEditorManager()
		{
		}

        public void Init()
        {
            IWorkspace ws = ResourcesPlugin.Workspace;
            foreach (IProject project in ws.Projects)
            {
                GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(new ObjectEditorInput(project),  "LANRITEC.GUI.Views.Navigator.ProjectEditor");
            }

            ws.ResourceChange += new WorkspaceEventHandler(Workspace_ResourceChange);
        }

        private void Workspace_ResourceChange(IWorkspace sender, WorkspaceEventArgs args)
        {
            // Flags is compared by equality, so an event passes only when its value is exactly one
            // of these three.
            if (((args.Flags == WorkspaceEventFlags.FileChanged) ||
                 (args.Flags == WorkspaceEventFlags.FolderChanged) ||
                 (args.Flags == WorkspaceEventFlags.FileRenamed)))
            {
                // Nodes that are not IProjectNode, or that belong to no project, are ignored.
                IProject project = (args.TargetNode as IProjectNode == null) ? null : (args.TargetNode as IProjectNode).Project;
                if (project == null) return;
                
                IWorkbenchLayout layout = GUIPlugin.Workbench.WorkbenchLayout;

                // get the corresponding editor for the project
                ObjectEditorInput input = new ObjectEditorInput(project);
                IEditor editor = layout.GetEditor((IEditorInput)input);

                // A project that has no editor yet, such as one added after Init, gets one opened
                // here before the checks below.
                if (editor == null)
                    editor = layout.OpenEditor((IEditorInput)input, "LANRITEC.GUI.Views.Navigator.ProjectEditor");

                if (args.TargetNode is IProject)
                {
                    // A FileChanged event on the project node itself leaves its editor as it is,
                    // without marking it dirty.
                    if(args.Flags == WorkspaceEventFlags.FileChanged)
                        return;

                    // check for deleteion
                    if (args.Flags == WorkspaceEventFlags.FileRenamed && editor != null)
                    {
                        // The editor is closed without saving, and the return skips marking a
                        // closed editor dirty.
                        layout.CloseEditor(editor, false);
                        return;
                    }
                }

                // set the dirty property
                if (editor != null && editor is Workbench.Editor)
                    ((Workbench.Editor)editor).IsDirty = true;
            }
            
        }
	}
}
