/*
 * Wraps a DiffOperation as an editor input. Name, tooltip and icon come from the workspace node
 * being compared, and the operation itself is handed out as the storage. The input offers no
 * persistable object and always reports that it exists.
 */
using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.VersionControl.Editors
{
	/// <summary>
	/// The input of the diff editor: a comparison of two versions of a workspace file.
	/// </summary>
	public class DiffEditorInput : IEditorInput
	{
		private DiffOperation diffOperation;

		public DiffEditorInput(DiffOperation diffOperation)
		{
			this.diffOperation = diffOperation;
		}

		public DiffOperation TheDiffOperation
		{
			get { return diffOperation; }
		}

		public string Name
		{
			// diffOperation must not be null, since every member reads through it.
			get { return diffOperation.TheWorkspaceNode.Name; }
		}

		public string ToolTip
		{
			get { return diffOperation.TheWorkspaceNode.URI; }
		}

		public ImageDescriptor Icon
		{
			get
			{
				IWorkbenchAdapter adapter = diffOperation.TheWorkspaceNode.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
				// A node without a workbench adapter gives no icon (null).
				return adapter == null ? null : adapter.GetImageDescriptor(diffOperation.TheWorkspaceNode);
			}
		}

		public IPersistableObject Persistable
		{
			get { return null; }
		}

		public bool Exists
		{
			// Always true, whatever the state of the node.
			get { return true; }
		}

		public object Storage
		{
			get { return diffOperation; }
		}

		public object GetAdapter(Type adapterType)
		{
			// Adapters come from the platform's adapter manager, keyed on this input object.
			return Platform.AdapterManager.GetAdapter(this, adapterType);
		}
	}
}
