namespace LANRITEC.GUI.Editors
{
    using System;
	using System.IO;

	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.GUI.Model;
	using LANRITEC.GUI.Plugin;
	using LANRITEC.GUI.Resources;
	using LANRITEC.GUI.Workbench;
	
	using LANRITEC.Util;

	/// <summary>
	/// An Editor Input wrapper for a file. Using this wrapper, any IFile resource can 
	/// be edited in the workbench.
	/// </summary>
	public class FileEditorInput : ObjectEditorInput
	{
		public FileEditorInput( IFile file )
			: base( file )
		{
			// Runs after the base constructor has already received the file.
			Assert.IsNotNull( file );
		}
		
		/// <summary>
		/// Gets the file.
		/// </summary>
		public virtual IFile File
		{
			// Any IFile may be wrapped, so the name, icon and equality come from the file itself.
			get { return (IFile) TargetObject; }
		}

		/// <summary>
		/// See <see cref="IEditorInput.Storage"/>
		/// </summary>
		public override Object Storage
		{
			get { return this.File; }
		}

		/// <summary>
		/// See <see cref="IEditorInput.Name"/>
		/// </summary>
		public override string Name
		{
			get { return this.File.Name; }
		}

		/// <summary>
		/// See <see cref="IEditorInput.Persistable"/>
		/// </summary>
		public override IPersistableObject Persistable
		{
			// A new persistable is created from the file on every read.
			get { return FileEditorInputFactory.CreatePersistable( this.File ); }
		}

		 
		/// <summary>
		/// See <see cref="IEditorInput.Icon"/>.
		/// </summary>
		public override ImageDescriptor Icon
		{
			get 
			{ 
				IWorkbenchAdapter _adapter = 
					this.File.GetAdapter( typeof( IWorkbenchAdapter ) ) 
					as IWorkbenchAdapter;


				if (_adapter != null)
					return _adapter.GetImageDescriptor( this.File );

				// Falls back to the editor registry's image for the file's URI when the file has
				// no workbench adapter.
				return GUIPlugin.Workbench.EditorRegistry.GetImage(this.File.URI);
			}
		}

		/// <summary>
		/// Two inputs are equal when their files are equal, and the hash code follows the same file
		/// so equality and hashing stay consistent.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ( obj is FileEditorInput == false )
				return false;
			FileEditorInput in2 = obj as FileEditorInput;
			return this.File.Equals( in2.File );
		}

		public override int GetHashCode()
		{
			return this.File.GetHashCode( );
		}
	}

}
