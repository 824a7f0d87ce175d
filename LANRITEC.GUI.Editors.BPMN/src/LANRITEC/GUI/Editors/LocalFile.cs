namespace LANRITEC.GUI.Editors
{
    using System;
	using System.IO;
	using System.Runtime.CompilerServices;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Properties;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.GUI.Editors.BPMN;
	using LANRITEC.GUI.Model;
	using LANRITEC.GUI.Resources;
	
	/// <summary>
	/// File that is not placed in any workspace: it has no folder, project, parent or workspace,
	/// and its flags are always None.
	/// </summary>
	public class LocalFile : PropertiesPlatformObject, IFile
	{
		private string fname = "";
		private string fpath = "";

		/// <summary>
		/// Both strings are stored as given; URI joins them and Name drops the extension from the
		/// filename.
		/// </summary>
		public LocalFile( string path, string filename )
		{
			fname = filename;
			fpath = path;
		}


		public string FileExtension
		{
			// GetExtension includes the leading dot, e.g. "a.bpmn" gives ".bpmn"; a name with no
			// extension gives an empty string.
			get { return System.IO.Path.GetExtension( fname); }
		}

		public IFolder ParentFolder
		{
			get { return null;}
		}

		public IProject Project
		{
			get { return null; }
		}

		public IPath ProjectPath
		{
			get { return null; }
		}

		public ResourceFlags Flags
		{
			get { return ResourceFlags.None; }
		}

		public string URI
		{
			get { return System.IO.Path.Combine( fpath , fname ); }
		}

		public IWorkspace Workspace
		{
			get { return null; }
		}

		public string Name
		{
			get
			{
				return System.IO.Path.GetFileNameWithoutExtension(fname);
			}
		}

		public IWorkspaceNode Parent
		{
			get { return null; }
		}

        #region Persistable propeties

		/// <summary>
		/// Created on the first set, so an object that was never set reports null for every
		/// property.
		/// </summary>
		private PersistablePropertiesHolderImpl persistableProperties = null;

        /// <summary>
        /// Gets the value of a persistable property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>value of the passed property. <b>null</b> if property does
        /// not exist.</returns>
        public string GetPersistableProperty( string propertyName )
        {
			if ( this.persistableProperties == null )
				return null;
            return this.persistableProperties.GetPersistableProperty(propertyName);
        }

        /// <summary>
        /// Sets the persistable property to a certain value.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">Value of the property.</param>
        public void SetPersistableProperty( string propertyName, string value )
        {
			if ( this.persistableProperties == null )
				this.persistableProperties = new PersistablePropertiesHolderImpl();
			this.persistableProperties.SetPersistableProperty( propertyName , value );
        }

        #endregion Persistable properties

		#region Events

        private PropertyChangedHandler propertyChanged;

		/// <summary>
        /// Even thrown whenever a property has changed.
        /// </summary>
		public event PropertyChangedHandler PropertyChanged
		{
			// Synchronized accessors lock the instance, so adding and removing handlers from
			// different threads do not lose each other.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { propertyChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { propertyChanged -= value; }
		}

		/// <summary>
		/// Notifies any listeners that a property has changed.
		/// </summary>
		/// <param name="pca">The property change arguments.</param>
		private void OnPropertyChanged( PropertyChangedArgs pca )
		{
			// Handler failures are collected into a status and logged rather than passed to the
			// caller.
			IStatus status = EventInvocationHelper<PropertyChangedHandler>.Invoke<object, PropertyChangedArgs>( propertyChanged , this , pca );
			if ( !status.IsOK )
				EditorsPlugin.Log( status );
		}

	    #endregion Events
    }
}
