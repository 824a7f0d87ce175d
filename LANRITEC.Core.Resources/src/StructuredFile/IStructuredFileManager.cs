using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.StructuredFile
{
	/// <summary>
	/// Opens, saves and closes the files of one type and maps their content to objects.
	/// </summary>
	public interface IStructuredFileManager
	{
		bool IsOpen(IFile file);

		void Open(IFile file, IProgressMonitor monitor);

		bool IsDirty(IFile file);

		void SetDirty(IFile file, bool dirty);

		void Save(IFile file, IProgressMonitor monitor);

		void Close(IFile file, IProgressMonitor monitor);

		/// <summary>
		/// The top-level elements of an open file (its children in the navigator).
		/// </summary>
		object[] GetElements(IFile file);

		/// <summary>
		/// The object that stands for the whole file.
		/// </summary>
		object GetAliasRoot(IFile file);

		/// <summary>
		/// The reference of an object inside the file, or null when the object is not in it.
		/// </summary>
		string GetXPathFromObject(IFile file, object target);

		object GetObjectFromXPath(IFile file, string xpath);
	}

	/// <summary>
	/// The file a structured file event is about.
	/// </summary>
	public class StructuredFileEventArgs : EventArgs
	{
		private IFile file;

		public StructuredFileEventArgs(IFile file)
		{
			this.file = file;
		}

		public IFile File
		{
			get { return file; }
		}
	}

	public delegate void StructuredFileEventHandler(object source, StructuredFileEventArgs args);
}
