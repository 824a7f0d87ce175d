using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.StructuredFile
{
	/// <summary>
	/// Base of the structured file managers. A manager keeps what it opened in the file's session
	/// properties and calls the protected hooks around its steps; the opening of a file is announced
	/// through <see cref="StructuredFileTypeManager.AfterOpen"/>.
	/// </summary>
	public abstract class StructuredFileManager : IStructuredFileManager
	{
		/// <summary>
		/// An empty element list.
		/// </summary>
		public static readonly object[] EmptyElements = new object[0];

		#region Overridables

		public abstract bool IsOpen(IFile file);

		public abstract void Open(IFile file, IProgressMonitor monitor);

		public virtual bool IsDirty(IFile file)
		{
			return false;
		}

		public virtual void SetDirty(IFile file, bool dirty)
		{
		}

		public virtual void Save(IFile file, IProgressMonitor monitor)
		{
		}

		public abstract void Close(IFile file, IProgressMonitor monitor);

		public virtual object[] GetElements(IFile file)
		{
			return EmptyElements;
		}

		public virtual object GetAliasRoot(IFile file)
		{
			return null;
		}

		public virtual string GetXPathFromObject(IFile file, object target)
		{
			return null;
		}

		public virtual object GetObjectFromXPath(IFile file, string xpath)
		{
			return null;
		}

		#endregion

		#region Hooks

		protected virtual void OnBeforeOpen(IFile file)
		{
		}

		protected virtual void OnAfterOpen(IFile file)
		{
			StructuredFileTypeManager.Instance.OnAfterOpen(this, file);
		}

		protected virtual void OnBeforeSave(IFile file)
		{
			StructuredFileTypeManager.Instance.OnBeforeSave(this, file);
		}

		protected virtual void OnAfterSave(IFile file)
		{
		}

		protected virtual void OnBeforeClose(IFile file)
		{
		}

		protected virtual void OnAfterClose(IFile file)
		{
		}

		/// <summary>
		/// The file's content changed: the workspace reports the file modified, so the views that
		/// show it (the navigator's tree of its objects) take the change; while the change is not
		/// saved, its project is told the file changed, so that the project's save writes it.
		/// </summary>
		protected virtual void OnDirtyChanged(IFile file)
		{
			IWorkspace workspace = file.Workspace;
			if (workspace == null)
				return;
			workspace.EnqueueModification(file);
			workspace.PostChanges();
			XmlProject project = file.Project as XmlProject;
			if (project != null && IsDirty(file))
				project.OnResourceChange(file, WorkspaceEventFlags.FileChanged);
		}

		#endregion
	}
}
