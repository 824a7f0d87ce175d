/*
 * Wraps a path and a file name as a standalone IFile that is not attached to any workspace:
 * parent, parent folder, project and workspace are all null, and flags are zero. Name, extension
 * and URI are derived from the stored name and path. Persistable properties live in a holder
 * created on the first write.
 */
using System;
using System.IO;
using Path = System.IO.Path;
using System.Runtime.CompilerServices;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Import.ExcelAutoShapes.Editors
{
	public class StrategyFile : PropertiesPlatformObject, IFile
    {
        private PropertyChangedHandler propertyChangedHandler;
        /// <summary>
        /// Both fields start empty; the constructor overwrites them with its arguments.
        /// </summary>
        string fname = "";
        string fpath = "";

        private PersistablePropertiesHolderImpl persistableProperties = null;
		public StrategyFile(string path, string filename)
		{
            fname = filename;
            fpath = path;
        }

        public string FileExtension
        {
            get
            {
                // The result includes the leading dot, so "plan.lua" gives ".lua"; a name without
                // a dot gives an empty string.
                return Path.GetExtension(fname)  ;
            }
        }
        public IFolder ParentFolder
        {
            get
            {
                return null;
            }
        }


        public IProject Project
        {
            get
            {
                return null;
            }
        }


        public ResourceFlags Flags
        {   
            get
            {
                return 0;
            }
        }

		public string URI
		{
			get
			{
                // For path "strategies" and name "plan.lua" this gives "strategies\plan.lua" on
                // Windows.
                return Path.Combine(fpath,fname);
			}
        }
        public IWorkspace Workspace
        {
            get
            {
                return null;
            }
        }
        public string Name
        {
            get
            {
                // Drops the extension, so "plan.lua" gives "plan".
                return Path.GetFileNameWithoutExtension(fname);
            }
        }
        public IWorkspaceNode Parent
        {
            get
            {
                return null;
            }
        }
        public string GetPersistableProperty(string propertyName)
        {
            // Before any property has been set there is no holder, so every lookup returns null.
            if (persistableProperties == null)
                return null;
            return persistableProperties.GetPersistableProperty(propertyName);
        }
        public void SetPersistableProperty(string propertyName, string value)
        {
            // The holder is created on the first write and reused afterwards.
            if (persistableProperties == null)
                this.persistableProperties =
                    new PersistablePropertiesHolderImpl();
            persistableProperties.SetPersistableProperty(propertyName, value);
        }
        public event PropertyChangedHandler PropertyChanged
        {
            // Synchronized add and remove both lock this instance, so concurrent subscribe and
            // unsubscribe calls cannot lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                propertyChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                propertyChangedHandler -= value;
            }
        }
    }
}
